/*
 * Reads an int Id, one embedded Award_s as Goods, then an int Store. Award_s.DeserializeAward_s
 * consumes the bytes between the two ints. Resolve and TranslateText forward only to Goods, and
 * the ?. skips a null Goods.
 */
namespace cfg.Active {
public sealed class FiveCharHopePoolConfig :  Bright.Config.BeanBase
{
    public FiveCharHopePoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Goods = Award_s.DeserializeAward_s(_buf);
        Store = _buf.ReadInt();
    }

    public static FiveCharHopePoolConfig DeserializeFiveCharHopePoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FiveCharHopePoolConfig(_buf);
    }

    ///  id 
    public int Id { get; private set; }
    ///  奖励id 
    public Award_s Goods { get; private set; }
    public int Store { get; private set; }
    public const int __ID__ = 440177674;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        Goods?.Resolve(_tables);
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        Goods?.TranslateText(translator);
    }

    public override string ToString()
    {
        // Goods is formatted through its own ToString during string concatenation.
        return "{ "
        + "Id:" + Id + ","
        + "Goods:" + Goods + ","
        + "Store:" + Store + ","
        + "}";
    }
}
}
