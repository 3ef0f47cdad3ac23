/*
 * One TeamMapBlackConfig row: the constructor reads a single int Id from the ByteBuf, and the
 * static deserializer that TbTeamMapBlackConfig calls only wraps it.
 */
namespace cfg.Team
{
/// <summary>
/// Row of the TeamMapBlackConfig table.
/// </summary>
public sealed class TeamMapBlackConfig :  Bright.Config.BeanBase 
{
    public TeamMapBlackConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static TeamMapBlackConfig DeserializeTeamMapBlackConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Team.TeamMapBlackConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1263386434;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Id 2 gives "{ Id:2,}", with a comma after the last field.
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
