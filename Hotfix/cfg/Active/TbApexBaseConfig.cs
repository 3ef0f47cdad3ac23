/*
 * Loads a one-row table and exposes its OpenLevel directly, while translation calls are passed on
 * to that row.
 */
namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbApexBaseConfig
{
    private readonly ApexBaseConfig _data;

    public TbApexBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // Zero rows and several rows both fail here, so _data is never null once the constructor
        // returns.
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = ApexBaseConfig.DeserializeApexBaseConfig(_buf);
    }

    public int OpenLevel => _data.OpenLevel;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
