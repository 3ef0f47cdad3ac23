/*
 * Reads a count and then that many DrawBoxWishDiffCostRedeemMartConfig rows from a ByteBuf into a
 * private list; TranslateText walks the list and lets each row translate itself.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishDiffCostRedeemMartConfig
{
    private readonly System.Collections.Generic.List<DrawBoxWishDiffCostRedeemMartConfig> _dataList;
    
    public TbDrawBoxWishDiffCostRedeemMartConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DrawBoxWishDiffCostRedeemMartConfig>();
        
        // Rows are appended in buffer order; with a count of zero the list stays empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishDiffCostRedeemMartConfig _v;
            _v = DrawBoxWishDiffCostRedeemMartConfig.DeserializeDrawBoxWishDiffCostRedeemMartConfig(_buf);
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
