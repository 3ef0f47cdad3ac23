/*
 * Holds one WarpConfig row read from a ByteBuf as five ints: Id, ToMapId, FromMapId, FromX and
 * FromY; TbWarpConfig builds one per row through the static factory and exposes them via its
 * DataList.
 */
namespace cfg.Map
{
/// <summary>
/// Row of the WarpConfig table.
/// </summary>
public sealed class WarpConfig :  Bright.Config.BeanBase 
{
    public WarpConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // All five fields are ints read one after another, so swapping two reads would silently
        // swap their values rather than fail.
        Id = _buf.ReadInt();
        ToMapId = _buf.ReadInt();
        FromMapId = _buf.ReadInt();
        FromX = _buf.ReadInt();
        FromY = _buf.ReadInt();
    }

    public static WarpConfig DeserializeWarpConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Map.WarpConfig(_buf);
    }

    public int Id { get; private set; }
    public int ToMapId { get; private set; }
    public int FromMapId { get; private set; }
    public int FromX { get; private set; }
    public int FromY { get; private set; }

    public const int __ID__ = 975572429;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "ToMapId:" + ToMapId + ","
        + "FromMapId:" + FromMapId + ","
        + "FromX:" + FromX + ","
        + "FromY:" + FromY + ","
        + "}";
    }
}
}
