/*
 * Describes one SkillConfig row of three ints read from a ByteBuf; TbSkillConfig builds these rows
 * through the static deserializer and indexes them by Id.
 */
namespace cfg.Skill
{
/// <summary>
/// Row of the SkillConfig table.
/// </summary>
public sealed class SkillConfig :  Bright.Config.BeanBase 
{
    public SkillConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Fields are read in stream order Id, AutoSkillType, SingleAttack; reordering these reads
        // would shift every later value.
        Id = _buf.ReadInt();
        AutoSkillType = _buf.ReadInt();
        SingleAttack = _buf.ReadInt();
    }

    public static SkillConfig DeserializeSkillConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.SkillConfig(_buf);
    }

    public int Id { get; private set; }
    public int AutoSkillType { get; private set; }
    /// <summary>
    /// 1 for a skill that hits one target.
    /// </summary>
    public int SingleAttack { get; private set; }

    public const int __ID__ = 198882410;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // With Id 4, AutoSkillType 2 and SingleAttack 1 this gives "{
        // Id:4,AutoSkillType:2,SingleAttack:1,}".
        return "{ "
        + "Id:" + Id + ","
        + "AutoSkillType:" + AutoSkillType + ","
        + "SingleAttack:" + SingleAttack + ","
        + "}";
    }
}
}
