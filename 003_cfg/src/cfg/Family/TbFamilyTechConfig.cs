namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyTechConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FamilyTechConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyTechConfig> _dataList;
    
    public TbFamilyTechConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FamilyTechConfig>();
        _dataList = new System.Collections.Generic.List<FamilyTechConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyTechConfig _v;
            _v = FamilyTechConfig.DeserializeFamilyTechConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FamilyTechConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyTechConfig> DataList => _dataList;

    public FamilyTechConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyTechConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyTechConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
