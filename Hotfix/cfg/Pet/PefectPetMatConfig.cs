/*
 * Holds one row read from the buffer as Id, Flag and then the string Material. The row never
 * changes after that, since TranslateText does nothing.
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the PefectPetMatConfig table.
/// </summary>
public sealed class PefectPetMatConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Order matters: the two ints come before the string, and reading them in another order would
    /// assign bytes to the wrong fields.
    /// </summary>
    public PefectPetMatConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Flag = _buf.ReadInt();
        Material = _buf.ReadString();
    }

    public static PefectPetMatConfig DeserializePefectPetMatConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PefectPetMatConfig(_buf);
    }

    public int Id { get; private set; }
    public int Flag { get; private set; }
    public string Material { get; private set; }

    public const int __ID__ = 1735733231;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Example: Id 1, Flag 0 and Material "m" give "{ Id:1,Flag:0,Material:m,}".
        return "{ "
        + "Id:" + Id + ","
        + "Flag:" + Flag + ","
        + "Material:" + Material + ","
        + "}";
    }
}
}
