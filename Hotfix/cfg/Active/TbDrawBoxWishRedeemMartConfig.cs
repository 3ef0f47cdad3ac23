/*
 * Builds a private list of DrawBoxWishRedeemMartConfig rows from a count-prefixed ByteBuf
 * sequence; TranslateText lets each row translate its own text.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishRedeemMartConfig
{
    private readonly System.Collections.Generic.List<DrawBoxWishRedeemMartConfig> _dataList;
    
    public TbDrawBoxWishRedeemMartConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DrawBoxWishRedeemMartConfig>();
        
        // One row is deserialized per iteration in buffer order; zero leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishRedeemMartConfig _v;
            _v = DrawBoxWishRedeemMartConfig.DeserializeDrawBoxWishRedeemMartConfig(_buf);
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
