/*
 * A row holding one int Id, read from the ByteBuf by the constructor. TbTradeItemWhiteListConfig
 * builds each row through the static deserializer, and GetTypeId returns the fixed __ID__ constant
 * for this row type.
 */
namespace cfg.Trade
{
/// <summary>
/// Row of the TradeItemWhiteListConfig table.
/// </summary>
public sealed class TradeItemWhiteListConfig :  Bright.Config.BeanBase 
{
    public TradeItemWhiteListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static TradeItemWhiteListConfig DeserializeTradeItemWhiteListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradeItemWhiteListConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -433855790;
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
