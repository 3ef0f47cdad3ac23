/*
 * Loads TitleBackgroundWidthConfig rows into a list by reading a count and then deserializing that
 * many rows in sequence from the shared buffer; TranslateText visits each.
 */
namespace cfg.Title
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTitleBackgroundWidthConfig
{
    private readonly System.Collections.Generic.List<TitleBackgroundWidthConfig> _dataList;
    
    public TbTitleBackgroundWidthConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TitleBackgroundWidthConfig>();
        
        // A count of zero skips the loop, and the table holds no rows.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TitleBackgroundWidthConfig _v;
            _v = TitleBackgroundWidthConfig.DeserializeTitleBackgroundWidthConfig(_buf);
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
