/*
 * Reads a count-prefixed run of TitleGetsConfig rows from a ByteBuf into a private list, in buffer
 * order. TranslateText forwards the translator to every row, and no other member reads the list.
 */
namespace cfg.Title
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTitleGetsConfig
{
    private readonly System.Collections.Generic.List<TitleGetsConfig> _dataList;
    
    public TbTitleGetsConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TitleGetsConfig>();
        
        // A count of zero or less leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TitleGetsConfig _v;
            _v = TitleGetsConfig.DeserializeTitleGetsConfig(_buf);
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
