/*
 * A row whose only field is an int Id read from the buffer. With no text to translate,
 * TranslateText is empty, and ToString prints e.g. "{ Id:5,}".
 */
namespace cfg.Map
{
/// <summary>
/// Row of the GenBoxRateConfig table.
/// </summary>
public sealed class GenBoxRateConfig :  Bright.Config.BeanBase 
{
    public GenBoxRateConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static GenBoxRateConfig DeserializeGenBoxRateConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Map.GenBoxRateConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Value that GetTypeId hands back.
    /// </summary>
    public const int __ID__ = -267338768;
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
