/*
 * Holds one FamilyBossConfig row: the constructor reads one int into Id, the static method wraps
 * construction, and TranslateText has no effect.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyBossConfig table.
/// </summary>
public sealed class FamilyBossConfig :  Bright.Config.BeanBase 
{
    public FamilyBossConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyBossConfig DeserializeFamilyBossConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyBossConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1990366608;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 7 this yields "{ Id:7,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
