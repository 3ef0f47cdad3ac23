namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyActivityConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FamilyActivityConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyActivityConfig> _dataList;
    
    public TbFamilyActivityConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FamilyActivityConfig>();
        _dataList = new System.Collections.Generic.List<FamilyActivityConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyActivityConfig _v;
            _v = FamilyActivityConfig.DeserializeFamilyActivityConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FamilyActivityConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyActivityConfig> DataList => _dataList;

    public FamilyActivityConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyActivityConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyActivityConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
