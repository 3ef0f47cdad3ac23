/*
 * Holds one FamilyTrialBossConfig row that carries only an int Id taken from the ByteBuf. The
 * static method builds it, and TranslateText changes nothing.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyTrialBossConfig table.
/// </summary>
public sealed class FamilyTrialBossConfig :  Bright.Config.BeanBase 
{
    public FamilyTrialBossConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyTrialBossConfig DeserializeFamilyTrialBossConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyTrialBossConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1683428685;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 14 this yields "{ Id:14,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
