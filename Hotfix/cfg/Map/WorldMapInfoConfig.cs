/*
 * Holds one WorldMapInfoConfig row, read from a ByteBuf as Id, MapId, Name, X, Y, NPCName and
 * Type; TbWorldMapInfoConfig builds these rows and exposes them as a list.
 */
namespace cfg.Map
{
/// <summary>
/// Row of the WorldMapInfoConfig table.
/// </summary>
public sealed class WorldMapInfoConfig :  Bright.Config.BeanBase 
{
    public WorldMapInfoConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Ints and strings alternate here, so the read order must match the row layout in the
        // buffer exactly; one misplaced read shifts every field after it.
        Id = _buf.ReadInt();
        MapId = _buf.ReadInt();
        Name = _buf.ReadString();
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
        NPCName = _buf.ReadString();
        Type = _buf.ReadInt();
    }

    public static WorldMapInfoConfig DeserializeWorldMapInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Map.WorldMapInfoConfig(_buf);
    }

    public int Id { get; private set; }
    public int MapId { get; private set; }
    public string Name { get; private set; }
    public int X { get; private set; }
    public int Y { get; private set; }
    public string NPCName { get; private set; }
    public int Type { get; private set; }

    public const int __ID__ = 190563041;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Name and NPCName are not passed to the translator.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "MapId:" + MapId + ","
        + "Name:" + Name + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "NPCName:" + NPCName + ","
        + "Type:" + Type + ","
        + "}";
    }
}
}
