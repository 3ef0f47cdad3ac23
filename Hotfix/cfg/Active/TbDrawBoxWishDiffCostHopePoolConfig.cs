/*
 * Deserializes a count-prefixed list of DrawBoxWishDiffCostHopePoolConfig rows from a ByteBuf and
 * keeps it private; TranslateText hands the translator to each row in load order.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishDiffCostHopePoolConfig
{
    private readonly System.Collections.Generic.List<DrawBoxWishDiffCostHopePoolConfig> _dataList;
    
    public TbDrawBoxWishDiffCostHopePoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DrawBoxWishDiffCostHopePoolConfig>();
        
        // The size is read once, then each row consumes its bytes in sequence; zero gives an empty
        // list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishDiffCostHopePoolConfig _v;
            _v = DrawBoxWishDiffCostHopePoolConfig.DeserializeDrawBoxWishDiffCostHopePoolConfig(_buf);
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
