/*
 * One StudySkillConfig row, built from a ByteBuf by reading its sole int Id; the static
 * deserializer only forwards to the constructor.
 */
namespace cfg.Skill
{
/// <summary>
/// Row of the StudySkillConfig table.
/// </summary>
public sealed class StudySkillConfig :  Bright.Config.BeanBase 
{
    public StudySkillConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static StudySkillConfig DeserializeStudySkillConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.StudySkillConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1168275884;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints only Id, with a trailing comma: Id 12 becomes "{ Id:12,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
