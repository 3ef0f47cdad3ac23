/*
 * One TradeStreetBaseConfig row: just an int Id, read from the ByteBuf in the constructor. The
 * table creates rows through the static deserializer, and GetTypeId returns the class's __ID__
 * constant.
 */
namespace cfg.Trade
{
/// <summary>
/// Row of the TradeStreetBaseConfig table.
/// </summary>
public sealed class TradeStreetBaseConfig :  Bright.Config.BeanBase 
{
    public TradeStreetBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static TradeStreetBaseConfig DeserializeTradeStreetBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradeStreetBaseConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -76559560;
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
