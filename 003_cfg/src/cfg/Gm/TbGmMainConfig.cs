namespace cfg.Gm
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbGmMainConfig
{
    private readonly System.Collections.Generic.Dictionary<int, GmMainConfig> _dataMap;
    private readonly System.Collections.Generic.List<GmMainConfig> _dataList;
    
    public TbGmMainConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, GmMainConfig>();
        _dataList = new System.Collections.Generic.List<GmMainConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            GmMainConfig _v;
            _v = GmMainConfig.DeserializeGmMainConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, GmMainConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<GmMainConfig> DataList => _dataList;

    public GmMainConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GmMainConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GmMainConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
