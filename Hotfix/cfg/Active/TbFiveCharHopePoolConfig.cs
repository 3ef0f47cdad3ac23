/*
 * Builds a private list of FiveCharHopePoolConfig rows from a count-prefixed ByteBuf sequence and
 * applies a translator to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFiveCharHopePoolConfig
{
    private readonly System.Collections.Generic.List<FiveCharHopePoolConfig> _dataList;
    
    public TbFiveCharHopePoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FiveCharHopePoolConfig>();
        
        // The count is read once; rows are taken back to back and zero reads none.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FiveCharHopePoolConfig _v;
            _v = FiveCharHopePoolConfig.DeserializeFiveCharHopePoolConfig(_buf);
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
