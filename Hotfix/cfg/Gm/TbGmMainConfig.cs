/*
 * Reads a count and then that many GmMainConfig rows from the buffer into a private list, in
 * stored order. It passes a translator to each row. No member returns the rows or indexes them.
 */
namespace cfg.Gm
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbGmMainConfig
{
    private readonly System.Collections.Generic.List<GmMainConfig> _dataList;
    
    public TbGmMainConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<GmMainConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            GmMainConfig _v;
            _v = GmMainConfig.DeserializeGmMainConfig(_buf);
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
