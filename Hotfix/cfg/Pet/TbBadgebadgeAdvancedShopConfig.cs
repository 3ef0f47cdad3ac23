/*
 * Reads a count, then that many BadgebadgeAdvancedShopConfig rows one after another, into a
 * private list. TranslateText walks that list and passes the translator to each row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbBadgebadgeAdvancedShopConfig
{
    private readonly System.Collections.Generic.List<BadgebadgeAdvancedShopConfig> _dataList;
    
    public TbBadgebadgeAdvancedShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<BadgebadgeAdvancedShopConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BadgebadgeAdvancedShopConfig _v;
            _v = BadgebadgeAdvancedShopConfig.DeserializeBadgebadgeAdvancedShopConfig(_buf);
            _dataList.Add(_v);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            // Rows are visited in the order they were read from the buffer.
            v.TranslateText(translator);
        }
    }
}

}
