/*
 * Loads JobsConfig rows into two collections: a list, kept in buffer order for TranslateText, and
 * a dictionary keyed by Id for GetOrDefault lookups.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbJobsConfig
{
    private readonly System.Collections.Generic.Dictionary<int, JobsConfig> _dataMap;
    private readonly System.Collections.Generic.List<JobsConfig> _dataList;
    
    public TbJobsConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, JobsConfig>();
        _dataList = new System.Collections.Generic.List<JobsConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            JobsConfig _v;
            _v = JobsConfig.DeserializeJobsConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws if two rows share an Id, so a duplicate stops the load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// An Id with no row gives null, for example key 99 when no row has Id 99.
    /// </summary>
    public JobsConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
