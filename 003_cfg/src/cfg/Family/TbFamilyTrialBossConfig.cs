namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyTrialBossConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FamilyTrialBossConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyTrialBossConfig> _dataList;
    
    public TbFamilyTrialBossConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FamilyTrialBossConfig>();
        _dataList = new System.Collections.Generic.List<FamilyTrialBossConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyTrialBossConfig _v;
            _v = FamilyTrialBossConfig.DeserializeFamilyTrialBossConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FamilyTrialBossConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyTrialBossConfig> DataList => _dataList;

    public FamilyTrialBossConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyTrialBossConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyTrialBossConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
