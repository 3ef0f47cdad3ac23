/*
 * Reads a count, then that many FamilyBrawlConfig rows, into a list in buffer order. TranslateText
 * passes the translator to each row.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyBrawlConfig
{
    private readonly System.Collections.Generic.List<FamilyBrawlConfig> _dataList;
    
    public TbFamilyBrawlConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyBrawlConfig>();
        
        // A count of zero or less leaves the table empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyBrawlConfig _v;
            _v = FamilyBrawlConfig.DeserializeFamilyBrawlConfig(_buf);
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
