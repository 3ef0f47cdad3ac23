/*
 * Reads two ints from a ByteBuf, Count and then Weight. Resolve and TranslateText are empty.
 */
namespace cfg.Active {
public sealed class FruityBoxLuckyConfig :  Bright.Config.BeanBase
{
    public FruityBoxLuckyConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Both fields are ints, so reading them in the reverse order would swap them silently.
        Count = _buf.ReadInt();
        Weight = _buf.ReadInt();
    }

    public static FruityBoxLuckyConfig DeserializeFruityBoxLuckyConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FruityBoxLuckyConfig(_buf);
    }

    public int Count { get; private set; }
    public int Weight { get; private set; }
    public const int __ID__ = -313734740;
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
        + "Count:" + Count + ","
        + "Weight:" + Weight + ","
        + "}";
    }
}
}
