/*
 * A row with a single int Id read from the buffer. TranslateText changes nothing, and ToString
 * prints e.g. "{ Id:1,}".
 */
namespace cfg.Map
{
/// <summary>
/// Row of the MapInfoConfig table.
/// </summary>
public sealed class MapInfoConfig :  Bright.Config.BeanBase 
{
    public MapInfoConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static MapInfoConfig DeserializeMapInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Map.MapInfoConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Returned by GetTypeId for this row class.
    /// </summary>
    public const int __ID__ = -2024063097;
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
