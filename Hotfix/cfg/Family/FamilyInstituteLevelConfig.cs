/*
 * Holds one FamilyInstituteLevelConfig row whose only data is an int Id read from the ByteBuf. The
 * static Deserialize method builds it, and TranslateText leaves it unchanged.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyInstituteLevelConfig table.
/// </summary>
public sealed class FamilyInstituteLevelConfig :  Bright.Config.BeanBase 
{
    public FamilyInstituteLevelConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyInstituteLevelConfig DeserializeFamilyInstituteLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyInstituteLevelConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 773173433;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 8 the text is "{ Id:8,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
