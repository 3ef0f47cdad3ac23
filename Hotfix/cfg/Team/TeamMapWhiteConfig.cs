/*
 * One TeamMapWhiteConfig row whose only field, an int Id, is read from a ByteBuf;
 * TbTeamMapWhiteConfig creates rows through the static deserializer.
 */
namespace cfg.Team
{
/// <summary>
/// Row of the TeamMapWhiteConfig table.
/// </summary>
public sealed class TeamMapWhiteConfig :  Bright.Config.BeanBase 
{
    public TeamMapWhiteConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Reads one int and leaves the buffer at the start of the next row.
        Id = _buf.ReadInt();
    }

    public static TeamMapWhiteConfig DeserializeTeamMapWhiteConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Team.TeamMapWhiteConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 10393286;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
