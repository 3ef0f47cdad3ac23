/*
 * Represents a row of one int Id read from a byte buffer, reporting a fixed type id and offering
 * an empty translation hook.
 */
namespace cfg.Skill
{
/// <summary>
/// Row of the CommSkillConfig table.
/// </summary>
public sealed class CommSkillConfig :  Bright.Config.BeanBase 
{
    public CommSkillConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory that only runs the constructor.
    /// </summary>
    public static CommSkillConfig DeserializeCommSkillConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.CommSkillConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 616397894;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// There is nothing to translate, since the only field is an int.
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
