/*
 * Describes one RebirthConfig row: the constructor reads an int Id from the buffer, and the static
 * deserializer just wraps that constructor.
 */
namespace cfg.Skill
{
/// <summary>
/// Row of the RebirthConfig table.
/// </summary>
public sealed class RebirthConfig :  Bright.Config.BeanBase 
{
    public RebirthConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static RebirthConfig DeserializeRebirthConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.RebirthConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1823757;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Does nothing, because the row has no text field to pass through the translator.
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
