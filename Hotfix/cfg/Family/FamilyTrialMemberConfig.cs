/*
 * Holds one FamilyTrialMemberConfig row. A single int read from the ByteBuf is stored as Id, the
 * static Deserialize method wraps construction, and translation has no effect.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyTrialMemberConfig table.
/// </summary>
public sealed class FamilyTrialMemberConfig :  Bright.Config.BeanBase 
{
    public FamilyTrialMemberConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyTrialMemberConfig DeserializeFamilyTrialMemberConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyTrialMemberConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1879402678;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 15 the text is "{ Id:15,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
