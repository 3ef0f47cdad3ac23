namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbJobsAncestryConfig
{
    private readonly System.Collections.Generic.Dictionary<int, JobsAncestryConfig> _dataMap;
    private readonly System.Collections.Generic.List<JobsAncestryConfig> _dataList;
    
    public TbJobsAncestryConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, JobsAncestryConfig>();
        _dataList = new System.Collections.Generic.List<JobsAncestryConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            JobsAncestryConfig _v;
            _v = JobsAncestryConfig.DeserializeJobsAncestryConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, JobsAncestryConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<JobsAncestryConfig> DataList => _dataList;

    public JobsAncestryConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public JobsAncestryConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public JobsAncestryConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
