namespace cfg.Task
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMissionMainConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MissionMainConfig> _dataMap;
    private readonly System.Collections.Generic.List<MissionMainConfig> _dataList;
    
    public TbMissionMainConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MissionMainConfig>();
        _dataList = new System.Collections.Generic.List<MissionMainConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MissionMainConfig _v;
            _v = MissionMainConfig.DeserializeMissionMainConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, MissionMainConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<MissionMainConfig> DataList => _dataList;

    public MissionMainConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MissionMainConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MissionMainConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
