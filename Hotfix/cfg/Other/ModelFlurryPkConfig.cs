/*
 * Decodes one settings record from a Bright ByteBuf and keeps it in read-only properties. The
 * record holds warp coordinates, score and limit integers, reward mail text, nested award lists
 * and a run of broadcast intervals and messages. The constructor reads each value in one fixed
 * order, so the buffer has to be written in exactly that sequence. DeserializeModelFlurryPkConfig
 * wraps the constructor. After construction, Resolve and TranslateText forward the table map or
 * translator to the awards in RewardJoinPrize. ToString renders every property, including both
 * award collections, for inspection.
 */
namespace cfg.Other
{

public sealed class ModelFlurryPkConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Type tag that GetTypeId returns, so the Bright bean machinery can tell this record type
    /// apart from others.
    /// </summary>
    public const int __ID__ = 183362066;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads fields strictly in wire order with no tags or names. Inserting, dropping or reordering
    /// a read shifts every later value and mis-decodes the rest of the record.
    /// </summary>
    public ModelFlurryPkConfig(Bright.Serialization.ByteBuf _buf) 
    {
        SignUpWday = _buf.ReadInt();
        ActiveLine = _buf.ReadInt();
        WarpMapid = _buf.ReadInt();
        WarpFloor = _buf.ReadInt();
        WarpX = _buf.ReadInt();
        WarpY = _buf.ReadInt();
        WinScore = _buf.ReadInt();
        LosScore = _buf.ReadInt();
        // The name NoMatchScire is kept as is, because ToString prints it under that same label.
        NoMatchScire = _buf.ReadInt();
        TeamLimit = _buf.ReadInt();
        LevelLimit = _buf.ReadInt();
        TeamPlayerLimit = _buf.ReadInt();
        RewardTitle = _buf.ReadString();
        RewardMsg = _buf.ReadString();
        {
            // RewardPrize is a list of lists. An outer count comes first, then each inner list's
            // own count and its awards. For example, counts 2, then 3 awards, then 1 award give
            // [[a,b,c],[d]]. Each count read by ReadSize is clamped to _buf.Size, so a count of
            // 1000 against a Size of 40 gives 40.
            int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);
            RewardPrize = new System.Collections.Generic.List<System.Collections.Generic.List<cfg.Award_s>>(n4);
            for(var i4 = 0 ; i4 < n4 ; i4++)
            {
                // The inner count is read fresh for every outer entry and gets the same clamp, so
                // inner lists can differ in length and may be empty.
                int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);
                var _e1 = new System.Collections.Generic.List<cfg.Award_s>(n1);
                for(var i1 = 0 ; i1 < n1 ; i1++)
                {
                    cfg.Award_s _v1;
                    // Award_s decodes itself from the same buffer and advances it, so the next
                    // read starts right after this award's bytes.
                    _v1 = cfg.Award_s.DeserializeAward_s(_buf);
                    _e1.Add(_v1);
                }
                RewardPrize.Add(_e1);
            }
        }
        // Join-reward title and message come right after the whole nested RewardPrize block and
        // before the flat RewardJoinPrize list.
        RewardJoinTitle = _buf.ReadString();
        RewardJoinMsg = _buf.ReadString();
        {
            // Flat award list: one clamped count, then that many awards. A count of zero leaves an
            // empty list, not null.
            int n6 = System.Math.Min(_buf.ReadSize(), _buf.Size);
            RewardJoinPrize = new System.Collections.Generic.List<cfg.Award_s>(n6);
            for(var i6 = 0 ; i6 < n6 ; i6++)
            {
                cfg.Award_s _v;
                _v = cfg.Award_s.DeserializeAward_s(_buf);
                RewardJoinPrize.Add(_v);
            }
        }
        // The broadcast block is read in an irregular order. Stage 1 reads its message before its
        // two ints, stages 2 and 3 read theirs after, and the fight stage has an interval but no
        // separate stage int. The serializer must emit the same sequence.
        BroadCastStage1Msg = _buf.ReadString();
        BroadCastStage1 = _buf.ReadInt();
        BroadCastStage1IntelVal = _buf.ReadInt();
        BroadCastStage2 = _buf.ReadInt();
        BroadCastStage2IntelVal = _buf.ReadInt();
        BroadCastStage2Msg = _buf.ReadString();
        BroadCastStage3 = _buf.ReadInt();
        BroadCastStage3IntelVal = _buf.ReadInt();
        BroadCastStage3Msg = _buf.ReadString();
        BroadCastStageStart = _buf.ReadInt();
        BroadCastStageStartIntelVal = _buf.ReadInt();
        BroadCastStageStartMsg = _buf.ReadString();
        BroadCastStageFightIntelVal = _buf.ReadInt();
        BroadCastStageFightMsg = _buf.ReadString();
        BroadCastStageEndMsg = _buf.ReadString();
        FightMaxTime = _buf.ReadInt();
        FightRestTime = _buf.ReadInt();
        BroatCastFightReady = _buf.ReadString();
        BroadCastStageFightDrop = _buf.ReadString();
        FightTickMsg = _buf.ReadString();
        BroatCastFight = _buf.ReadString();
        // NpcId is the final value read, so any bytes after it belong to whatever the caller reads
        // next.
        NpcId = _buf.ReadInt();
    }

    /// <summary>
    /// Factory used by table loaders. It returns a new instance and leaves the buffer positioned
    /// after this record.
    /// </summary>
    public static ModelFlurryPkConfig DeserializeModelFlurryPkConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.ModelFlurryPkConfig(_buf);
    }

    public int SignUpWday { get; private set; }
    public int ActiveLine { get; private set; }
    public int WarpMapid { get; private set; }
    public int WarpFloor { get; private set; }
    public int WarpX { get; private set; }
    public int WarpY { get; private set; }
    public int WinScore { get; private set; }
    public int LosScore { get; private set; }
    public int NoMatchScire { get; private set; }
    public int TeamLimit { get; private set; }
    public int LevelLimit { get; private set; }
    public int TeamPlayerLimit { get; private set; }
    public string RewardTitle { get; private set; }
    public string RewardMsg { get; private set; }
    /// <summary>
    /// Outer and inner lists are both created by the constructor and are never null after it. The
    /// private setter blocks reassignment from outside, but the list contents themselves can still
    /// be changed.
    /// </summary>
    public System.Collections.Generic.List<System.Collections.Generic.List<cfg.Award_s>> RewardPrize { get; private set; }
    public string RewardJoinTitle { get; private set; }
    public string RewardJoinMsg { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> RewardJoinPrize { get; private set; }
    public string BroadCastStage1Msg { get; private set; }
    public int BroadCastStage1 { get; private set; }
    public int BroadCastStage1IntelVal { get; private set; }
    public int BroadCastStage2 { get; private set; }
    public int BroadCastStage2IntelVal { get; private set; }
    public string BroadCastStage2Msg { get; private set; }
    public int BroadCastStage3 { get; private set; }
    public int BroadCastStage3IntelVal { get; private set; }
    public string BroadCastStage3Msg { get; private set; }
    public int BroadCastStageStart { get; private set; }
    public int BroadCastStageStartIntelVal { get; private set; }
    public string BroadCastStageStartMsg { get; private set; }
    public int BroadCastStageFightIntelVal { get; private set; }
    public string BroadCastStageFightMsg { get; private set; }
    public string BroadCastStageEndMsg { get; private set; }
    public int FightMaxTime { get; private set; }
    public int FightRestTime { get; private set; }
    public string BroatCastFightReady { get; private set; }
    public string BroadCastStageFightDrop { get; private set; }
    public string FightTickMsg { get; private set; }
    public string BroatCastFight { get; private set; }
    public int NpcId { get; private set; }

    /// <summary>
    /// Passes the table map to each non-null award in RewardJoinPrize. Null elements are skipped by
    /// the ?. operator.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in RewardJoinPrize) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Hands the translator to each non-null award in RewardJoinPrize. The string properties here
    /// are not passed through it.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in RewardJoinPrize) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // Builds a "{ name:value,... }" string with a trailing comma before the closing brace.
        // Null strings concatenate as empty text, and the collections are rendered through
        // StringUtil.CollectionToString.
        return "{ "
        + "SignUpWday:" + SignUpWday + ","
        + "ActiveLine:" + ActiveLine + ","
        + "WarpMapid:" + WarpMapid + ","
        + "WarpFloor:" + WarpFloor + ","
        + "WarpX:" + WarpX + ","
        + "WarpY:" + WarpY + ","
        + "WinScore:" + WinScore + ","
        + "LosScore:" + LosScore + ","
        + "NoMatchScire:" + NoMatchScire + ","
        + "TeamLimit:" + TeamLimit + ","
        + "LevelLimit:" + LevelLimit + ","
        + "TeamPlayerLimit:" + TeamPlayerLimit + ","
        + "RewardTitle:" + RewardTitle + ","
        + "RewardMsg:" + RewardMsg + ","
        + "RewardPrize:" + Bright.Common.StringUtil.CollectionToString(RewardPrize) + ","
        + "RewardJoinTitle:" + RewardJoinTitle + ","
        + "RewardJoinMsg:" + RewardJoinMsg + ","
        + "RewardJoinPrize:" + Bright.Common.StringUtil.CollectionToString(RewardJoinPrize) + ","
        + "BroadCastStage1Msg:" + BroadCastStage1Msg + ","
        + "BroadCastStage1:" + BroadCastStage1 + ","
        + "BroadCastStage1IntelVal:" + BroadCastStage1IntelVal + ","
        + "BroadCastStage2:" + BroadCastStage2 + ","
        + "BroadCastStage2IntelVal:" + BroadCastStage2IntelVal + ","
        + "BroadCastStage2Msg:" + BroadCastStage2Msg + ","
        + "BroadCastStage3:" + BroadCastStage3 + ","
        + "BroadCastStage3IntelVal:" + BroadCastStage3IntelVal + ","
        + "BroadCastStage3Msg:" + BroadCastStage3Msg + ","
        + "BroadCastStageStart:" + BroadCastStageStart + ","
        + "BroadCastStageStartIntelVal:" + BroadCastStageStartIntelVal + ","
        + "BroadCastStageStartMsg:" + BroadCastStageStartMsg + ","
        + "BroadCastStageFightIntelVal:" + BroadCastStageFightIntelVal + ","
        + "BroadCastStageFightMsg:" + BroadCastStageFightMsg + ","
        + "BroadCastStageEndMsg:" + BroadCastStageEndMsg + ","
        + "FightMaxTime:" + FightMaxTime + ","
        + "FightRestTime:" + FightRestTime + ","
        + "BroatCastFightReady:" + BroatCastFightReady + ","
        + "BroadCastStageFightDrop:" + BroadCastStageFightDrop + ","
        + "FightTickMsg:" + FightTickMsg + ","
        + "BroatCastFight:" + BroatCastFight + ","
        + "NpcId:" + NpcId + ","
        + "}";
    }
}

}
