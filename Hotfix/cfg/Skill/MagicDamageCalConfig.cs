/*
 * Holds one MagicDamageCalConfig row whose sole field, the int Id, is read from a ByteBuf when the
 * row is built.
 */
namespace cfg.Skill
{
/// <summary>
/// Row of the MagicDamageCalConfig table.
/// </summary>
public sealed class MagicDamageCalConfig :  Bright.Config.BeanBase 
{
    public MagicDamageCalConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static MagicDamageCalConfig DeserializeMagicDamageCalConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.MagicDamageCalConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 2073627567;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // A comma stays after the last field, so Id 3 prints as "{ Id:3,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
