/*
 * Describes one SkillExpConfig row holding only an int Id, read from the buffer by the constructor
 * that the static deserializer calls.
 */
namespace cfg.Skill
{
/// <summary>
/// Row of the SkillExpConfig table.
/// </summary>
public sealed class SkillExpConfig :  Bright.Config.BeanBase 
{
    public SkillExpConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static SkillExpConfig DeserializeSkillExpConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.SkillExpConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1622268954;
    /// <summary>
    /// Returns the class's fixed type id constant rather than any per-row value.
    /// </summary>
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
