/*
 * Reads a count, then that many BadgeNormalShopConfig rows, into a private list in buffer order.
 * TranslateText visits each row in that same order.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbBadgeNormalShopConfig
{
    private readonly System.Collections.Generic.List<BadgeNormalShopConfig> _dataList;
    
    public TbBadgeNormalShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<BadgeNormalShopConfig>();
        
        // A count of zero or less reads no rows.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BadgeNormalShopConfig _v;
            _v = BadgeNormalShopConfig.DeserializeBadgeNormalShopConfig(_buf);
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
