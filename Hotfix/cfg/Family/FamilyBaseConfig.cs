/*
 * Holds one FamilyBaseConfig row with a single int Id taken from the ByteBuf. Deserialization goes
 * through the static method, and TranslateText leaves the row unchanged.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyBaseConfig table.
/// </summary>
public sealed class FamilyBaseConfig :  Bright.Config.BeanBase 
{
    public FamilyBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyBaseConfig DeserializeFamilyBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyBaseConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1167136778;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 1 the text is "{ Id:1,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
