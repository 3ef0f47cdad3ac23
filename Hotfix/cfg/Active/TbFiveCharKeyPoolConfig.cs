/*
 * Loads FiveCharKeyPoolConfig rows from a ByteBuf, count first, into a private list and forwards a
 * translator to every row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFiveCharKeyPoolConfig
{
    private readonly System.Collections.Generic.List<FiveCharKeyPoolConfig> _dataList;
    
    public TbFiveCharKeyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FiveCharKeyPoolConfig>();
        
        // Each iteration reads one row in buffer order; a zero count leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FiveCharKeyPoolConfig _v;
            _v = FiveCharKeyPoolConfig.DeserializeFiveCharKeyPoolConfig(_buf);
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
