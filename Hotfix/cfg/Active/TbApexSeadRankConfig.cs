/*
 * Reads a row count and then that many rows into a private list, which only TranslateText walks;
 * no member hands the rows out.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbApexSeadRankConfig
{
    private readonly System.Collections.Generic.List<ApexSeadRankConfig> _dataList;
    
    public TbApexSeadRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<ApexSeadRankConfig>();
        
        // A count of 0 or less skips the loop and leaves the list empty; a count of 3 reads three
        // rows in stored order.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ApexSeadRankConfig _v;
            _v = ApexSeadRankConfig.DeserializeApexSeadRankConfig(_buf);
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
