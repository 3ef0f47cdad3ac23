/*
 * A row holding one int Id read from the ByteBuf. TbTradeTypeConfig builds each row through the
 * static deserializer, and GetTypeId returns the __ID__ constant.
 */
namespace cfg.Trade
{
/// <summary>
/// Row of the TradeTypeConfig table.
/// </summary>
public sealed class TradeTypeConfig :  Bright.Config.BeanBase 
{
    public TradeTypeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static TradeTypeConfig DeserializeTradeTypeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradeTypeConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1748348863;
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
