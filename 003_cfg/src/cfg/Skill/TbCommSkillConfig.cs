namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCommSkillConfig
{
    private readonly System.Collections.Generic.Dictionary<int, CommSkillConfig> _dataMap;
    private readonly System.Collections.Generic.List<CommSkillConfig> _dataList;
    
    public TbCommSkillConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CommSkillConfig>();
        _dataList = new System.Collections.Generic.List<CommSkillConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CommSkillConfig _v;
            _v = CommSkillConfig.DeserializeCommSkillConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, CommSkillConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CommSkillConfig> DataList => _dataList;

    public CommSkillConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CommSkillConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CommSkillConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
