/*
 * Reads a shop entry from a ByteBuf: Id, a string Tlimit, Limit, Score, a list of Award_s rewards
 * called Goods, and two strings, in that order. Goods is read as a size prefix capped by
 * _buf.Size, with each element built by Award_s.DeserializeAward_s. Resolve and TranslateText walk
 * only Goods and hand each non-null element the tables or translator.
 */
namespace cfg.Active {
public sealed class FruityBoxShopConfig :  Bright.Config.BeanBase
{
    public FruityBoxShopConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Tlimit = _buf.ReadString();
        Limit = _buf.ReadInt();
        Score = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Goods = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Goods.Add(_e0);}}
        // Title and Msg come after the Award_s list, so they are read correctly only if each
        // Award_s consumed exactly its own bytes.
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static FruityBoxShopConfig DeserializeFruityBoxShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FruityBoxShopConfig(_buf);
    }

    public int Id { get; private set; }
    ///  限购类型 
    public string Tlimit { get; private set; }
    ///  限购数量 
    public int Limit { get; private set; }
    /// <summary>
    /// Score is kept as whatever int the data holds, with no bounds check here.
    /// </summary>
    public int Score { get; private set; }
    ///  奖励 
    public System.Collections.Generic.List<Award_s> Goods { get; private set; }
    ///  邮件标题 
    public string Title { get; private set; }
    ///  邮件正文 
    public string Msg { get; private set; }
    public const int __ID__ = 652081206;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // An empty Goods list makes this loop a no-op, and null elements are skipped.
        foreach(var _e in Goods) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Goods) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Tlimit:" + Tlimit + ","
        + "Limit:" + Limit + ","
        + "Score:" + Score + ","
        + "Goods:" + Bright.Common.StringUtil.CollectionToString(Goods) + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
