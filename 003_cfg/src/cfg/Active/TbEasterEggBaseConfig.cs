namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbEasterEggBaseConfig
{
    private readonly System.Collections.Generic.Dictionary<int, EasterEggBaseConfig> _dataMap;
    private readonly System.Collections.Generic.List<EasterEggBaseConfig> _dataList;
    
    public TbEasterEggBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EasterEggBaseConfig>();
        _dataList = new System.Collections.Generic.List<EasterEggBaseConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EasterEggBaseConfig _v;
            _v = EasterEggBaseConfig.DeserializeEasterEggBaseConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, EasterEggBaseConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EasterEggBaseConfig> DataList => _dataList;

    public EasterEggBaseConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EasterEggBaseConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EasterEggBaseConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
