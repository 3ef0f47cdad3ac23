namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyExperienceConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FamilyExperienceConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyExperienceConfig> _dataList;
    
    public TbFamilyExperienceConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FamilyExperienceConfig>();
        _dataList = new System.Collections.Generic.List<FamilyExperienceConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyExperienceConfig _v;
            _v = FamilyExperienceConfig.DeserializeFamilyExperienceConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FamilyExperienceConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyExperienceConfig> DataList => _dataList;

    public FamilyExperienceConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyExperienceConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyExperienceConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
