/*
 * Holds one FamilyExperienceConfig row. A single int read from the ByteBuf becomes Id, the static
 * method wraps construction, and translation changes nothing.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyExperienceConfig table.
/// </summary>
public sealed class FamilyExperienceConfig :  Bright.Config.BeanBase 
{
    public FamilyExperienceConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyExperienceConfig DeserializeFamilyExperienceConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyExperienceConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1774885471;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 6 this yields "{ Id:6,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
