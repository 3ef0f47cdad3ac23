/*
 * Decodes a settings row: three ints, three Award_s cost lists (OneCost, TenCost, NineCost, in
 * that order), RankMin, and three strings. Resolve and TranslateText forward to the awards in all
 * three lists. The strings and ints are set once in the constructor and never changed after that.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class LegacyOfTheLostBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1665382912;
    /// <summary>
    /// The stream order is Version, RunDay, FreDay, the three cost lists, RankMin, then the
    /// strings. Each list reads a count capped by Math.Min at the buffer's Size, then that many
    /// Award_s, so a wrong count in one list misaligns everything after it.
    /// </summary>
    public LegacyOfTheLostBaseConfig(ByteBuf _buf) 
    {
        Version = _buf.ReadInt();
        RunDay = _buf.ReadInt();
        FreDay = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);OneCost = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); OneCost.Add(_e1);}}
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);TenCost = new System.Collections.Generic.List<Award_s>(n5);for(var i5 = 0 ; i5 < n5 ; i5++) { Award_s _e5;  _e5 = Award_s.DeserializeAward_s(_buf); TenCost.Add(_e5);}}
        {int n11 = System.Math.Min(_buf.ReadSize(), _buf.Size);NineCost = new System.Collections.Generic.List<Award_s>(n11);for(var i11 = 0 ; i11 < n11 ; i11++) { Award_s _e11;  _e11 = Award_s.DeserializeAward_s(_buf); NineCost.Add(_e11);}}
        // RankMin is read only after NineCost, the last list, has been consumed.
        RankMin = _buf.ReadInt();
        // The three strings come last in the order DrawTitle, DrawMsg, DetialMsg, and must stay in
        // that order.
        DrawTitle = _buf.ReadString();
        DrawMsg = _buf.ReadString();
        DetialMsg = _buf.ReadString();
    }

    public static LegacyOfTheLostBaseConfig DeserializeLegacyOfTheLostBaseConfig(ByteBuf _buf)
    {
        return new cfg.Active.LegacyOfTheLostBaseConfig(_buf);
    }

    /// <summary>
    /// 版本号
    /// </summary>
    public int Version { get; private set; }
    /// <summary>
    /// 运营时长
    /// </summary>
    public int RunDay { get; private set; }
    /// <summary>
    /// 周期时长
    /// </summary>
    public int FreDay { get; private set; }
    public System.Collections.Generic.List<Award_s> OneCost { get; private set; }
    public System.Collections.Generic.List<Award_s> TenCost { get; private set; }
    public System.Collections.Generic.List<Award_s> NineCost { get; private set; }
    public int RankMin { get; private set; }
    /// <summary>
    /// 获取界面标题
    /// </summary>
    public string DrawTitle { get; private set; }
    /// <summary>
    /// 获取界面描述
    /// </summary>
    public string DrawMsg { get; private set; }
    /// <summary>
    /// 活动详情描述
    /// </summary>
    public string DetialMsg { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Resolves the lists in the order OneCost, TenCost, NineCost, skipping null entries. The lists
    /// are never null because the constructor always builds them.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in OneCost) { _e?.Resolve(_tables); }
        foreach(var _e in TenCost) { _e?.Resolve(_tables); }
        foreach(var _e in NineCost) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Only award entries get the translator; DrawTitle, DrawMsg and DetialMsg are not passed to it
    /// here.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in OneCost) { _e?.TranslateText(translator); }
        foreach(var _e in TenCost) { _e?.TranslateText(translator); }
        foreach(var _e in NineCost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // Emits all ten fields in declaration order, with collections rendered through
        // CollectionToString and a trailing comma before the brace.
        return "{ "
        + "Version:" + Version + ","
        + "RunDay:" + RunDay + ","
        + "FreDay:" + FreDay + ","
        + "OneCost:" + Bright.Common.StringUtil.CollectionToString(OneCost) + ","
        + "TenCost:" + Bright.Common.StringUtil.CollectionToString(TenCost) + ","
        + "NineCost:" + Bright.Common.StringUtil.CollectionToString(NineCost) + ","
        + "RankMin:" + RankMin + ","
        + "DrawTitle:" + DrawTitle + ","
        + "DrawMsg:" + DrawMsg + ","
        + "DetialMsg:" + DetialMsg + ","
        + "}";
    }
}
}
