/*
 * Holds one FamilyTechConfig row whose only field, Id, is one int read from the ByteBuf. The
 * static method wraps construction, and translation does nothing.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyTechConfig table.
/// </summary>
public sealed class FamilyTechConfig :  Bright.Config.BeanBase 
{
    public FamilyTechConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyTechConfig DeserializeFamilyTechConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyTechConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -799139906;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 12 this yields "{ Id:12,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
