/*
 * Loads DrawBoxWishDiffCostgoldPoolConfig rows from a ByteBuf into a private list, count first,
 * and gives each row the translator when TranslateText runs.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishDiffCostgoldPoolConfig
{
    private readonly System.Collections.Generic.List<DrawBoxWishDiffCostgoldPoolConfig> _dataList;
    
    public TbDrawBoxWishDiffCostgoldPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DrawBoxWishDiffCostgoldPoolConfig>();
        
        // Each iteration reads one full row, so the buffer position advances row by row; zero rows
        // leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishDiffCostgoldPoolConfig _v;
            _v = DrawBoxWishDiffCostgoldPoolConfig.DeserializeDrawBoxWishDiffCostgoldPoolConfig(_buf);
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
