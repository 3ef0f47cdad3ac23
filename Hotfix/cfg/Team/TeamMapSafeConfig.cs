/*
 * Describes one TeamMapSafeConfig row holding an int Id, read from the buffer by the constructor
 * behind the static deserializer.
 */
namespace cfg.Team
{
/// <summary>
/// Row of the TeamMapSafeConfig table.
/// </summary>
public sealed class TeamMapSafeConfig :  Bright.Config.BeanBase 
{
    public TeamMapSafeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static TeamMapSafeConfig DeserializeTeamMapSafeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Team.TeamMapSafeConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -904803048;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Does nothing; the row has no text for the translator to change.
    /// </summary>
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
