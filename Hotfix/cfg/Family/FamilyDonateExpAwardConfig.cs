/*
 * Holds one FamilyDonateExpAwardConfig row carrying only an int Id read from the ByteBuf. The
 * static Deserialize method creates it, and TranslateText leaves it as read.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyDonateExpAwardConfig table.
/// </summary>
public sealed class FamilyDonateExpAwardConfig :  Bright.Config.BeanBase 
{
    public FamilyDonateExpAwardConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyDonateExpAwardConfig DeserializeFamilyDonateExpAwardConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyDonateExpAwardConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1550988622;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 9 the text is "{ Id:9,}", with a trailing comma.
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
