/*
 * Reads exactly one row and forwards its four values, SingleCost, DiscountNums, DiscountCost and
 * MaxDraw, as the table's own properties.
 */
namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbBlindBoxBaseConfig
{
    private readonly BlindBoxBaseConfig _data;

    public TbBlindBoxBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // Any count other than 1 aborts with SerializationException, so the forwarding properties
        // never see a null row.
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = BlindBoxBaseConfig.DeserializeBlindBoxBaseConfig(_buf);
    }

    public int SingleCost => _data.SingleCost;
    public int DiscountNums => _data.DiscountNums;
    public int DiscountCost => _data.DiscountCost;
    public int MaxDraw => _data.MaxDraw;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
