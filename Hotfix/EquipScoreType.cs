/// <summary>
/// 装备评分属性
/// </summary>
public enum EquipScoreType
{
    /// <summary>
    /// Index into ItemManager.m_EquipScoreWeight: 0 attack through 19 Rss, the fixed attribute
    /// order that ItemInfoPanel indexes by number.
    /// </summary>
    Attact = 0,         // 攻击
    Defence = 1,        // 防御
    Agility = 2,        // 敏捷
    Magic = 3,          // 魔法
    Recover = 4,        // 回复
    Poison = 5,         // 抗毒
    Sleep = 6,          // 抗睡
    Petrifaction = 7,   // 抗石
    Drunk = 8,          // 抗醉
    Chaos = 9,          // 抗乱
    Amnesia = 10,       // 抗忘
    Must = 11,          // 必杀
    Counter = 12,       // 反击
    Hit = 13,           // 命中
    Dodge = 14,         // 闪避
    Hp = 15,            // 生命
    Mp = 16,            // 魔力
    Charm = 17,         // 魅力
    MagicAttack = 18,   // 魔攻
    MagicDefence = 19,  // 魔抗
}
