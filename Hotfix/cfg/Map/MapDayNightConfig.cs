/*
 * A row with one int Id, read by the constructor. TranslateText does nothing, and ToString writes
 * forms like "{ Id:2,}", with a trailing comma before the brace.
 */
namespace cfg.Map
{
/// <summary>
/// Row of the MapDayNightConfig table.
/// </summary>
public sealed class MapDayNightConfig :  Bright.Config.BeanBase 
{
    public MapDayNightConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static MapDayNightConfig DeserializeMapDayNightConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Map.MapDayNightConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Constant id that GetTypeId returns.
    /// </summary>
    public const int __ID__ = 591834812;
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
