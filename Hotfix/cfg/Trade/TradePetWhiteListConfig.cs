/*
 * Holds a single Id that the constructor reads as one int from the ByteBuf.
 * DeserializeTradePetWhiteListConfig is the factory its table calls once per row, and GetTypeId
 * reports the __ID__ constant.
 */
namespace cfg.Trade
{
/// <summary>
/// Row of the TradePetWhiteListConfig table.
/// </summary>
public sealed class TradePetWhiteListConfig :  Bright.Config.BeanBase 
{
    public TradePetWhiteListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static TradePetWhiteListConfig DeserializeTradePetWhiteListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Trade.TradePetWhiteListConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1244388824;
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
