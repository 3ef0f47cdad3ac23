/*
 * Holds one weighted reward entry tied to a tower layer: id, layer, an award list, a type, a
 * weight, two pity settings, a flag and a tag. The constructor reads these from a ByteBuf in a
 * fixed order, and the static Deserialize method wraps it. Resolve and TranslateText only reach
 * into the Reward list, passing the tables or the translator to each Award_s. ToString prints
 * every field.
 */
namespace cfg.Activity
{
public sealed class MonsterTowerCrystalRewardConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 388655865;
    public override int GetTypeId() => __ID__;

    public MonsterTowerCrystalRewardConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The reads follow statement order with no tags. The Reward list after Layer reads a count
        // capped at _buf.Size, then that many Award_s beans.
        Id = _buf.ReadInt();
        Layer = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Reward = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Reward.Add(_e);}}
        RewardType = _buf.ReadInt();
        // Weight and the two pity fields are stored exactly as read. No weighted pick or pity
        // count happens in this class.
        Weight = _buf.ReadInt();
        AntiPityType = _buf.ReadInt();
        AntiPityValue = _buf.ReadInt();
        // Pmd is an int rather than a bool, so callers compare its value themselves.
        Pmd = _buf.ReadInt();
        Tag = _buf.ReadInt();
    }

    public static MonsterTowerCrystalRewardConfig DeserializeMonsterTowerCrystalRewardConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Activity.MonsterTowerCrystalRewardConfig(_buf);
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
    /// 是否跑马灯
    /// </summary>
    public int Pmd { get; private set; }
    /// <summary>
    /// 类型
    /// </summary>
    public int Tag { get; private set; }

    /// <summary>
    /// Only Reward holds beans. The ?. skips null entries, and the list itself is always set by the
    /// constructor.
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
    /// Every field, the last included, is followed by a comma. Reward goes through
    /// CollectionToString.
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
