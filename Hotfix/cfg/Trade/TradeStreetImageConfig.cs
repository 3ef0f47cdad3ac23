/*
 * A single-field row whose constructor reads the Id as one int from the ByteBuf.
 * TbTradeStreetImageConfig calls the static deserializer for each row, and GetTypeId hands back
 * the __ID__ constant.
 */
namespace cfg.Trade
{
/// <summary>
/// Row of the TradeStreetImageConfig table.
/// </summary>
public sealed class TradeStreetImageConfig :  Bright.Config.BeanBase 
{
    public TradeStreetImageConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static TradeStreetImageConfig DeserializeTradeStreetImageConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradeStreetImageConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -508861340;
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
