/*
 * One row of a trust item-submission entry, read from a ByteBuf: three ints, a list of items to
 * submit, five award lists, then two strings. TbTrustRandItemConfig keys these rows by Id. Resolve
 * and TranslateText walk the item list and each award list in the same order, skipping null
 * entries, and ToString prints every field.
 */
namespace cfg.Trust
{

using cfg;
using System;
using System.Collections.Generic;
using Bright.Serialization;
    
public sealed class TrustRandItemConfig : Bright.Config.BeanBase 
{
    public TrustRandItemConfig(ByteBuf _buf) 
    {
        // Field order here is the byte layout; reordering, adding or removing a read shifts every
        // later field.
        Id = _buf.ReadInt();
        Taskid = _buf.ReadInt();
        // Each following list is a size prefix followed by that many Award_s, with the count
        // capped at _buf.Size. For example, a prefix of 3 with enough bytes yields exactly 3
        // entries, in file order.
        InitStart = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);CommitItem = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); CommitItem.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award1 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award1.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award2 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award2.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award3 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award3.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award4 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award4.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award5 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award5.Add(_e0);}}
        // CommitName and TipMsg are read only after all six lists have been consumed.
        CommitName = _buf.ReadString();
        TipMsg = _buf.ReadString();
    }

    public static TrustRandItemConfig DeserializeTrustRandItemConfig(ByteBuf _buf)
    {
        return new cfg.Trust.TrustRandItemConfig(_buf);
    }

    /// <summary>
    /// Id is the key TbTrustRandItemConfig uses in its dictionary, so it must be unique within the
    /// table.
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 任务
    /// </summary>
    public int Taskid { get; private set; }
    /// <summary>
    /// 开始标记
    /// </summary>
    public int InitStart { get; private set; }
    /// <summary>
    /// 物品
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> CommitItem { get; private set; }
    /// <summary>
    /// 奖励0
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Award1 { get; private set; }
    /// <summary>
    /// 奖励1
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Award2 { get; private set; }
    /// <summary>
    /// 奖励2
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Award3 { get; private set; }
    /// <summary>
    /// 奖励3
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Award4 { get; private set; }
    /// <summary>
    /// 奖励4
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Award5 { get; private set; }
    /// <summary>
    /// 提交名称
    /// </summary>
    public string CommitName { get; private set; }
    /// <summary>
    /// 提交信息
    /// </summary>
    public string TipMsg { get; private set; }

    public const int __ID__ = 888237532;
    /// <summary>
    /// GetTypeId returns the fixed __ID__ constant for this bean type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    public void Resolve(Dictionary<string, object> _tables)
    {
        // The constructor always assigns every list, so none is null here, and ?. only skips null
        // elements. CommitItem is resolved first, then Award1 to Award5.
        foreach(var _e in CommitItem) { _e?.Resolve(_tables); }
        foreach(var _e in Award1) { _e?.Resolve(_tables); }
        foreach(var _e in Award2) { _e?.Resolve(_tables); }
        foreach(var _e in Award3) { _e?.Resolve(_tables); }
        foreach(var _e in Award4) { _e?.Resolve(_tables); }
        foreach(var _e in Award5) { _e?.Resolve(_tables); }
    }

    public void TranslateText(Func<string, string, string> translator)
    {
        // TranslateText covers the same lists as Resolve; the int fields and the two strings are
        // not passed to the translator.
        foreach(var _e in CommitItem) { _e?.TranslateText(translator); }
        foreach(var _e in Award1) { _e?.TranslateText(translator); }
        foreach(var _e in Award2) { _e?.TranslateText(translator); }
        foreach(var _e in Award3) { _e?.TranslateText(translator); }
        foreach(var _e in Award4) { _e?.TranslateText(translator); }
        foreach(var _e in Award5) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // Lists are formatted through StringUtil.CollectionToString, and each field ends with a
        // comma, including TipMsg.
        return "{ "
        + "Id:" + Id + ","
        + "Taskid:" + Taskid + ","
        + "InitStart:" + InitStart + ","
        + "CommitItem:" + Bright.Common.StringUtil.CollectionToString(CommitItem) + ","
        + "Award1:" + Bright.Common.StringUtil.CollectionToString(Award1) + ","
        + "Award2:" + Bright.Common.StringUtil.CollectionToString(Award2) + ","
        + "Award3:" + Bright.Common.StringUtil.CollectionToString(Award3) + ","
        + "Award4:" + Bright.Common.StringUtil.CollectionToString(Award4) + ","
        + "Award5:" + Bright.Common.StringUtil.CollectionToString(Award5) + ","
        + "CommitName:" + CommitName + ","
        + "TipMsg:" + TipMsg + ","
        + "}";
    }
}

}
