/*
 * Reads a flat base record of interleaved ints and strings: OpenLevel, OpenLevelTip, Description,
 * the three ints CoinCost, CoinCostId and CoinItem, and then Lucky. There are no collections or
 * nested beans, so Resolve and TranslateText have empty bodies and the record is final once the
 * constructor returns.
 */
namespace cfg.Active {
public sealed class FruityBoxBaseConfig :  Bright.Config.BeanBase
{
    public FruityBoxBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Int and string reads alternate here, so each read must keep both its type and its place.
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        Description = _buf.ReadString();
        CoinCost = _buf.ReadInt();
        CoinCostId = _buf.ReadInt();
        CoinItem = _buf.ReadInt();
        Lucky = _buf.ReadString();
    }

    public static FruityBoxBaseConfig DeserializeFruityBoxBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FruityBoxBaseConfig(_buf);
    }

    public int OpenLevel { get; private set; }
    public string OpenLevelTip { get; private set; }
    public string Description { get; private set; }
    public int CoinCost { get; private set; }
    public int CoinCostId { get; private set; }
    public int CoinItem { get; private set; }
    /// <summary>
    /// Lucky is held as a raw string, and nothing in this class parses it.
    /// </summary>
    public string Lucky { get; private set; }
    public const int __ID__ = 968790993;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "OpenLevel:" + OpenLevel + ","
        + "OpenLevelTip:" + OpenLevelTip + ","
        + "Description:" + Description + ","
        + "CoinCost:" + CoinCost + ","
        + "CoinCostId:" + CoinCostId + ","
        + "CoinItem:" + CoinItem + ","
        + "Lucky:" + Lucky + ","
        + "}";
    }
}
}
