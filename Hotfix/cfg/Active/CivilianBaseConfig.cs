/*
 * Holds one record decoded from a Bright ByteBuf, using the same fields, types and read order as
 * ApexBaseConfig. It is still a separate class with its own type tag, so editing one layout leaves
 * the other unchanged. The constructor assigns every property through private setters, and nothing
 * else writes them. DeserializeCivilianBaseConfig only wraps the constructor. Resolve and
 * TranslateText are empty, since no field is a bean and no string passes through a translator.
 */
namespace cfg.Active
{
public sealed class CivilianBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant type tag returned by GetTypeId for every instance.
    /// </summary>
    public const int __ID__ = 2124386622;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads advance the buffer, so their order must match the writer's byte layout. Reordering
    /// same-typed reads misassigns values silently, and reordering mixed types corrupts every later
    /// field.
    /// </summary>
    public CivilianBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        Description = _buf.ReadString();
        SigBeginTalk = _buf.ReadString();
        SigEndTalk = _buf.ReadString();
        SigReadEndTalk = _buf.ReadString();
        // BeginTime is the only value read with ReadLong. Changing its read type would misalign
        // all the reads that follow.
        BeginTime = _buf.ReadLong();
        CoinId = _buf.ReadInt();
        // SigWday follows SeaWeek: a size prefix, then that many ints. The count is min(prefix,
        // _buf.Size), so a prefix of 0 gives an empty but non-null list.
        SeaWeek = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);SigWday = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); SigWday.Add(_e);}}
        // The six begin and end parts are separate ints; nothing here joins them into a time or
        // checks their ranges.
        SigBHour = _buf.ReadInt();
        SigBMin = _buf.ReadInt();
        SigBSec = _buf.ReadInt();
        SigEHour = _buf.ReadInt();
        SigEMin = _buf.ReadInt();
        SigESec = _buf.ReadInt();
        SigCost = _buf.ReadInt();
        SigLine = _buf.ReadInt();
        WarpMapid = _buf.ReadInt();
        WarpFloor = _buf.ReadInt();
        WarpX = _buf.ReadInt();
        WarpY = _buf.ReadInt();
        // NameMinLen and NameMaxLen are kept as read, with no check that the minimum does not
        // exceed the maximum.
        NameMinLen = _buf.ReadInt();
        NameMaxLen = _buf.ReadInt();
        TeamCount = _buf.ReadInt();
        PartCount = _buf.ReadInt();
        ReadSec = _buf.ReadInt();
        BattleTimeout = _buf.ReadInt();
        BtWinScore = _buf.ReadInt();
        BtLoseScore = _buf.ReadInt();
        PkFirstScore = _buf.ReadInt();
        PkSecondScore = _buf.ReadInt();
        // The three closing strings leave the buffer at the start of the next data the caller
        // reads.
        MatchEmptyTip = _buf.ReadString();
        PkWinTalk = _buf.ReadString();
        PkFirstTalk = _buf.ReadString();
    }

    /// <summary>
    /// Identical in effect to calling the constructor directly.
    /// </summary>
    public static CivilianBaseConfig DeserializeCivilianBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new CivilianBaseConfig(_buf);
    }

    /// <summary>
    /// Private setters mean only the constructor assigns these values.
    /// </summary>
    public int OpenLevel { get; private set; }
    public string OpenLevelTip { get; private set; }
    public string Description { get; private set; }
    public string SigBeginTalk { get; private set; }
    public string SigEndTalk { get; private set; }
    public string SigReadEndTalk { get; private set; }
    public long BeginTime { get; private set; }
    public int CoinId { get; private set; }
    public int SeaWeek { get; private set; }
    public System.Collections.Generic.List<int> SigWday { get; private set; }
    public int SigBHour { get; private set; }
    public int SigBMin { get; private set; }
    public int SigBSec { get; private set; }
    public int SigEHour { get; private set; }
    public int SigEMin { get; private set; }
    public int SigESec { get; private set; }
    public int SigCost { get; private set; }
    public int SigLine { get; private set; }
    public int WarpMapid { get; private set; }
    public int WarpFloor { get; private set; }
    public int WarpX { get; private set; }
    public int WarpY { get; private set; }
    public int NameMinLen { get; private set; }
    public int NameMaxLen { get; private set; }
    public int TeamCount { get; private set; }
    public int PartCount { get; private set; }
    public int ReadSec { get; private set; }
    public int BattleTimeout { get; private set; }
    public int BtWinScore { get; private set; }
    public int BtLoseScore { get; private set; }
    public int PkFirstScore { get; private set; }
    public int PkSecondScore { get; private set; }
    public string MatchEmptyTip { get; private set; }
    public string PkWinTalk { get; private set; }
    public string PkFirstTalk { get; private set; }

    /// <summary>
    /// Empty: no field references another table or contains nested beans.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }


    /// <summary>
    /// Writes Name:value plus a comma for each property, including the last, so output ends ",}".
    /// Null strings appear empty, as in "PkWinTalk:,". SigWday uses CollectionToString, since
    /// List.ToString would show only its type name.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "OpenLevel:" + OpenLevel + ","
        + "OpenLevelTip:" + OpenLevelTip + ","
        + "Description:" + Description + ","
        + "SigBeginTalk:" + SigBeginTalk + ","
        + "SigEndTalk:" + SigEndTalk + ","
        + "SigReadEndTalk:" + SigReadEndTalk + ","
        + "BeginTime:" + BeginTime + ","
        + "CoinId:" + CoinId + ","
        + "SeaWeek:" + SeaWeek + ","
        + "SigWday:" + Bright.Common.StringUtil.CollectionToString(SigWday) + ","
        + "SigBHour:" + SigBHour + ","
        + "SigBMin:" + SigBMin + ","
        + "SigBSec:" + SigBSec + ","
        + "SigEHour:" + SigEHour + ","
        + "SigEMin:" + SigEMin + ","
        + "SigESec:" + SigESec + ","
        + "SigCost:" + SigCost + ","
        + "SigLine:" + SigLine + ","
        + "WarpMapid:" + WarpMapid + ","
        + "WarpFloor:" + WarpFloor + ","
        + "WarpX:" + WarpX + ","
        + "WarpY:" + WarpY + ","
        + "NameMinLen:" + NameMinLen + ","
        + "NameMaxLen:" + NameMaxLen + ","
        + "TeamCount:" + TeamCount + ","
        + "PartCount:" + PartCount + ","
        + "ReadSec:" + ReadSec + ","
        + "BattleTimeout:" + BattleTimeout + ","
        + "BtWinScore:" + BtWinScore + ","
        + "BtLoseScore:" + BtLoseScore + ","
        + "PkFirstScore:" + PkFirstScore + ","
        + "PkSecondScore:" + PkSecondScore + ","
        + "MatchEmptyTip:" + MatchEmptyTip + ","
        + "PkWinTalk:" + PkWinTalk + ","
        + "PkFirstTalk:" + PkFirstTalk + ","
        + "}";
    }
}
}
