/*
 * A row holding only an int Id, read by the constructor and wrapped by
 * DeserializeDungeonEncountConfig. TranslateText is empty, and ToString writes forms like "{
 * Id:15,}".
 */
namespace cfg.Map
{
/// <summary>
/// Row of the DungeonEncountConfig table.
/// </summary>
public sealed class DungeonEncountConfig :  Bright.Config.BeanBase 
{
    public DungeonEncountConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static DungeonEncountConfig DeserializeDungeonEncountConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Map.DungeonEncountConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Constant that GetTypeId returns.
    /// </summary>
    public const int __ID__ = -1083843908;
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
