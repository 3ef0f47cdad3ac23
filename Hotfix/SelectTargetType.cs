/// <summary>
/// 战斗选择目标类型
/// </summary>
public enum SelectTargetType
{
    /// <summary>
    /// Implicit values from 0 in declaration order.
    /// </summary>
    None,           // 无目标
    SingleTarget,   // 单体
    SingleForce,    // 单方全体
    SingleRow,      // 单排
    WholeUnits,     // 全场
    SinglePlayer,   // 单个玩家
}
