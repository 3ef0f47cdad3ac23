/// <summary>
/// 制造（星球、宝石、配方）
/// </summary>
public enum MAKE_TYPE_EVENT
{
    /// <summary>
    /// Members are implicit values from 0 in declaration order, so inserting or reordering shifts
    /// every later value.
    /// </summary>
    RECIPE,         // 配方（星球）相关消息通知
    PRODUCTION,     // 星球合成相关到消息通知
    GEMSTONE,       // 宝石相关消息通知
    JEWELRY_MERGE,  // 饰品合成
    Intensify,          // 装备强化
    DISMANTLE,          // 装备分解
    RunestoneSuccessful,// 符文石镶嵌、重组、固源、涤尘、升阶
    Suit,               // 激活套装
    TierUpSuccessful,   // 装备升阶
}
