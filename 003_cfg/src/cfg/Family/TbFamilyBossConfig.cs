namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyBossConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FamilyBossConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyBossConfig> _dataList;
    
    public TbFamilyBossConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FamilyBossConfig>();
        _dataList = new System.Collections.Generic.List<FamilyBossConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyBossConfig _v;
            _v = FamilyBossConfig.DeserializeFamilyBossConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FamilyBossConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyBossConfig> DataList => _dataList;

    public FamilyBossConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyBossConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyBossConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
