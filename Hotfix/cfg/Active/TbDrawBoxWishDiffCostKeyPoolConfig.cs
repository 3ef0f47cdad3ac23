/*
 * Builds a private list of DrawBoxWishDiffCostKeyPoolConfig rows from a ByteBuf, reading a row
 * count first, and applies a translator to every row on request.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishDiffCostKeyPoolConfig
{
    private readonly System.Collections.Generic.List<DrawBoxWishDiffCostKeyPoolConfig> _dataList;
    
    public TbDrawBoxWishDiffCostKeyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DrawBoxWishDiffCostKeyPoolConfig>();
        
        // Rows are read back to back, so each deserializer must consume exactly its own bytes;
        // zero yields no rows.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishDiffCostKeyPoolConfig _v;
            _v = DrawBoxWishDiffCostKeyPoolConfig.DeserializeDrawBoxWishDiffCostKeyPoolConfig(_buf);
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
