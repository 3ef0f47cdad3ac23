/*
 * One SkillLvConfig row: the constructor pulls a single int Id from the ByteBuf, and the static
 * method is the entry point the table uses.
 */
namespace cfg.Skill
{
/// <summary>
/// Row of the SkillLvConfig table.
/// </summary>
public sealed class SkillLvConfig :  Bright.Config.BeanBase 
{
    public SkillLvConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Reads one int, which leaves the buffer positioned at the next row.
        Id = _buf.ReadInt();
    }

    public static SkillLvConfig DeserializeSkillLvConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.SkillLvConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -192961490;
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
