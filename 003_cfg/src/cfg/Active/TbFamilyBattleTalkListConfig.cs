namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyBattleTalkListConfig
{
    private readonly System.Collections.Generic.Dictionary<string, FamilyBattleTalkListConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyBattleTalkListConfig> _dataList;
    
    public TbFamilyBattleTalkListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<string, FamilyBattleTalkListConfig>();
        _dataList = new System.Collections.Generic.List<FamilyBattleTalkListConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyBattleTalkListConfig _v;
            _v = FamilyBattleTalkListConfig.DeserializeFamilyBattleTalkListConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<string, FamilyBattleTalkListConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyBattleTalkListConfig> DataList => _dataList;

    public FamilyBattleTalkListConfig GetOrDefault(string key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyBattleTalkListConfig Get(string key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyBattleTalkListConfig this[string key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
