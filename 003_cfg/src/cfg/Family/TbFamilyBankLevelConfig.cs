namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyBankLevelConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FamilyBankLevelConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyBankLevelConfig> _dataList;
    
    public TbFamilyBankLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FamilyBankLevelConfig>();
        _dataList = new System.Collections.Generic.List<FamilyBankLevelConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyBankLevelConfig _v;
            _v = FamilyBankLevelConfig.DeserializeFamilyBankLevelConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FamilyBankLevelConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyBankLevelConfig> DataList => _dataList;

    public FamilyBankLevelConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyBankLevelConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyBankLevelConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
