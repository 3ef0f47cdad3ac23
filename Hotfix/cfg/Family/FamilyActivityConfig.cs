/*
 * Holds one FamilyActivityConfig row whose only field, Id, is read as an int from the ByteBuf. The
 * static Deserialize method builds the row, and TranslateText leaves it unchanged.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyActivityConfig table.
/// </summary>
public sealed class FamilyActivityConfig :  Bright.Config.BeanBase 
{
    public FamilyActivityConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyActivityConfig DeserializeFamilyActivityConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyActivityConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 369732373;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 5 the text is "{ Id:5,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
