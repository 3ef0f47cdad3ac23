/*
 * Holds one MagicDamageBaseConfig row, read from a ByteBuf as a single int Id; the table class
 * builds each row through the static deserializer.
 */
namespace cfg.Skill
{
/// <summary>
/// Row of the MagicDamageBaseConfig table.
/// </summary>
public sealed class MagicDamageBaseConfig :  Bright.Config.BeanBase 
{
    public MagicDamageBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // This is the row's only field, so the constructor reads exactly one int from the buffer.
        Id = _buf.ReadInt();
    }

    public static MagicDamageBaseConfig DeserializeMagicDamageBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.MagicDamageBaseConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1008195258;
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
