namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFiveCharTinyPoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FiveCharTinyPoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<FiveCharTinyPoolConfig> _dataList;
    
    public TbFiveCharTinyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FiveCharTinyPoolConfig>();
        _dataList = new System.Collections.Generic.List<FiveCharTinyPoolConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FiveCharTinyPoolConfig _v;
            _v = FiveCharTinyPoolConfig.DeserializeFiveCharTinyPoolConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FiveCharTinyPoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FiveCharTinyPoolConfig> DataList => _dataList;

    public FiveCharTinyPoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FiveCharTinyPoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FiveCharTinyPoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
