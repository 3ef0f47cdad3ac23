/*
 * Holds one FamilyCommunityLevelConfig row. The constructor consumes exactly one int from the
 * ByteBuf for Id, the static method wraps the constructor, and TranslateText does nothing to the
 * row.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyCommunityLevelConfig table.
/// </summary>
public sealed class FamilyCommunityLevelConfig :  Bright.Config.BeanBase 
{
    public FamilyCommunityLevelConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyCommunityLevelConfig DeserializeFamilyCommunityLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyCommunityLevelConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -927546915;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 3 this yields "{ Id:3,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
