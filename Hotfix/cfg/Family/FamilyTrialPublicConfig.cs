/*
 * Holds one FamilyTrialPublicConfig row with only an int Id read from the ByteBuf. It is created
 * through the static method, and TranslateText leaves it unchanged.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyTrialPublicConfig table.
/// </summary>
public sealed class FamilyTrialPublicConfig :  Bright.Config.BeanBase 
{
    public FamilyTrialPublicConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyTrialPublicConfig DeserializeFamilyTrialPublicConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyTrialPublicConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 477412793;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 16 this yields "{ Id:16,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
