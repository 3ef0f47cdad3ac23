/*
 * Reads a row containing only an int Id from the buffer and exposes it read-only, along with a
 * fixed type id.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the ShovelForTreasureTreasureConfig table.
/// </summary>
public sealed class ShovelForTreasureTreasureConfig :  Bright.Config.BeanBase 
{
    public ShovelForTreasureTreasureConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The single int read is the whole row, so the buffer ends up at the next row.
        Id = _buf.ReadInt();
    }

    public static ShovelForTreasureTreasureConfig DeserializeShovelForTreasureTreasureConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.ShovelForTreasureTreasureConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1495318782;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Does nothing, since an int-only row has no reference into _tables to resolve.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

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
