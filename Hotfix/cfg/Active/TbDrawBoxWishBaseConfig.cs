/*
 * Reads a table that must hold exactly one DrawBoxWishBaseConfig row and forwards a translator
 * function to that row.
 */
namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbDrawBoxWishBaseConfig
{
    private readonly DrawBoxWishBaseConfig _data;

    public TbDrawBoxWishBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // Any other count, zero included, throws before the row is read.
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = DrawBoxWishBaseConfig.DeserializeDrawBoxWishBaseConfig(_buf);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
