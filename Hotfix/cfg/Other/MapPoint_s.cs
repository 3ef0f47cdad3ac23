/*
 * Holds one map point read from the buffer as three ints, Id then X then Y, and prints itself as a
 * brace-wrapped field list.
 */
namespace cfg.Other
{
/// <summary>
/// A map point: map id and cell.
/// </summary>
public sealed class MapPoint_s :  Bright.Config.BeanBase 
{
    /// <summary>
    /// The reads must stay in this order to match the buffer layout; swapping two would put each
    /// value in the wrong property.
    /// </summary>
    public MapPoint_s(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
    }

    public static MapPoint_s DeserializeMapPoint_s(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.MapPoint_s(_buf);
    }

    public int Id { get; private set; }
    public int X { get; private set; }
    public int Y { get; private set; }

    public const int __ID__ = -1303758328;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Example: Id 3, X 10, Y 4 gives "{ Id:3,X:10,Y:4,}", with a comma after the last field as
        // well.
        return "{ "
        + "Id:" + Id + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "}";
    }
}
}
