namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishDiffCostgoldPoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostgoldPoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<DrawBoxWishDiffCostgoldPoolConfig> _dataList;
    
    public TbDrawBoxWishDiffCostgoldPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostgoldPoolConfig>();
        _dataList = new System.Collections.Generic.List<DrawBoxWishDiffCostgoldPoolConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishDiffCostgoldPoolConfig _v;
            _v = DrawBoxWishDiffCostgoldPoolConfig.DeserializeDrawBoxWishDiffCostgoldPoolConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostgoldPoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<DrawBoxWishDiffCostgoldPoolConfig> DataList => _dataList;

    public DrawBoxWishDiffCostgoldPoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DrawBoxWishDiffCostgoldPoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DrawBoxWishDiffCostgoldPoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
