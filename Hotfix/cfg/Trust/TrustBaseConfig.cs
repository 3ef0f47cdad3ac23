/*
 * One row of base trust settings read field by field from a ByteBuf, including two lists of
 * Award_s. Resolve and TranslateText pass through to each award, and ToString formats all fields.
 */
namespace cfg.Trust
{

using cfg;
using System;
using System.Collections.Generic;
using Bright.Serialization;
    
public sealed class TrustBaseConfig : Bright.Config.BeanBase 
{
    public TrustBaseConfig(ByteBuf _buf) 
    {
        // Reads must follow the byte layout exactly, since each call advances the buffer. Each
        // list is a size prefix followed by that many Award_s, with the count capped at _buf.Size:
        // a prefix of 1000 with Size 40 reads only 40 entries.
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        Taskcount = _buf.ReadInt();
        ResetCount = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);ResetMJ = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); ResetMJ.Add(_e0);}}
        // ConverMB sits between the two award lists in the layout.
        ConverMB = _buf.ReadBool();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);FastCost = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); FastCost.Add(_e0);}}
        Notice = _buf.ReadString();
    }

    public static TrustBaseConfig DeserializeTrustBaseConfig(ByteBuf _buf)
    {
        return new cfg.Trust.TrustBaseConfig(_buf);
    }

    /// <summary>
    /// 未开放等级
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    /// 未开放等级提示
    /// </summary>
    public string OpenLevelTip { get; private set; }
    /// <summary>
    /// 托管总对话数
    /// </summary>
    public int Taskcount { get; private set; }
    /// <summary>
    /// 重置总次数
    /// </summary>
    public int ResetCount { get; private set; }
    /// <summary>
    /// 重置次数增加消耗麻将
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> ResetMJ { get; private set; }
    /// <summary>
    /// 不够麻将可兑换金币
    /// </summary>
    public bool ConverMB { get; private set; }
    /// <summary>
    /// 快速托管消耗
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> FastCost { get; private set; }
    /// <summary>
    /// 提示消息
    /// </summary>
    public string Notice { get; private set; }

    public const int __ID__ = -748104171;
    /// <summary>
    /// GetTypeId returns the fixed __ID__ constant that identifies this bean type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    public void Resolve(Dictionary<string, object> _tables)
    {
        // The constructor always creates both lists, so they are never null here; ?. only skips
        // null entries.
        foreach(var _e in ResetMJ) { _e?.Resolve(_tables); }
        foreach(var _e in FastCost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(Func<string, string, string> translator)
    {
        foreach(var _e in ResetMJ) { _e?.TranslateText(translator); }
        foreach(var _e in FastCost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // Every field, including the last, is followed by a comma before the closing brace.
        return "{ "
        + "OpenLevel:" + OpenLevel + ","
        + "OpenLevelTip:" + OpenLevelTip + ","
        + "Taskcount:" + Taskcount + ","
        + "ResetCount:" + ResetCount + ","
        + "ResetMJ:" + Bright.Common.StringUtil.CollectionToString(ResetMJ) + ","
        + "ConverMB:" + ConverMB + ","
        + "FastCost:" + Bright.Common.StringUtil.CollectionToString(FastCost) + ","
        + "Notice:" + Notice + ","
        + "}";
    }
}

}
