/*
 * Holds one ShipMapConfig row, just an int Id read from a ByteBuf, created through the static
 * factory.
 */
namespace cfg.Npc
{
/// <summary>
/// Row of the ShipMapConfig table.
/// </summary>
public sealed class ShipMapConfig :  Bright.Config.BeanBase 
{
    public ShipMapConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static ShipMapConfig DeserializeShipMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Npc.ShipMapConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 2074846757;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Nothing is translated here.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Id 6 gives { Id:6,}, ending with a comma before the brace.
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
