/*
 * Holds one FamilyLevelConfig row: one int from the ByteBuf becomes Id, the static method wraps
 * construction, and TranslateText has no effect.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyLevelConfig table.
/// </summary>
public sealed class FamilyLevelConfig :  Bright.Config.BeanBase 
{
    public FamilyLevelConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyLevelConfig DeserializeFamilyLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyLevelConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -525726881;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 10 this yields "{ Id:10,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
