/*
 * Reads a table that must contain exactly one row and forwards that row's Cost, while translation
 * goes to the same row.
 */
namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbCrystalHouseBaseConfig
{
    private readonly CrystalHouseBaseConfig _data;

    public TbCrystalHouseBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // A count other than 1 throws SerializationException, so _data is always set once
        // construction succeeds.
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = CrystalHouseBaseConfig.DeserializeCrystalHouseBaseConfig(_buf);
    }

    /// <summary>
    /// Reads the stored row's Cost on each access.
    /// </summary>
    public Award_s Cost => _data.Cost;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
