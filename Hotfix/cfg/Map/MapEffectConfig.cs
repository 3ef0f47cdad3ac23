/*
 * A row holding just an int Id taken from the buffer. TranslateText is a no-op, and ToString
 * returns text such as "{ Id:13,}".
 */
namespace cfg.Map
{
/// <summary>
/// Row of the MapEffectConfig table.
/// </summary>
public sealed class MapEffectConfig :  Bright.Config.BeanBase 
{
    public MapEffectConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static MapEffectConfig DeserializeMapEffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Map.MapEffectConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Type id that the GetTypeId override returns.
    /// </summary>
    public const int __ID__ = -118769617;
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
