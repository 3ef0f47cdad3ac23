/*
 * Reads GmCommandConfig rows from a buffer into a list and exposes that list through DataList.
 * TranslateText reaches each row in the same order.
 */
namespace cfg.Gm
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbGmCommandConfig
{
    private readonly System.Collections.Generic.List<GmCommandConfig> _dataList;
    
    public TbGmCommandConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<GmCommandConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            GmCommandConfig _v;
            _v = GmCommandConfig.DeserializeGmCommandConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the live list, not a copy, so a change any caller makes to it is seen by every other
    /// user of this table.
    /// </summary>
    public System.Collections.Generic.List<GmCommandConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
