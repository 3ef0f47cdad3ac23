/*
 * Holds one row of the RaidFloorConfig table, a single int Id read from the ByteBuf;
 * TbRaidFloorConfig calls the static factory once per row.
 */
namespace cfg.Map
{
/// <summary>
/// Row of the RaidFloorConfig table.
/// </summary>
public sealed class RaidFloorConfig :  Bright.Config.BeanBase 
{
    public RaidFloorConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static RaidFloorConfig DeserializeRaidFloorConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Map.RaidFloorConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1760062125;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Id 12 gives { Id:12,}, keeping the trailing comma.
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
