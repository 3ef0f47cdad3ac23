/*
 * Stores one int Id read from the ByteBuf when the row is built. Its table obtains rows through
 * DeserializeTradeStreetNoStallsConfig, GetTypeId reports the __ID__ constant, and ToString prints
 * only the Id.
 */
namespace cfg.Trade
{
/// <summary>
/// Row of the TradeStreetNoStallsConfig table.
/// </summary>
public sealed class TradeStreetNoStallsConfig :  Bright.Config.BeanBase 
{
    public TradeStreetNoStallsConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static TradeStreetNoStallsConfig DeserializeTradeStreetNoStallsConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradeStreetNoStallsConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -400371365;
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
