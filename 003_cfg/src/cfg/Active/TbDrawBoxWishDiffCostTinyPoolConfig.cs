namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishDiffCostTinyPoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostTinyPoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<DrawBoxWishDiffCostTinyPoolConfig> _dataList;
    
    public TbDrawBoxWishDiffCostTinyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostTinyPoolConfig>();
        _dataList = new System.Collections.Generic.List<DrawBoxWishDiffCostTinyPoolConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishDiffCostTinyPoolConfig _v;
            _v = DrawBoxWishDiffCostTinyPoolConfig.DeserializeDrawBoxWishDiffCostTinyPoolConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostTinyPoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<DrawBoxWishDiffCostTinyPoolConfig> DataList => _dataList;

    public DrawBoxWishDiffCostTinyPoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DrawBoxWishDiffCostTinyPoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DrawBoxWishDiffCostTinyPoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
