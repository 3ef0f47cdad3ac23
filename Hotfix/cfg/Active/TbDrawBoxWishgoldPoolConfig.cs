/*
 * Deserializes a count-prefixed list of DrawBoxWishgoldPoolConfig rows from a ByteBuf into private
 * storage and applies a translator to every row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishgoldPoolConfig
{
    private readonly System.Collections.Generic.List<DrawBoxWishgoldPoolConfig> _dataList;
    
    public TbDrawBoxWishgoldPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DrawBoxWishgoldPoolConfig>();
        
        // The size is read once; rows follow back to back and zero yields an empty list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishgoldPoolConfig _v;
            _v = DrawBoxWishgoldPoolConfig.DeserializeDrawBoxWishgoldPoolConfig(_buf);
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
