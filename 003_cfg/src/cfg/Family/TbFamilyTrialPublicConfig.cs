namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyTrialPublicConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FamilyTrialPublicConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyTrialPublicConfig> _dataList;
    
    public TbFamilyTrialPublicConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FamilyTrialPublicConfig>();
        _dataList = new System.Collections.Generic.List<FamilyTrialPublicConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyTrialPublicConfig _v;
            _v = FamilyTrialPublicConfig.DeserializeFamilyTrialPublicConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FamilyTrialPublicConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyTrialPublicConfig> DataList => _dataList;

    public FamilyTrialPublicConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyTrialPublicConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyTrialPublicConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
