/*
 * Loads EasterEggShopConfig rows from a ByteBuf, count first, exposes the resulting list, and
 * forwards a translator to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbEasterEggShopConfig
{
    private readonly System.Collections.Generic.List<EasterEggShopConfig> _dataList;
    
    public TbEasterEggShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<EasterEggShopConfig>();
        
        // Rows are appended in buffer order; zero rows gives an empty list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EasterEggShopConfig _v;
            _v = EasterEggShopConfig.DeserializeEasterEggShopConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Hands out the stored list, not a copy, so caller edits change the table.
    /// </summary>
    public System.Collections.Generic.List<EasterEggShopConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
