/*
 * Single-row table of loopy trial settings. The constructor requires a count of 1, reads one
 * LoopyTrialBaseConfig, and each property reads straight through to it. It exposes cost and
 * free-try fields, two enemy lists, seven scale integers, ten rank award lists, and a few level
 * and rate fields. Resolve and TranslateText forward to the row.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;


namespace cfg.Activity
{
public class TbLoopyTrialBaseConfig
{
    private readonly LoopyTrialBaseConfig _data;
    
    public TbLoopyTrialBaseConfig(ByteBuf _buf)
    {
        // A count other than 1 throws SerializationException before the row is read.
        if(_buf.ReadSize() != 1)
            throw new SerializationException("table mode=one, but size != 1");
        _data = LoopyTrialBaseConfig.DeserializeLoopyTrialBaseConfig(_buf);
    }

    public int NpcId => _data.NpcId;
    public int DayFreeTimes => _data.DayFreeTimes;
    public cfg.Award_s PayCost => _data.PayCost;
    /// <summary>
    /// Enemys and EnemysFormation are separate lists, and this wrapper does not check that their
    /// lengths match.
    /// </summary>
    public System.Collections.Generic.List<int> Enemys => _data.Enemys;
    public System.Collections.Generic.List<int> EnemysFormation => _data.EnemysFormation;
    public int EnemyLevel => _data.EnemyLevel;
    public int HpScale => _data.HpScale;
    public int MpScale => _data.MpScale;
    public int GjScale => _data.GjScale;
    public int FyScale => _data.FyScale;
    public int MjScale => _data.MjScale;
    public int JsScale => _data.JsScale;
    /// <summary>
    /// Hfscale keeps its lowercase s, unlike the other scale properties, so callers must use this
    /// exact spelling.
    /// </summary>
    public int Hfscale => _data.Hfscale;
    /// <summary>
    /// The rank awards are ten separate properties rather than one indexed list, so code that picks
    /// a rank's award must branch on the rank number.
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Rank1Award => _data.Rank1Award;
    public System.Collections.Generic.List<cfg.Award_s> Rank2Award => _data.Rank2Award;
    public System.Collections.Generic.List<cfg.Award_s> Rank3Award => _data.Rank3Award;
    public System.Collections.Generic.List<cfg.Award_s> Rank4Award => _data.Rank4Award;
    public System.Collections.Generic.List<cfg.Award_s> Rank5Award => _data.Rank5Award;
    public System.Collections.Generic.List<cfg.Award_s> Rank6Award => _data.Rank6Award;
    public System.Collections.Generic.List<cfg.Award_s> Rank7Award => _data.Rank7Award;
    public System.Collections.Generic.List<cfg.Award_s> Rank8Award => _data.Rank8Award;
    public System.Collections.Generic.List<cfg.Award_s> Rank9Award => _data.Rank9Award;
    public System.Collections.Generic.List<cfg.Award_s> Rank10Award => _data.Rank10Award;
    public int BossId => _data.BossId;
    public int MinLevel => _data.MinLevel;
    public int PetNoNoRate => _data.PetNoNoRate;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
    
}

}
