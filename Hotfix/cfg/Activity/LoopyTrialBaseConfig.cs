/*
 * Holds one loopy-trial setup: the NPC, daily free attempts, a paid cost, an enemy team with its
 * level and stat scales, ten rank reward lists, a boss and two trailing ints. The constructor
 * reads all of these from a ByteBuf in a fixed order that must match the data layout, and the
 * static Deserialize method wraps it. Resolve and TranslateText then walk PayCost and the ten rank
 * lists, handing the tables or the translator to each Award_s. ToString prints every field.
 */
namespace cfg.Activity
{
public sealed class LoopyTrialBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// GetTypeId returns this constant, so all instances report one id.
    /// </summary>
    public const int __ID__ = -112652397;
    public override int GetTypeId() => __ID__;

    public LoopyTrialBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The reads run in statement order with no field tags, so moving, adding or removing one
        // read misaligns every field after it.
        NpcId = _buf.ReadInt();
        DayFreeTimes = _buf.ReadInt();
        // PayCost is a single nested Award_s read inline between ints, so its encoded length
        // decides where Enemys begins. Enemys and EnemysFormation follow. Each reads a count
        // capped at _buf.Size through Math.Min, then that many ints.
        PayCost = cfg.Award_s.DeserializeAward_s(_buf);
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Enemys = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); Enemys.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);EnemysFormation = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); EnemysFormation.Add(_e);}}
        EnemyLevel = _buf.ReadInt();
        // The scale fields through Hfscale are seven raw ints read back to back. They are stored
        // unchanged, with no conversion or range check here.
        HpScale = _buf.ReadInt();
        MpScale = _buf.ReadInt();
        GjScale = _buf.ReadInt();
        FyScale = _buf.ReadInt();
        MjScale = _buf.ReadInt();
        JsScale = _buf.ReadInt();
        // Hfscale has a lowercase s, unlike the other scale properties. ToString prints the key
        // with the same spelling.
        Hfscale = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank1Award = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Rank1Award.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank2Award = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Rank2Award.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank3Award = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Rank3Award.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank4Award = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Rank4Award.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank5Award = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Rank5Award.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank6Award = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Rank6Award.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank7Award = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Rank7Award.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank8Award = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Rank8Award.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank9Award = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Rank9Award.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank10Award = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Rank10Award.Add(_e);}}
        // By this point the ten rank award lists have been read in order from 1 to 10. Each is a
        // capped count followed by that many Award_s beans. BossId, MinLevel and PetNoNoRate are
        // the last three ints in the record.
        BossId = _buf.ReadInt();
        MinLevel = _buf.ReadInt();
        PetNoNoRate = _buf.ReadInt();
    }

    /// <summary>
    /// Returns a new instance built by the constructor from the buffer's current position.
    /// </summary>
    public static LoopyTrialBaseConfig DeserializeLoopyTrialBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Activity.LoopyTrialBaseConfig(_buf);
    }

    /// <summary>
    /// npcId
    /// </summary>
    public int NpcId { get; private set; }
    /// <summary>
    /// 免费次数
    /// </summary>
    public int DayFreeTimes { get; private set; }
    /// <summary>
    /// 收费数据
    /// </summary>
    public cfg.Award_s PayCost { get; private set; }
    /// <summary>
    /// 怪物队伍
    /// </summary>
    public System.Collections.Generic.List<int> Enemys { get; private set; }
    /// <summary>
    /// 怪物阵型
    /// </summary>
    public System.Collections.Generic.List<int> EnemysFormation { get; private set; }
    /// <summary>
    /// 怪物等级
    /// </summary>
    public int EnemyLevel { get; private set; }
    /// <summary>
    /// hp系数
    /// </summary>
    public int HpScale { get; private set; }
    /// <summary>
    /// Mp系数
    /// </summary>
    public int MpScale { get; private set; }
    /// <summary>
    /// 攻击系数
    /// </summary>
    public int GjScale { get; private set; }
    /// <summary>
    /// 防御系数
    /// </summary>
    public int FyScale { get; private set; }
    /// <summary>
    /// MjScale, JsScale and Hfscale are read right after FyScale and before the rank lists. Like
    /// the other scales, they hold the raw int from the data.
    /// </summary>
    public int MjScale { get; private set; }
    public int JsScale { get; private set; }
    public int Hfscale { get; private set; }
    /// <summary>
    /// 排名奖励
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Rank1Award { get; private set; }
    /// <summary>
    /// Rank2Award through Rank10Award share Rank1Award's format. The constructor, Resolve,
    /// TranslateText and ToString each list all ten by hand, so adding or removing a rank means
    /// editing all four.
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Rank2Award { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank3Award { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank4Award { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank5Award { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank6Award { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank7Award { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank8Award { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank9Award { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank10Award { get; private set; }
    /// <summary>
    /// 首领ID
    /// </summary>
    public int BossId { get; private set; }
    /// <summary>
    /// MinLevel and PetNoNoRate are plain ints that neither Resolve nor TranslateText touches.
    /// </summary>
    public int MinLevel { get; private set; }
    public int PetNoNoRate { get; private set; }

    /// <summary>
    /// PayCost is resolved first, then each rank list from 1 to 10. The ?. skips a null PayCost or
    /// null entries, and the lists themselves are always assigned by the constructor. Enemys and
    /// EnemysFormation hold only ints, so they are left out.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        PayCost?.Resolve(_tables);
        foreach(var _e in Rank1Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank2Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank3Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank4Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank5Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank6Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank7Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank8Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank9Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank10Award) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Follows the same order as Resolve but with the translator. Only the award beans are passed,
    /// so no int field or int list changes.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        PayCost?.TranslateText(translator);
        foreach(var _e in Rank1Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank2Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank3Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank4Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank5Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank6Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank7Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank8Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank9Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank10Award) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Writes every field followed by a comma, closing brace last. PayCost uses its own ToString,
    /// and the lists go through CollectionToString. An empty rank list still appears under its key.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "NpcId:" + NpcId + ","
        + "DayFreeTimes:" + DayFreeTimes + ","
        + "PayCost:" + PayCost + ","
        + "Enemys:" + Bright.Common.StringUtil.CollectionToString(Enemys) + ","
        + "EnemysFormation:" + Bright.Common.StringUtil.CollectionToString(EnemysFormation) + ","
        + "EnemyLevel:" + EnemyLevel + ","
        + "HpScale:" + HpScale + ","
        + "MpScale:" + MpScale + ","
        + "GjScale:" + GjScale + ","
        + "FyScale:" + FyScale + ","
        + "MjScale:" + MjScale + ","
        + "JsScale:" + JsScale + ","
        + "Hfscale:" + Hfscale + ","
        + "Rank1Award:" + Bright.Common.StringUtil.CollectionToString(Rank1Award) + ","
        + "Rank2Award:" + Bright.Common.StringUtil.CollectionToString(Rank2Award) + ","
        + "Rank3Award:" + Bright.Common.StringUtil.CollectionToString(Rank3Award) + ","
        + "Rank4Award:" + Bright.Common.StringUtil.CollectionToString(Rank4Award) + ","
        + "Rank5Award:" + Bright.Common.StringUtil.CollectionToString(Rank5Award) + ","
        + "Rank6Award:" + Bright.Common.StringUtil.CollectionToString(Rank6Award) + ","
        + "Rank7Award:" + Bright.Common.StringUtil.CollectionToString(Rank7Award) + ","
        + "Rank8Award:" + Bright.Common.StringUtil.CollectionToString(Rank8Award) + ","
        + "Rank9Award:" + Bright.Common.StringUtil.CollectionToString(Rank9Award) + ","
        + "Rank10Award:" + Bright.Common.StringUtil.CollectionToString(Rank10Award) + ","
        + "BossId:" + BossId + ","
        + "MinLevel:" + MinLevel + ","
        + "PetNoNoRate:" + PetNoNoRate + ","
        + "}";
    }
}
}
