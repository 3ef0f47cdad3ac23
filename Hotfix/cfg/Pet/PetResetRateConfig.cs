/*
 * Holds one row consisting of a single int Id read from the buffer. TranslateText leaves it as it
 * is, and ToString prints "{ Id:n,}".
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the PetResetRateConfig table.
/// </summary>
public sealed class PetResetRateConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads exactly one int, so the buffer advances by one int per row.
    /// </summary>
    public PetResetRateConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static PetResetRateConfig DeserializePetResetRateConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PetResetRateConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -463263939;
    public override int GetTypeId() => __ID__;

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
