/*
 * Reads an Id, one embedded Award_s as Goods, and Store, in that order. This is the same layout
 * and resolve path as FiveCharHopePoolConfig, but with its own type id. Resolve and TranslateText
 * forward only to Goods and skip it when it is null.
 */
namespace cfg.Active {
public sealed class FiveCharTinyPoolConfig :  Bright.Config.BeanBase
{
    public FiveCharTinyPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Goods = Award_s.DeserializeAward_s(_buf);
        Store = _buf.ReadInt();
    }

    public static FiveCharTinyPoolConfig DeserializeFiveCharTinyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FiveCharTinyPoolConfig(_buf);
    }

    ///  id 
    public int Id { get; private set; }
    ///  奖励id 
    public Award_s Goods { get; private set; }
    /// <summary>
    /// Store is read after Goods, so its position depends on how many bytes DeserializeAward_s
    /// consumed.
    /// </summary>
    public int Store { get; private set; }
    public const int __ID__ = -1408594738;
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
        return "{ "
        + "Id:" + Id + ","
        + "Goods:" + Goods + ","
        + "Store:" + Store + ","
        + "}";
    }
}
}
