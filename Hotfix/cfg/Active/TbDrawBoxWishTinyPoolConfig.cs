/*
 * Loads DrawBoxWishTinyPoolConfig rows from a ByteBuf after reading their count, stores them
 * privately, and forwards a translator to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishTinyPoolConfig
{
    private readonly System.Collections.Generic.List<DrawBoxWishTinyPoolConfig> _dataList;
    
    public TbDrawBoxWishTinyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DrawBoxWishTinyPoolConfig>();
        
        // Each iteration consumes one row's bytes, so the reads must stay in sequence; a zero
        // count reads no rows.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishTinyPoolConfig _v;
            _v = DrawBoxWishTinyPoolConfig.DeserializeDrawBoxWishTinyPoolConfig(_buf);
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
