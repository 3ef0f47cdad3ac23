namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishDiffCostKeyPoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostKeyPoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<DrawBoxWishDiffCostKeyPoolConfig> _dataList;
    
    public TbDrawBoxWishDiffCostKeyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostKeyPoolConfig>();
        _dataList = new System.Collections.Generic.List<DrawBoxWishDiffCostKeyPoolConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishDiffCostKeyPoolConfig _v;
            _v = DrawBoxWishDiffCostKeyPoolConfig.DeserializeDrawBoxWishDiffCostKeyPoolConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostKeyPoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<DrawBoxWishDiffCostKeyPoolConfig> DataList => _dataList;

    public DrawBoxWishDiffCostKeyPoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DrawBoxWishDiffCostKeyPoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DrawBoxWishDiffCostKeyPoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
