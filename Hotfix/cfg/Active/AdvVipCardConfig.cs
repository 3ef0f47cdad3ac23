/*
 * Holds one settings record read from a Bright ByteBuf: integer rates and limits, on/off flags,
 * two strings, a list of integers and a list of Award_s entries. The constructor reads every field
 * straight from the buffer, and DeserializeAdvVipCardConfig only wraps that constructor. After
 * loading, Resolve and TranslateText pass the tables dictionary or the translator down to the
 * DayGet entries only. ToString prints every field.
 */
using System;
using System.Collections.Generic;


namespace cfg.Active
{
public sealed class AdvVipCardConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Fields are read in the exact order of the serialized layout, so moving, adding or removing a
    /// read shifts every later field and misreads the rest of the buffer.
    /// </summary>
    public AdvVipCardConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Speed = _buf.ReadInt();
        RatePetExp = _buf.ReadInt();
        RateRoleExp = _buf.ReadInt();
        BattleSpeedup = _buf.ReadBool();
        RemoteBank = _buf.ReadBool();
        FastRepair = _buf.ReadBool();
        RemoteSellMoshi = _buf.ReadBool();
        FastJudge = _buf.ReadBool();
        FastSellMoshi = _buf.ReadBool();
        AddDropMoshiLimit = _buf.ReadInt();
        Message = _buf.ReadString();
        OpenCost = _buf.ReadInt();
        // Two length-prefixed lists follow, TreatPrice and then DayGet. Each count from ReadSize
        // is capped by _buf.Size before allocating and looping, so a count of 1000 with a Size of
        // 40 reads at most 40 elements.
        Notice = _buf.ReadString();
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);TreatPrice = new System.Collections.Generic.List<int>(__n0);for(var __i0 = 0 ; __i0 < __n0 ; __i0++) { int __v0;  __v0 = _buf.ReadInt();  TreatPrice.Add(__v0); }}
        {int __n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);DayGet = new System.Collections.Generic.List<Award_s>(__n1);for(var __i1 = 0 ; __i1 < __n1 ; __i1++) { cfg.Award_s __v1;  __v1 = Award_s.DeserializeAward_s(_buf);  DayGet.Add(__v1); }}
    }

    /// <summary>
    /// Reading starts at the buffer's current position and leaves the buffer just past this record.
    /// </summary>
    public static AdvVipCardConfig DeserializeAdvVipCardConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.AdvVipCardConfig(_buf);
    }

    public int Speed { get; private set; }
    /// <summary>
    /// 宠物经验加成
    /// </summary>
    public int RatePetExp { get; private set; }
    /// <summary>
    /// 角色经验加成
    /// </summary>
    public int RateRoleExp { get; private set; }
    /// <summary>
    /// 战斗加速
    /// </summary>
    public bool BattleSpeedup { get; private set; }
    /// <summary>
    /// 远程金行
    /// </summary>
    public bool RemoteBank { get; private set; }
    /// <summary>
    /// 快速修理
    /// </summary>
    public bool FastRepair { get; private set; }
    /// <summary>
    /// 远程卖墨石
    /// </summary>
    public bool RemoteSellMoshi { get; private set; }
    /// <summary>
    /// 快速鉴定
    /// </summary>
    public bool FastJudge { get; private set; }
    /// <summary>
    /// 快速卖墨石
    /// </summary>
    public bool FastSellMoshi { get; private set; }
    /// <summary>
    /// 掉落最大上限(墨石单位%)
    /// </summary>
    public int AddDropMoshiLimit { get; private set; }
    public string Message { get; private set; }
    public int OpenCost { get; private set; }
    public string Notice { get; private set; }
    public System.Collections.Generic.List<int> TreatPrice { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> DayGet { get; private set; }
   
    public const int __ID__ = -712662428;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// DayGet is the only field holding nested beans, so it is the only one resolved. The ?. check
    /// skips null entries.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _e in DayGet) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Only the DayGet entries receive the translator. Message and Notice stay exactly as read.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in DayGet) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// A comma follows every field, including the last. Both lists are formatted through
    /// CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Speed:" + Speed + ","
        + "RatePetExp:" + RatePetExp + ","
        + "RateRoleExp:" + RateRoleExp + ","
        + "BattleSpeedup:" + BattleSpeedup + ","
        + "RemoteBank:" + RemoteBank + ","
        + "FastRepair:" + FastRepair + ","
        + "RemoteSellMoshi:" + RemoteSellMoshi + ","
        + "FastJudge:" + FastJudge + ","
        + "FastSellMoshi:" + FastSellMoshi + ","
        + "AddDropMoshiLimit:" + AddDropMoshiLimit + ","
        + "Message:" + Message + ","
        + "OpenCost:" + OpenCost + ","
        + "Notice:" + Notice + ","
        + "TreatPrice:" + Bright.Common.StringUtil.CollectionToString(TreatPrice) + ","
        + "DayGet:" + Bright.Common.StringUtil.CollectionToString(DayGet) + ","
        + "}";
    }
}
}
