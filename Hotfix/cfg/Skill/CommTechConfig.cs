/*
 * Models a row with a single int Id read from a byte buffer, with a constant type id, a no-op
 * translation step and a string form.
 */
namespace cfg.Skill
{
/// <summary>
/// Row of the CommTechConfig table.
/// </summary>
public sealed class CommTechConfig :  Bright.Config.BeanBase 
{
    public CommTechConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static CommTechConfig DeserializeCommTechConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.CommTechConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant for every instance.
    /// </summary>
    public const int __ID__ = -2012753436;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Id 3 formats as "{ Id:3,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
