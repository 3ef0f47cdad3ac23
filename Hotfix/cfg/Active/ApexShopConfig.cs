/*
 * Decodes one shop entry from a ByteBuf: Id, Tlimit as a string, Limit and Price as ints, a Goods
 * list of Award_s, then Title and Msg. Resolve and TranslateText forward to each Goods element.
 * Reads follow a fixed order, so inserting or reordering one shifts every later value.
 */
namespace cfg.Active
{
public sealed class ApexShopConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -2008619902;
    public override int GetTypeId() => __ID__;

    public ApexShopConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // Tlimit is read as a string, unlike the int Limit after it; the two are stored separately
        // and nothing here parses one from the other.
        Tlimit = _buf.ReadString();
        Limit = _buf.ReadInt();
        Price = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Goods = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e; _e = Award_s.DeserializeAward_s(_buf);Goods.Add(_e);}}
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static ApexShopConfig DeserializeApexShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new ApexShopConfig(_buf);
    }

    public int Id { get; private set; }
    public string Tlimit { get; private set; }
    public int Limit { get; private set; }
    public int Price { get; private set; }
    public System.Collections.Generic.List<Award_s> Goods { get; private set; }
    public string Title { get; private set; }
    public string Msg { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Passes _tables to every non-null Goods entry; an empty list does nothing.
        foreach(var _e in Goods) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Title and Msg are not translated here, only the nested Goods beans.
        foreach(var _e in Goods) { _e?.TranslateText(translator); }
    }


    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Tlimit:" + Tlimit + ","
        + "Limit:" + Limit + ","
        + "Price:" + Price + ","
        + "Goods:" + Bright.Common.StringUtil.CollectionToString(Goods) + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
