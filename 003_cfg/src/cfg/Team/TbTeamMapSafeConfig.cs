namespace cfg.Team
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTeamMapSafeConfig
{
    private readonly System.Collections.Generic.Dictionary<int, TeamMapSafeConfig> _dataMap;
    private readonly System.Collections.Generic.List<TeamMapSafeConfig> _dataList;
    
    public TbTeamMapSafeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, TeamMapSafeConfig>();
        _dataList = new System.Collections.Generic.List<TeamMapSafeConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TeamMapSafeConfig _v;
            _v = TeamMapSafeConfig.DeserializeTeamMapSafeConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, TeamMapSafeConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<TeamMapSafeConfig> DataList => _dataList;

    public TeamMapSafeConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TeamMapSafeConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TeamMapSafeConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
