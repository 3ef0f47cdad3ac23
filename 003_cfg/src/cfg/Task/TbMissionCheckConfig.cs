namespace cfg.Task
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMissionCheckConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MissionCheckConfig> _dataMap;
    private readonly System.Collections.Generic.List<MissionCheckConfig> _dataList;
    
    public TbMissionCheckConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MissionCheckConfig>();
        _dataList = new System.Collections.Generic.List<MissionCheckConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MissionCheckConfig _v;
            _v = MissionCheckConfig.DeserializeMissionCheckConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, MissionCheckConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<MissionCheckConfig> DataList => _dataList;

    public MissionCheckConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MissionCheckConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MissionCheckConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
