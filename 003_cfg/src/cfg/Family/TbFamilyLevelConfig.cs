namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyLevelConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FamilyLevelConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyLevelConfig> _dataList;
    
    public TbFamilyLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FamilyLevelConfig>();
        _dataList = new System.Collections.Generic.List<FamilyLevelConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyLevelConfig _v;
            _v = FamilyLevelConfig.DeserializeFamilyLevelConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FamilyLevelConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyLevelConfig> DataList => _dataList;

    public FamilyLevelConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyLevelConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyLevelConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
