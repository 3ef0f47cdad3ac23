/*
 * Describes one row holding only an int Id read from a byte buffer. The row has a fixed type id,
 * an empty text-translation step and a brace-wrapped string form.
 */
namespace cfg.Skill
{
/// <summary>
/// Row of the BattleRebirthConfig table.
/// </summary>
public sealed class BattleRebirthConfig :  Bright.Config.BeanBase 
{
    public BattleRebirthConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static BattleRebirthConfig DeserializeBattleRebirthConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.BattleRebirthConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -485086324;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty because the row holds no strings to translate.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// For Id 12 this gives "{ Id:12,}", trailing comma included.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
