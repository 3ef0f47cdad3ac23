/*
 * Decodes one ranking reward row: Rank, an Award_s Prize list, Title, Msg. Resolve and
 * TranslateText reach only the Prize entries.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class LegacyOfTheLostRankConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 391306011;
    /// <summary>
    /// Rank is read first and serves as the row key. The Prize count is then capped at the buffer's
    /// Size before the entries are decoded.
    /// </summary>
    public LegacyOfTheLostRankConfig(ByteBuf _buf) 
    {
        Rank = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Prize = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); Prize.Add(_e1);}}
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static LegacyOfTheLostRankConfig DeserializeLegacyOfTheLostRankConfig(ByteBuf _buf)
    {
        return new cfg.Active.LegacyOfTheLostRankConfig(_buf);
    }

    /// <summary>
    /// 排名
    /// </summary>
    public int Rank { get; private set; }
    public System.Collections.Generic.List<Award_s> Prize { get; private set; }
    public string Title { get; private set; }
    public string Msg { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Passes the table map to every non-null Prize entry; an empty list is a no-op.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Title and Msg are not sent to the translator by this method.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Prints Rank first, matching read order, and ends with a trailing comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Rank:" + Rank + ","
        + "Prize:" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
