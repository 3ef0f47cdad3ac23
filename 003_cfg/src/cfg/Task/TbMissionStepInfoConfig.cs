namespace cfg.Task
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMissionStepInfoConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MissionStepInfoConfig> _dataMap;
    private readonly System.Collections.Generic.List<MissionStepInfoConfig> _dataList;
    
    public TbMissionStepInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MissionStepInfoConfig>();
        _dataList = new System.Collections.Generic.List<MissionStepInfoConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MissionStepInfoConfig _v;
            _v = MissionStepInfoConfig.DeserializeMissionStepInfoConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, MissionStepInfoConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<MissionStepInfoConfig> DataList => _dataList;

    public MissionStepInfoConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MissionStepInfoConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MissionStepInfoConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
