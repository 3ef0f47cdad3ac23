/*
 * Holds one row made of a single int Id from the buffer. Its Resolve and TranslateText bodies are
 * empty, so the row stays fixed once built.
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the PrayBonusConfig table.
/// </summary>
public sealed class PrayBonusConfig :  Bright.Config.BeanBase 
{
    public PrayBonusConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static PrayBonusConfig DeserializePrayBonusConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PrayBonusConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1230593181;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Example: Id 4 prints "{ Id:4,}", with the same trailing comma as the other rows.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
