/*
 * Holds one WorldMapConfig row, just an int Id read from a ByteBuf; TbWorldMapConfig creates one
 * per row through the static factory.
 */
namespace cfg.Map
{
/// <summary>
/// Row of the WorldMapConfig table.
/// </summary>
public sealed class WorldMapConfig :  Bright.Config.BeanBase 
{
    public WorldMapConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static WorldMapConfig DeserializeWorldMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Map.WorldMapConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 561942124;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Id 4 gives { Id:4,}, with the trailing comma kept.
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
