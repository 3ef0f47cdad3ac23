/*
 * Holds one FamilyBrawlConfig row whose only field is an int Id read from the ByteBuf. The static
 * Deserialize method builds it, and translation leaves it unchanged.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyBrawlConfig table.
/// </summary>
public sealed class FamilyBrawlConfig :  Bright.Config.BeanBase 
{
    public FamilyBrawlConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyBrawlConfig DeserializeFamilyBrawlConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyBrawlConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -2121161946;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 4 the text is "{ Id:4,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
