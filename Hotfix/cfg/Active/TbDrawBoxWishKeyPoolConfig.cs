/*
 * Reads a row count and then that many DrawBoxWishKeyPoolConfig rows from a ByteBuf, keeping them
 * privately and forwarding a translator to each.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishKeyPoolConfig
{
    private readonly System.Collections.Generic.List<DrawBoxWishKeyPoolConfig> _dataList;
    
    public TbDrawBoxWishKeyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DrawBoxWishKeyPoolConfig>();
        
        // Rows are taken in buffer order; a count of zero reads nothing further.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishKeyPoolConfig _v;
            _v = DrawBoxWishKeyPoolConfig.DeserializeDrawBoxWishKeyPoolConfig(_buf);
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
