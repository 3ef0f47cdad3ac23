/*
 * Decodes one reward row from a ByteBuf: an Id, an Award_s list, then two strings, in that stream
 * order. Resolve and TranslateText only forward to the Prize entries; the Title and Msg strings
 * are left untouched.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class HundredLayerDayStrPrizeConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -51462316;
    /// <summary>
    /// Reads Id, then the Prize list (a size prefix capped at the buffer's Size, then each
    /// Award_s), then Title and Msg. Any change to the data layout must change this order to match.
    /// </summary>
    public HundredLayerDayStrPrizeConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Prize = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); Prize.Add(_e1);}}
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static HundredLayerDayStrPrizeConfig DeserializeHundredLayerDayStrPrizeConfig(ByteBuf _buf)
    {
        return new cfg.Active.HundredLayerDayStrPrizeConfig(_buf);
    }

    public int Id { get; private set; }
    public System.Collections.Generic.List<Award_s> Prize { get; private set; }
    public string Title { get; private set; }
    public string Msg { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Passes the shared table map to each Prize entry, skipping nulls; an empty Prize list makes
    /// this a no-op.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // Collections are rendered through CollectionToString, and a trailing comma precedes the
        // closing brace.
        return "{ "
        + "Id:" + Id + ","
        + "Prize:" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
