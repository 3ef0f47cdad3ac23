/*
 * Reads one row of integer limits, scores and times, followed by four string-to-int dictionaries,
 * from a ByteBuf in a fixed field order. Instances are built through
 * DeserializeFlurryPkBaseConfig, which only wraps the constructor. Resolve and TranslateText do
 * nothing, and ToString formats every field for display.
 */
namespace cfg.Battle
{
/// <summary>
/// Row of the FlurryPkBaseConfig table.
/// </summary>
public sealed class FlurryPkBaseConfig :  Bright.Config.BeanBase 
{
    public FlurryPkBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Fields are read strictly one after another, so the read order must match the byte
        // layout; moving or dropping any read shifts every later value, dictionaries included.
        ActiveLine = _buf.ReadInt();
        EnterLine = _buf.ReadInt();
        WinScore = _buf.ReadInt();
        LosScore = _buf.ReadInt();
        NoMatchScire = _buf.ReadInt();
        TeamLimit = _buf.ReadInt();
        LevelLimit = _buf.ReadInt();
        FightMaxTime = _buf.ReadInt();
        FightRestTime = _buf.ReadInt();
        // EnterNpc is the last scalar; the four dictionaries that follow are read in the order
        // EnterMap, SignTime, WaitTime, MatchTime.
        EnterNpc = _buf.ReadInt();
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);EnterMap = new System.Collections.Generic.Dictionary<string, int>(__n0 * 3 / 2);for(var __i0 = 0 ; __i0 < __n0 ; __i0++) { string __k0; int __v0; __k0 = _buf.ReadString(); __v0 = _buf.ReadInt(); EnterMap.Add(__k0, __v0); }}
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);SignTime = new System.Collections.Generic.Dictionary<string, int>(__n0 * 3 / 2);for(var __i0 = 0 ; __i0 < __n0 ; __i0++) { string __k0; int __v0; __k0 = _buf.ReadString(); __v0 = _buf.ReadInt(); SignTime.Add(__k0, __v0); }}
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);WaitTime = new System.Collections.Generic.Dictionary<string, int>(__n0 * 3 / 2);for(var __i0 = 0 ; __i0 < __n0 ; __i0++) { string __k0; int __v0; __k0 = _buf.ReadString(); __v0 = _buf.ReadInt(); WaitTime.Add(__k0, __v0); }}
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);MatchTime = new System.Collections.Generic.Dictionary<string, int>(__n0 * 3 / 2);for(var __i0 = 0 ; __i0 < __n0 ; __i0++) { string __k0; int __v0; __k0 = _buf.ReadString(); __v0 = _buf.ReadInt(); MatchTime.Add(__k0, __v0); }}
    }

    public static FlurryPkBaseConfig DeserializeFlurryPkBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.FlurryPkBaseConfig(_buf);
    }

    public int ActiveLine { get; private set; }
    public int EnterLine { get; private set; }
    public int WinScore { get; private set; }
    public int LosScore { get; private set; }
    public int NoMatchScire { get; private set; }
    public int TeamLimit { get; private set; }
    public int LevelLimit { get; private set; }
    public int FightMaxTime { get; private set; }
    public int FightRestTime { get; private set; }
    public int EnterNpc { get; private set; }
    /// <summary>
    /// Each dictionary is read as a size, capped by _buf.Size, then that many string-key and
    /// int-value pairs; initial capacity is count * 3 / 2, so 10 entries reserve 15 slots, and a
    /// repeated key makes Dictionary.Add throw during construction.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> EnterMap { get; private set; }
    public System.Collections.Generic.Dictionary<string, int> SignTime { get; private set; }
    public System.Collections.Generic.Dictionary<string, int> WaitTime { get; private set; }
    public System.Collections.Generic.Dictionary<string, int> MatchTime { get; private set; }

    /// <summary>
    /// Constant type code returned by GetTypeId to identify this row type.
    /// </summary>
    public const int __ID__ = -1331773895;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Dictionaries are rendered through Bright.Common.StringUtil.CollectionToString; every field,
    /// the last included, is followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "ActiveLine:" + ActiveLine + ","
        + "EnterLine:" + EnterLine + ","
        + "WinScore:" + WinScore + ","
        + "LosScore:" + LosScore + ","
        + "NoMatchScire:" + NoMatchScire + ","
        + "TeamLimit:" + TeamLimit + ","
        + "LevelLimit:" + LevelLimit + ","
        + "FightMaxTime:" + FightMaxTime + ","
        + "FightRestTime:" + FightRestTime + ","
        + "EnterNpc:" + EnterNpc + ","
        + "EnterMap:" + Bright.Common.StringUtil.CollectionToString(EnterMap) + ","
        + "SignTime:" + Bright.Common.StringUtil.CollectionToString(SignTime) + ","
        + "WaitTime:" + Bright.Common.StringUtil.CollectionToString(WaitTime) + ","
        + "MatchTime:" + Bright.Common.StringUtil.CollectionToString(MatchTime) + ","
        + "}";
    }
}
}
