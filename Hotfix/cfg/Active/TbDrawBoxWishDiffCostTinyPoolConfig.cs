/*
 * Holds DrawBoxWishDiffCostTinyPoolConfig rows deserialized from a ByteBuf after a leading count,
 * and forwards a translator to each of them.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishDiffCostTinyPoolConfig
{
    private readonly System.Collections.Generic.List<DrawBoxWishDiffCostTinyPoolConfig> _dataList;
    
    public TbDrawBoxWishDiffCostTinyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DrawBoxWishDiffCostTinyPoolConfig>();
        
        // The loop counts down from a size read only once, so no rows are read when it is zero.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishDiffCostTinyPoolConfig _v;
            _v = DrawBoxWishDiffCostTinyPoolConfig.DeserializeDrawBoxWishDiffCostTinyPoolConfig(_buf);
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
