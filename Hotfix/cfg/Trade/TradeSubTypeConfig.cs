/*
 * A row of two ints read in order, Id then MainType, so the byte layout must keep that order.
 * TbTradeSubTypeConfig builds these rows through DeserializeTradeSubTypeConfig and indexes them by
 * Id, and GetTypeId returns the __ID__ constant.
 */
namespace cfg.Trade
{
/// <summary>
/// Row of the TradeSubTypeConfig table.
/// </summary>
public sealed class TradeSubTypeConfig :  Bright.Config.BeanBase 
{
    public TradeSubTypeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        MainType = _buf.ReadInt();
    }

    public static TradeSubTypeConfig DeserializeTradeSubTypeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradeSubTypeConfig(_buf);
    }

    public int Id { get; private set; }
    public int MainType { get; private set; }

    public const int __ID__ = 1436834590;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "MainType:" + MainType + ","
        + "}";
    }
}
}
