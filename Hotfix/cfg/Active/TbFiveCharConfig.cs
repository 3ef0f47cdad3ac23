/*
 * Reads a table that must contain exactly one FiveCharConfig row and passes a translator to that
 * row.
 */
namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbFiveCharConfig
{
    private readonly FiveCharConfig _data;

    public TbFiveCharConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // A count other than one throws before deserializing.
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = FiveCharConfig.DeserializeFiveCharConfig(_buf);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
