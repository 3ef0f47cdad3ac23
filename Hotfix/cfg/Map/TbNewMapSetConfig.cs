/*
 * Reads a count from the ByteBuf and then that many NewMapSetConfig rows into a list; the table
 * offers no public access to the rows.
 */
namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbNewMapSetConfig
{
    private readonly System.Collections.Generic.List<NewMapSetConfig> _dataList;
    
    public TbNewMapSetConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<NewMapSetConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            NewMapSetConfig _v;
            _v = NewMapSetConfig.DeserializeNewMapSetConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Each row's TranslateText is empty, so this loop has no effect.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
