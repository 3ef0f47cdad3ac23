/*
 * A row with a single int Id read from the buffer. TranslateText does nothing, and ToString gives
 * text such as "{ Id:7,}".
 */
namespace cfg.Gm
{
/// <summary>
/// Row of the GmMainConfig table.
/// </summary>
public sealed class GmMainConfig :  Bright.Config.BeanBase 
{
    public GmMainConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static GmMainConfig DeserializeGmMainConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Gm.GmMainConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Constant that GetTypeId returns to identify this row type.
    /// </summary>
    public const int __ID__ = -1245425510;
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
