/*
 * Reads one settings record from a byte buffer and exposes each of its fields as a read-through
 * property. Resolve and TranslateText are passed straight to the wrapped record, and since every
 * property reads the record on each access, any change the record makes to itself in those calls
 * shows through.
 */
namespace cfg.Other
{
public class TbModelFlurryPkConfig
{
    private readonly ModelFlurryPkConfig _data;

    public TbModelFlurryPkConfig(Bright.Serialization.ByteBuf _buf)
    {
        // The table must contain exactly one row; otherwise SerializationException is thrown and
        // nothing is deserialized.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = ModelFlurryPkConfig.DeserializeModelFlurryPkConfig(_buf);
    }
    
    public int SignUpWday => _data.SignUpWday;
    public int ActiveLine => _data.ActiveLine;
    public int WarpMapid => _data.WarpMapid;
    public int WarpFloor => _data.WarpFloor;
    public int WarpX => _data.WarpX;
    public int WarpY => _data.WarpY;
    public int WinScore => _data.WinScore;
    public int LosScore => _data.LosScore;
    public int NoMatchScire => _data.NoMatchScire;
    public int TeamLimit => _data.TeamLimit;
    public int LevelLimit => _data.LevelLimit;
    public int TeamPlayerLimit => _data.TeamPlayerLimit;
    /// <summary>
    /// String properties return the record's text as it stands when read, so values seen before and
    /// after TranslateText can differ if the record replaces them.
    /// </summary>
    public string RewardTitle => _data.RewardTitle;
    public string RewardMsg => _data.RewardMsg;
    /// <summary>
    /// A list of award lists: each inner list is a separate group of Award_s entries.
    /// </summary>
    public System.Collections.Generic.List<System.Collections.Generic.List<cfg.Award_s>> RewardPrize => _data.RewardPrize;
    public string RewardJoinTitle => _data.RewardJoinTitle;
    public string RewardJoinMsg => _data.RewardJoinMsg;
    public System.Collections.Generic.List<cfg.Award_s> RewardJoinPrize => _data.RewardJoinPrize;
    public string BroadCastStage1Msg => _data.BroadCastStage1Msg;
    public int BroadCastStage1 => _data.BroadCastStage1;
    public int BroadCastStage1IntelVal => _data.BroadCastStage1IntelVal;
    public int BroadCastStage2 => _data.BroadCastStage2;
    public int BroadCastStage2IntelVal => _data.BroadCastStage2IntelVal;
    public string BroadCastStage2Msg => _data.BroadCastStage2Msg;
    public int BroadCastStage3 => _data.BroadCastStage3;
    public int BroadCastStage3IntelVal => _data.BroadCastStage3IntelVal;
    public string BroadCastStage3Msg => _data.BroadCastStage3Msg;
    public int BroadCastStageStart => _data.BroadCastStageStart;
    public int BroadCastStageStartIntelVal => _data.BroadCastStageStartIntelVal;
    public string BroadCastStageStartMsg => _data.BroadCastStageStartMsg;
    public int BroadCastStageFightIntelVal => _data.BroadCastStageFightIntelVal;
    public string BroadCastStageFightMsg => _data.BroadCastStageFightMsg;
    public string BroadCastStageEndMsg => _data.BroadCastStageEndMsg;
    public int FightMaxTime => _data.FightMaxTime;
    public int FightRestTime => _data.FightRestTime;
    public string BroatCastFightReady => _data.BroatCastFightReady;
    public string BroadCastStageFightDrop => _data.BroadCastStageFightDrop;
    public string FightTickMsg => _data.FightTickMsg;
    public string BroatCastFight => _data.BroatCastFight;
    public int NpcId => _data.NpcId;
    
    /// <summary>
    /// Delegates to the single record; the tables dictionary is passed on unchanged.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }
    
    /// <summary>
    /// The translator reaches only the wrapped record; this class holds no text of its own.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}
}
