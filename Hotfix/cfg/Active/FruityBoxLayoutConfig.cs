/*
 * Reads one layout entry from a ByteBuf: an int Id, a string Key, and then three ints Odds,
 * WgtNormal and WgtLucky, in that order. Nothing is resolved or translated afterwards.
 */
namespace cfg.Active {
public sealed class FruityBoxLayoutConfig :  Bright.Config.BeanBase
{
    public FruityBoxLayoutConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Key = _buf.ReadString();
        Odds = _buf.ReadInt();
        // WgtNormal and WgtLucky are adjacent ints of the same width. Swapping their reads would
        // exchange the two values without raising any error.
        WgtNormal = _buf.ReadInt();
        WgtLucky = _buf.ReadInt();
    }

    public static FruityBoxLayoutConfig DeserializeFruityBoxLayoutConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FruityBoxLayoutConfig(_buf);
    }

    public int Id { get; private set; }
    public string Key { get; private set; }
    public int Odds { get; private set; }
    public int WgtNormal { get; private set; }
    public int WgtLucky { get; private set; }
    public const int __ID__ = -1621556758;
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
        + "Id:" + Id + ","
        + "Key:" + Key + ","
        + "Odds:" + Odds + ","
        + "WgtNormal:" + WgtNormal + ","
        + "WgtLucky:" + WgtLucky + ","
        + "}";
    }
}
}
