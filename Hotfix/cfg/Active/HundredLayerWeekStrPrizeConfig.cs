/*
 * Same row layout as the daily counterpart: Id, an Award_s list, Title, Msg. The constructor reads
 * them in that order, and later Resolve and TranslateText passes reach only the nested awards.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class HundredLayerWeekStrPrizeConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1162539298;
    /// <summary>
    /// Field order here must match the written data exactly. The Prize count is limited by Math.Min
    /// against the buffer's Size before the list is sized and filled.
    /// </summary>
    public HundredLayerWeekStrPrizeConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Prize = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); Prize.Add(_e1);}}
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static HundredLayerWeekStrPrizeConfig DeserializeHundredLayerWeekStrPrizeConfig(ByteBuf _buf)
    {
        return new cfg.Active.HundredLayerWeekStrPrizeConfig(_buf);
    }

    public int Id { get; private set; }
    public System.Collections.Generic.List<Award_s> Prize { get; private set; }
    public string Title { get; private set; }
    public string Msg { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Runs after table loading. Each non-null Prize entry resolves its own references against the
    /// same dictionary.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Only the Award_s entries receive the translator; Title and Msg are not passed to it here.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Prize:" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
