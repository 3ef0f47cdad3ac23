namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyBattleBaseConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FamilyBattleBaseConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyBattleBaseConfig> _dataList;
    
    public TbFamilyBattleBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FamilyBattleBaseConfig>();
        _dataList = new System.Collections.Generic.List<FamilyBattleBaseConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyBattleBaseConfig _v;
            _v = FamilyBattleBaseConfig.DeserializeFamilyBattleBaseConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FamilyBattleBaseConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyBattleBaseConfig> DataList => _dataList;

    public FamilyBattleBaseConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyBattleBaseConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyBattleBaseConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
