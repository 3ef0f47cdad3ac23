/*
 * Holds one FamilyTaskConfig row with a single int Id read from the ByteBuf. It is built through
 * the static Deserialize method, and TranslateText leaves it unchanged.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyTaskConfig table.
/// </summary>
public sealed class FamilyTaskConfig :  Bright.Config.BeanBase 
{
    public FamilyTaskConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyTaskConfig DeserializeFamilyTaskConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyTaskConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1058968316;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 11 the text is "{ Id:11,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
