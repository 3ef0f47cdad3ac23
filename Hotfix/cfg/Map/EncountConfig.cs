/*
 * A row carrying a single int Id from the buffer. TranslateText leaves it unchanged, and ToString
 * gives text such as "{ Id:21,}".
 */
namespace cfg.Map
{
/// <summary>
/// Row of the EncountConfig table.
/// </summary>
public sealed class EncountConfig :  Bright.Config.BeanBase 
{
    public EncountConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static EncountConfig DeserializeEncountConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Map.EncountConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Fixed type id that GetTypeId returns.
    /// </summary>
    public const int __ID__ = 1110617579;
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
