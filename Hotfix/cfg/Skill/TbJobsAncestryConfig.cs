/*
 * Loads JobsAncestryConfig rows into a list by reading a count and then deserializing that many
 * rows in sequence; TranslateText passes the translator to each.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbJobsAncestryConfig
{
    private readonly System.Collections.Generic.List<JobsAncestryConfig> _dataList;
    
    public TbJobsAncestryConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<JobsAncestryConfig>();
        
        // Each row consumes its own bytes, so rows must be read in the order they were written.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            JobsAncestryConfig _v;
            _v = JobsAncestryConfig.DeserializeJobsAncestryConfig(_buf);
            _dataList.Add(_v);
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
