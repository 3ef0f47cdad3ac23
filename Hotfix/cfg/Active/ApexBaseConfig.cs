/*
 * Holds one record of settings decoded from a Bright ByteBuf. The constructor reads every property
 * in a fixed sequence, and DeserializeApexBaseConfig only wraps it. ToString prints the values
 * back out. Setters are private and only the constructor assigns them, so a record stays as
 * decoded. Resolve and TranslateText have empty bodies: no field is an Award_s or other bean, so
 * there is nothing to walk, and none of the strings passes through a translator.
 */
namespace cfg.Active
{
public sealed class ApexBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant type tag returned by GetTypeId; every instance reports the same value.
    /// </summary>
    public const int __ID__ = -1691910115;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Each Read call consumes bytes and advances the buffer, so these reads must follow the
    /// writer's layout exactly. Swapping two reads of the same type puts values in the wrong
    /// properties without any error. Swapping reads of different types misaligns every field after
    /// that point.
    /// </summary>
    public ApexBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        Description = _buf.ReadString();
        SigBeginTalk = _buf.ReadString();
        SigEndTalk = _buf.ReadString();
        SigReadEndTalk = _buf.ReadString();
        // BeginTime is the only value read with ReadLong. If its read type stopped matching the
        // writer's, every later field would be decoded from the wrong bytes.
        BeginTime = _buf.ReadLong();
        CoinId = _buf.ReadInt();
        // SigWday comes right after SeaWeek: a size prefix, then that many ints. n is the smaller
        // of the prefix and _buf.Size. A prefix of 3 in a large buffer reads three ints, and a
        // prefix of 0 leaves an empty, non-null list.
        SeaWeek = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);SigWday = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); SigWday.Add(_e);}}
        // The begin and end pieces are six separate ints. Nothing here combines them or checks
        // ranges such as an hour below 24.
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
        // Both lengths are stored as read; no check here requires NameMinLen ≤ NameMaxLen.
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
        // These three strings end the record, leaving the buffer positioned at whatever the caller
        // reads next.
        MatchEmptyTip = _buf.ReadString();
        PkWinTalk = _buf.ReadString();
        PkFirstTalk = _buf.ReadString();
    }

    /// <summary>
    /// Adds nothing beyond the constructor, so both entry points decode identically.
    /// </summary>
    public static ApexBaseConfig DeserializeApexBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new ApexBaseConfig(_buf);
    }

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
    /// Empty because no field refers to another table or holds a nested bean.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }


    /// <summary>
    /// Writes each property as Name:value plus a comma, including after the last one, so the text
    /// ends ",}". A null string concatenates as empty, giving "OpenLevelTip:,". SigWday goes
    /// through StringUtil.CollectionToString, because List.ToString would print only the type name.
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
