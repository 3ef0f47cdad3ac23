namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFiveCharHopePoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FiveCharHopePoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<FiveCharHopePoolConfig> _dataList;
    
    public TbFiveCharHopePoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FiveCharHopePoolConfig>();
        _dataList = new System.Collections.Generic.List<FiveCharHopePoolConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FiveCharHopePoolConfig _v;
            _v = FiveCharHopePoolConfig.DeserializeFiveCharHopePoolConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FiveCharHopePoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FiveCharHopePoolConfig> DataList => _dataList;

    public FiveCharHopePoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FiveCharHopePoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FiveCharHopePoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
