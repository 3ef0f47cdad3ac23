/*
 * One row of a trust pet-submission entry, read from a ByteBuf: three ints, a nested PetCommit_s,
 * a Capture flag, five award lists and two strings. TbTrustRandPetConfig keys these rows by Id.
 * Resolve and TranslateText forward to CommitPet and to every award entry, skipping nulls, and
 * ToString prints each field.
 */
namespace cfg.Trust
{

using cfg;
using System;
using System.Collections.Generic;
using Bright.Serialization;
    
public sealed class TrustRandPetConfig : Bright.Config.BeanBase 
{
    public TrustRandPetConfig(ByteBuf _buf) 
    {
        // These reads follow the byte layout in order; changing any one shifts every later field.
        Id = _buf.ReadInt();
        Taskid = _buf.ReadInt();
        InitStart = _buf.ReadInt();
        // CommitPet is a single nested bean read in place with no size prefix, unlike the award
        // lists.
        CommitPet = cfg.PetCommit_s.DeserializePetCommit_s(_buf);
        // After Capture come five lists, each a size prefix capped at _buf.Size followed by that
        // many Award_s. A prefix of 0 gives an empty list, not null.
        Capture = _buf.ReadBool();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award1 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award1.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award2 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award2.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award3 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award3.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award4 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award4.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award5 = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); Award5.Add(_e0);}}
        // The two strings come last, after all the award lists are consumed.
        CommitName = _buf.ReadString();
        TipMsg = _buf.ReadString();
    }

    public static TrustRandPetConfig DeserializeTrustRandPetConfig(ByteBuf _buf)
    {
        return new cfg.Trust.TrustRandPetConfig(_buf);
    }

    /// <summary>
    /// Id is the dictionary key in TbTrustRandPetConfig, so a repeated Id makes that table's
    /// constructor throw.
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
    /// 提交精灵
    /// </summary>
    public cfg.PetCommit_s CommitPet { get; private set; }
    /// <summary>
    /// 是否捕捉
    /// </summary>
    public bool Capture { get; private set; }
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

    public const int __ID__ = 2064342714;
    /// <summary>
    /// GetTypeId returns the fixed __ID__ for this bean type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    public void Resolve(Dictionary<string, object> _tables)
    {
        // CommitPet is resolved before the award lists. The constructor always creates the lists,
        // so only their elements are null-checked.
        CommitPet?.Resolve(_tables);
        foreach(var _e in Award1) { _e?.Resolve(_tables); }
        foreach(var _e in Award2) { _e?.Resolve(_tables); }
        foreach(var _e in Award3) { _e?.Resolve(_tables); }
        foreach(var _e in Award4) { _e?.Resolve(_tables); }
        foreach(var _e in Award5) { _e?.Resolve(_tables); }
    }

    public void TranslateText(Func<string, string, string> translator)
    {
        // Translation follows the same order as Resolve; CommitName and TipMsg are not passed to
        // the translator here.
        CommitPet?.TranslateText(translator);
        foreach(var _e in Award1) { _e?.TranslateText(translator); }
        foreach(var _e in Award2) { _e?.TranslateText(translator); }
        foreach(var _e in Award3) { _e?.TranslateText(translator); }
        foreach(var _e in Award4) { _e?.TranslateText(translator); }
        foreach(var _e in Award5) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // CommitPet is concatenated through its own ToString, and a null CommitPet appears as an
        // empty string.
        return "{ "
        + "Id:" + Id + ","
        + "Taskid:" + Taskid + ","
        + "InitStart:" + InitStart + ","
        + "CommitPet:" + CommitPet + ","
        + "Capture:" + Capture + ","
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
