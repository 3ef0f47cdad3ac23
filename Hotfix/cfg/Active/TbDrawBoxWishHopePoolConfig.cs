/*
 * Deserializes DrawBoxWishHopePoolConfig rows from a ByteBuf, led by a count, into a private list,
 * and passes a translator to every row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishHopePoolConfig
{
    private readonly System.Collections.Generic.List<DrawBoxWishHopePoolConfig> _dataList;
    
    public TbDrawBoxWishHopePoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DrawBoxWishHopePoolConfig>();
        
        // The count is read once before the loop; rows follow with nothing between them, and zero
        // produces an empty list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishHopePoolConfig _v;
            _v = DrawBoxWishHopePoolConfig.DeserializeDrawBoxWishHopePoolConfig(_buf);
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
