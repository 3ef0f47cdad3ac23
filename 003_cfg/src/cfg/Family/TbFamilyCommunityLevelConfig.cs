namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyCommunityLevelConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FamilyCommunityLevelConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyCommunityLevelConfig> _dataList;
    
    public TbFamilyCommunityLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FamilyCommunityLevelConfig>();
        _dataList = new System.Collections.Generic.List<FamilyCommunityLevelConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyCommunityLevelConfig _v;
            _v = FamilyCommunityLevelConfig.DeserializeFamilyCommunityLevelConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FamilyCommunityLevelConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyCommunityLevelConfig> DataList => _dataList;

    public FamilyCommunityLevelConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyCommunityLevelConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyCommunityLevelConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
