/*
 * Reads one flat record from a ByteBuf: a bool, four ints and fourteen strings, with the strings
 * holding times and message texts. The times are kept exactly as read and are never parsed here.
 * The constructor fills every property in one fixed order, the static factory wraps it, and
 * ToString prints them all. Resolve and TranslateText do nothing.
 */
using System.Collections.Generic;
using Bright.Serialization;
using System.Collections.Generic;
using UnityEngine;

namespace cfg.Battle {
public sealed class BaseBetaTestBossBattle :  Bright.Config.BeanBase 
{
    /// <summary>
    /// The reads follow the byte layout one after another and nothing checks field names. Swapping
    /// two reads therefore misreads every later field instead of failing.
    /// </summary>
    public BaseBetaTestBossBattle(ByteBuf _buf) 
    {
        Active = _buf.ReadBool();
        Gmsv = _buf.ReadInt();
        // StartTime, StartHour, EndTime and EndHour stay raw strings, so a malformed value only
        // shows up where some caller parses it.
        StartTime = _buf.ReadString();
        StartHour = _buf.ReadString();
        EndTime = _buf.ReadString();
        EndHour = _buf.ReadString();
        // RefreshInterval is an int, unlike the string time fields around it. Changing it to
        // another read type would break the layout for every later field.
        RefreshInterval = _buf.ReadInt();
        BeforeEveryHour = _buf.ReadString();
        BeforeEvery20mins = _buf.ReadString();
        // BeforeStartSecs is read as an int between two strings, so its position in the order
        // matters as much as its type.
        BeforeStartSecs = _buf.ReadInt();
        BeforeStartMsg = _buf.ReadString();
        StartMsg = _buf.ReadString();
        EndMsg = _buf.ReadString();
        EveryBossGroupKilled = _buf.ReadString();
        // EveryBossGroupInerval keeps its spelling as a public member. Renaming it changes the
        // name every caller and ToString use.
        EveryBossGroupInerval = _buf.ReadInt();
        EveryBossGroupMsg = _buf.ReadString();
        EveryBossGroupAllKilled = _buf.ReadString();
        AllBossGroupAllKilled = _buf.ReadString();
        // AllBossGroupNotAllKilled is the last read, so the buffer ends up positioned after this
        // record.
        AllBossGroupNotAllKilled = _buf.ReadString();
    }

    /// <summary>
    /// Runs the constructor, which consumes all nineteen reads from _buf.
    /// </summary>
    public static BaseBetaTestBossBattle DeserializeBaseBetaTestBossBattle(ByteBuf _buf)
    {
        return new cfg.Battle.BaseBetaTestBossBattle(_buf);
    }

    public bool Active { get; private set; }
    public int Gmsv { get; private set; }
    /// <summary>
    /// 刷新时间
    /// </summary>
    public string StartTime { get; private set; }
    /// <summary>
    /// 刷新时间
    /// </summary>
    public string StartHour { get; private set; }
    public string EndTime { get; private set; }
    public string EndHour { get; private set; }
    /// <summary>
    /// 刷新间隔 只是指同一波怪物刷新时间间隔
    /// </summary>
    public int RefreshInterval { get; private set; }
    public string BeforeEveryHour { get; private set; }
    public string BeforeEvery20mins { get; private set; }
    public int BeforeStartSecs { get; private set; }
    public string BeforeStartMsg { get; private set; }
    /// <summary>
    /// 消息
    /// </summary>
    public string StartMsg { get; private set; }
    /// <summary>
    /// 发布消息
    /// </summary>
    public string EndMsg { get; private set; }
    /// <summary>
    /// 发布消息
    /// </summary>
    public string EveryBossGroupKilled { get; private set; }
    /// <summary>
    /// Secs
    /// </summary>
    public int EveryBossGroupInerval { get; private set; }
    /// <summary>
    /// 消息
    /// </summary>
    public string EveryBossGroupMsg { get; private set; }
    /// <summary>
    /// 消息
    /// </summary>
    public string EveryBossGroupAllKilled { get; private set; }
    /// <summary>
    /// 两个消息需要换行
    /// </summary>
    public string AllBossGroupAllKilled { get; private set; }
    /// <summary>
    /// Kill过的系统消息
    /// </summary>
    public string AllBossGroupNotAllKilled { get; private set; }

    public const int __ID__ = -278701714;
    /// <summary>
    /// Returns the __ID__ constant, the same value for every instance of this type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// With an empty body, a call changes nothing on this record.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints all nineteen properties in declaration order, each followed by a comma. The bool
    /// prints as True or False and null strings print as empty.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Active:" + Active + ","
        + "Gmsv:" + Gmsv + ","
        + "StartTime:" + StartTime + ","
        + "StartHour:" + StartHour + ","
        + "EndTime:" + EndTime + ","
        + "EndHour:" + EndHour + ","
        + "RefreshInterval:" + RefreshInterval + ","
        + "BeforeEveryHour:" + BeforeEveryHour + ","
        + "BeforeEvery20mins:" + BeforeEvery20mins + ","
        + "BeforeStartSecs:" + BeforeStartSecs + ","
        + "BeforeStartMsg:" + BeforeStartMsg + ","
        + "StartMsg:" + StartMsg + ","
        + "EndMsg:" + EndMsg + ","
        + "EveryBossGroupKilled:" + EveryBossGroupKilled + ","
        + "EveryBossGroupInerval:" + EveryBossGroupInerval + ","
        + "EveryBossGroupMsg:" + EveryBossGroupMsg + ","
        + "EveryBossGroupAllKilled:" + EveryBossGroupAllKilled + ","
        + "AllBossGroupAllKilled:" + AllBossGroupAllKilled + ","
        + "AllBossGroupNotAllKilled:" + AllBossGroupNotAllKilled + ","
        + "}";
    }
}

}
