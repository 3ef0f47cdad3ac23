/*
 * Wraps a table that must hold exactly one row: it reads that row at construction and forwards its
 * Speed and OpenCost as the table's own properties.
 */
namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbAdvVipCardConfig
{
    private readonly AdvVipCardConfig _data;

    public TbAdvVipCardConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // A row count other than 1, including 0, throws SerializationException before any row is
        // read.
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = AdvVipCardConfig.DeserializeAdvVipCardConfig(_buf);
    }

    /// <summary>
    /// Forwards the value from the stored row on every access.
    /// </summary>
    public int Speed => _data.Speed;
    public int OpenCost => _data.OpenCost;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
