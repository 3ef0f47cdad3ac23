/*
 * Holds one hero-trial monster entry, read from a binary ByteBuf and exposed through read-only
 * properties. The constructor reads each field in a fixed sequence, and that sequence must match
 * the layout of the data. The static Deserialize method only wraps the constructor. After loading,
 * Resolve and TranslateText pass the tables dictionary or the translator to each BossAwards entry.
 * ToString writes out every field.
 */
namespace cfg.Activity
{
public sealed class HeroTrialsMonsterConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// GetTypeId returns this constant, so every instance of this bean reports the same id.
    /// </summary>
    public const int __ID__ = -248607130;
    public override int GetTypeId() => __ID__;

    public HeroTrialsMonsterConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Fields are read one after another with no tag in the stream, so swapping or adding a
        // read shifts every later value. Each list read below first takes a length from ReadSize
        // and caps it with Math.Min at _buf.Size, then reads that many elements. For example, a
        // length of 5 with a Size of 3 reads only 3 ints.
        Index = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Monster = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); Monster.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Formation = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); Formation.Add(_e);}}
        // BossId is read only after both int lists, so its place in the stream depends on the
        // lengths of Monster and Formation.
        BossId = _buf.ReadInt();
        TrialName = _buf.ReadString();
        NpcName = _buf.ReadString();
        NpcImage = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);BossAwards = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); BossAwards.Add(_e);}}
        RaidId = _buf.ReadInt();
        // Both positions come in through the ByteBufExtensions helper as Unity Vector2 values, not
        // as separate int fields.
        RefreshPos = Bright.Serialization.ByteBufExtensions.ReadUnityVector2(_buf);
        MapInfo = Bright.Serialization.ByteBufExtensions.ReadUnityVector2(_buf);
        RecommendLevel = _buf.ReadInt();
        Difficulty = _buf.ReadString();
    }

    /// <summary>
    /// Returns a new instance built by the constructor from the buffer's current read position.
    /// </summary>
    public static HeroTrialsMonsterConfig DeserializeHeroTrialsMonsterConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Activity.HeroTrialsMonsterConfig(_buf);
    }

    /// <summary>
    /// 编号
    /// </summary>
    public int Index { get; private set; }
    /// <summary>
    /// Set only in the constructor, because the setter is private. Callers holding the list can
    /// still change its contents.
    /// </summary>
    public System.Collections.Generic.List<int> Monster { get; private set; }
    /// <summary>
    /// 阵型表
    /// </summary>
    public System.Collections.Generic.List<int> Formation { get; private set; }
    /// <summary>
    /// 对应怪物
    /// </summary>
    public int BossId { get; private set; }
    /// <summary>
    /// 试炼名称
    /// </summary>
    public string TrialName { get; private set; }
    /// <summary>
    /// 召唤NPC名称
    /// </summary>
    public string NpcName { get; private set; }
    /// <summary>
    /// 召唤NPC图ID
    /// </summary>
    public int NpcImage { get; private set; }
    /// <summary>
    /// 击杀奖励
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> BossAwards { get; private set; }
    /// <summary>
    /// 时限副本表
    /// </summary>
    public int RaidId { get; private set; }
    /// <summary>
    /// 小地图标
    /// </summary>
    public UnityEngine.Vector2 RefreshPos { get; private set; }
    /// <summary>
    /// 大地图标
    /// </summary>
    public UnityEngine.Vector2 MapInfo { get; private set; }
    /// <summary>
    /// 推荐等级
    /// </summary>
    public int RecommendLevel { get; private set; }
    /// <summary>
    /// 难度描述
    /// </summary>
    public string Difficulty { get; private set; }

    /// <summary>
    /// BossAwards is the only field that holds nested beans, so it is the only one passed on. The
    /// ?. skips null entries, and the list itself is always set by the constructor.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in BossAwards) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Only the award entries get the translator. TrialName, NpcName and Difficulty are left
    /// exactly as read.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in BossAwards) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Every field, the last one included, is followed by a comma before the closing brace. Lists
    /// go through CollectionToString, and the two vectors use Vector2's own ToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Index:" + Index + ","
        + "Monster:" + Bright.Common.StringUtil.CollectionToString(Monster) + ","
        + "Formation:" + Bright.Common.StringUtil.CollectionToString(Formation) + ","
        + "BossId:" + BossId + ","
        + "TrialName:" + TrialName + ","
        + "NpcName:" + NpcName + ","
        + "NpcImage:" + NpcImage + ","
        + "BossAwards:" + Bright.Common.StringUtil.CollectionToString(BossAwards) + ","
        + "RaidId:" + RaidId + ","
        + "RefreshPos:" + RefreshPos + ","
        + "MapInfo:" + MapInfo + ","
        + "RecommendLevel:" + RecommendLevel + ","
        + "Difficulty:" + Difficulty + ","
        + "}";
    }
}
}
