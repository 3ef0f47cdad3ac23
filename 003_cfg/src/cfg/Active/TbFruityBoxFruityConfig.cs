namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFruityBoxFruityConfig
{
    private readonly System.Collections.Generic.Dictionary<string, FruityBoxFruityConfig> _dataMap;
    private readonly System.Collections.Generic.List<FruityBoxFruityConfig> _dataList;
    
    public TbFruityBoxFruityConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<string, FruityBoxFruityConfig>();
        _dataList = new System.Collections.Generic.List<FruityBoxFruityConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FruityBoxFruityConfig _v;
            _v = FruityBoxFruityConfig.DeserializeFruityBoxFruityConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<string, FruityBoxFruityConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FruityBoxFruityConfig> DataList => _dataList;

    public FruityBoxFruityConfig GetOrDefault(string key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FruityBoxFruityConfig Get(string key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FruityBoxFruityConfig this[string key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
