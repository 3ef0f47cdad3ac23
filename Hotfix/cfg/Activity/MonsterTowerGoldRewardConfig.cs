/*
 * Holds one weighted reward entry for a tower layer, field for field the same as
 * MonsterTowerCrystalRewardConfig and different only in its type id. The constructor reads id,
 * layer, reward list, type, weight, pity settings, Pmd and Tag from a ByteBuf in order, and the
 * static Deserialize method wraps it. Resolve and TranslateText pass the tables or the translator
 * to each Reward entry, and ToString prints all fields.
 */
namespace cfg.Activity
{
public sealed class MonsterTowerGoldRewardConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 2081398719;
    public override int GetTypeId() => __ID__;

    public MonsterTowerGoldRewardConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // No field tags are read, so the statement order must match the data. Reward, after Layer,
        // is a count capped at _buf.Size followed by that many Award_s beans.
        Id = _buf.ReadInt();
        Layer = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Reward = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Reward.Add(_e);}}
        RewardType = _buf.ReadInt();
        // Weight, AntiPityType and AntiPityValue are raw ints. Nothing here draws a reward or
        // tracks pity.
        Weight = _buf.ReadInt();
        AntiPityType = _buf.ReadInt();
        AntiPityValue = _buf.ReadInt();
        Pmd = _buf.ReadInt();
        Tag = _buf.ReadInt();
    }

    public static MonsterTowerGoldRewardConfig DeserializeMonsterTowerGoldRewardConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Activity.MonsterTowerGoldRewardConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 对应层数
    /// </summary>
    public int Layer { get; private set; }
    /// <summary>
    /// 奖励
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Reward { get; private set; }
    /// <summary>
    /// 类型
    /// </summary>
    public int RewardType { get; private set; }
    /// <summary>
    /// 权重
    /// </summary>
    public int Weight { get; private set; }
    /// <summary>
    /// 保底类型
    /// </summary>
    public int AntiPityType { get; private set; }
    /// <summary>
    /// 保底值
    /// </summary>
    public int AntiPityValue { get; private set; }
    /// <summary>
    /// 跑马灯
    /// </summary>
    public int Pmd { get; private set; }
    /// <summary>
    /// 类型
    /// </summary>
    public int Tag { get; private set; }

    /// <summary>
    /// Only Reward holds nested beans. Null entries are skipped by ?., and the list is never null
    /// after construction.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Reward) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Reward) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Writes every field with a trailing comma. Reward goes through CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Layer:" + Layer + ","
        + "Reward:" + Bright.Common.StringUtil.CollectionToString(Reward) + ","
        + "RewardType:" + RewardType + ","
        + "Weight:" + Weight + ","
        + "AntiPityType:" + AntiPityType + ","
        + "AntiPityValue:" + AntiPityValue + ","
        + "Pmd:" + Pmd + ","
        + "Tag:" + Tag + ","
        + "}";
    }
}
}
