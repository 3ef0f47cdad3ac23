namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishDiffCostHopePoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostHopePoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<DrawBoxWishDiffCostHopePoolConfig> _dataList;
    
    public TbDrawBoxWishDiffCostHopePoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostHopePoolConfig>();
        _dataList = new System.Collections.Generic.List<DrawBoxWishDiffCostHopePoolConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishDiffCostHopePoolConfig _v;
            _v = DrawBoxWishDiffCostHopePoolConfig.DeserializeDrawBoxWishDiffCostHopePoolConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostHopePoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<DrawBoxWishDiffCostHopePoolConfig> DataList => _dataList;

    public DrawBoxWishDiffCostHopePoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DrawBoxWishDiffCostHopePoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DrawBoxWishDiffCostHopePoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
