/*
 * Deserializes FiveCharTinyPoolConfig rows from a ByteBuf after their count and keeps them
 * privately; TranslateText passes the translator to each.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFiveCharTinyPoolConfig
{
    private readonly System.Collections.Generic.List<FiveCharTinyPoolConfig> _dataList;
    
    public TbFiveCharTinyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FiveCharTinyPoolConfig>();
        
        // Rows are appended in the order they appear; zero rows reads nothing more.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FiveCharTinyPoolConfig _v;
            _v = FiveCharTinyPoolConfig.DeserializeFiveCharTinyPoolConfig(_buf);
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
