/*
 * Holds one row whose only data is an int Id read from the buffer. There is no text to translate,
 * and ToString prints "{ Id:n,}".
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the PetskySonCountConfig table.
/// </summary>
public sealed class PetskySonCountConfig :  Bright.Config.BeanBase 
{
    public PetskySonCountConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static PetskySonCountConfig DeserializePetskySonCountConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PetskySonCountConfig(_buf);
    }

    /// <summary>
    /// Set only in the constructor, because the setter is private.
    /// </summary>
    public int Id { get; private set; }

    public const int __ID__ = 373303162;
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
