/*
 * Decodes a row of Id, NeedScore and a GoAward list of Award_s. Resolve and TranslateText forward
 * only to the GoAward entries.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class New7DayScoreAwardConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1719482678;
    /// <summary>
    /// Reads Id, then NeedScore, then the GoAward count, capped by Math.Min at the buffer's Size,
    /// and that many Award_s.
    /// </summary>
    public New7DayScoreAwardConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        NeedScore = _buf.ReadInt();
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);GoAward = new System.Collections.Generic.List<Award_s>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { Award_s _e2;  _e2 = Award_s.DeserializeAward_s(_buf); GoAward.Add(_e2);}}
    }

    public static New7DayScoreAwardConfig DeserializeNew7DayScoreAwardConfig(ByteBuf _buf)
    {
        return new cfg.Active.New7DayScoreAwardConfig(_buf);
    }

    public int Id { get; private set; }
    public int NeedScore { get; private set; }
    public System.Collections.Generic.List<Award_s> GoAward { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Passes the table map to every non-null GoAward entry; the list is never null after
    /// construction.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in GoAward) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Only the award entries receive the translator.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in GoAward) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// GoAward prints through CollectionToString, and the output ends with ",}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "NeedScore:" + NeedScore + ","
        + "GoAward:" + Bright.Common.StringUtil.CollectionToString(GoAward) + ","
        + "}";
    }
}
}
