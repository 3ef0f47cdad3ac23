/*
 * Holds one row of the MapNameConfig table, read from a ByteBuf as an int Id and then a string
 * MapName; TbMapNameConfig builds one per row through the static factory.
 */
namespace cfg.Map
{
/// <summary>
/// Row of the MapNameConfig table.
/// </summary>
public sealed class MapNameConfig :  Bright.Config.BeanBase 
{
    public MapNameConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        MapName = _buf.ReadString();
    }

    public static MapNameConfig DeserializeMapNameConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Map.MapNameConfig(_buf);
    }

    public int Id { get; private set; }
    public string MapName { get; private set; }

    public const int __ID__ = 1126475831;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 7 and MapName Port this gives { Id:7,MapName:Port,}, with a comma after the last
        // field; a null MapName prints as nothing.
        return "{ "
        + "Id:" + Id + ","
        + "MapName:" + MapName + ","
        + "}";
    }
}
}
