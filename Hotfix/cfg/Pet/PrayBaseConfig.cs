/*
 * Holds one row with a single int Id read from the buffer. Resolve and TranslateText both leave it
 * unchanged.
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the PrayBaseConfig table.
/// </summary>
public sealed class PrayBaseConfig :  Bright.Config.BeanBase 
{
    public PrayBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static PrayBaseConfig DeserializePrayBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PrayBaseConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1148242473;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Takes the table dictionary but reads nothing from it, so calling it has no effect.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
