/*
 * Holds one tower floor's fight setup: an id, a monster list, a round limit, a boss, a floor name,
 * advice text, an advised level and a reward count. The constructor reads these from a ByteBuf in
 * a fixed order, and the static Deserialize method wraps it. Resolve and TranslateText are empty,
 * and ToString prints every field.
 */
namespace cfg.Activity
{
public sealed class MonsterTowerMonsterConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1555814770;
    public override int GetTypeId() => __ID__;

    public MonsterTowerMonsterConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Reads follow statement order with no tags. The Monsters list after Id reads a count
        // capped at _buf.Size through Math.Min, then that many ints.
        Id = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Monsters = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); Monsters.Add(_e);}}
        MaxRound = _buf.ReadInt();
        BossId = _buf.ReadInt();
        FloorName = _buf.ReadString();
        // AdviceMenber is read as a string, not as an id, and is kept exactly as read.
        AdviceMenber = _buf.ReadString();
        AdviceLevel = _buf.ReadInt();
        RewardNums = _buf.ReadInt();
    }

    public static MonsterTowerMonsterConfig DeserializeMonsterTowerMonsterConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Activity.MonsterTowerMonsterConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 怪物
    /// </summary>
    public System.Collections.Generic.List<int> Monsters { get; private set; }
    /// <summary>
    /// 最大回合数
    /// </summary>
    public int MaxRound { get; private set; }
    /// <summary>
    /// 对应Boss
    /// </summary>
    public int BossId { get; private set; }
    /// <summary>
    /// 层名
    /// </summary>
    public string FloorName { get; private set; }
    /// <summary>
    /// 推荐角色
    /// </summary>
    public string AdviceMenber { get; private set; }
    /// <summary>
    /// 推荐等级
    /// </summary>
    public int AdviceLevel { get; private set; }
    /// <summary>
    /// 奖励数量
    /// </summary>
    public int RewardNums { get; private set; }

    /// <summary>
    /// Empty because no field is a bean. FloorName and AdviceMenber do not pass through any
    /// translator.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Every field is followed by a comma. Monsters goes through CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Monsters:" + Bright.Common.StringUtil.CollectionToString(Monsters) + ","
        + "MaxRound:" + MaxRound + ","
        + "BossId:" + BossId + ","
        + "FloorName:" + FloorName + ","
        + "AdviceMenber:" + AdviceMenber + ","
        + "AdviceLevel:" + AdviceLevel + ","
        + "RewardNums:" + RewardNums + ","
        + "}";
    }
}
}
