/*
 * Holds one FamilyBankLevelConfig row that carries only an int Id read from the ByteBuf. The
 * static Deserialize method is the constructor's wrapper, and TranslateText changes nothing.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyBankLevelConfig table.
/// </summary>
public sealed class FamilyBankLevelConfig :  Bright.Config.BeanBase 
{
    public FamilyBankLevelConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyBankLevelConfig DeserializeFamilyBankLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyBankLevelConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1889263967;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 2 this yields "{ Id:2,}", trailing comma included.
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
