/// <summary>
/// 活动类型（活动配置ID）
/// </summary>
public enum ActivityType
{
    /// <summary>
    /// Used as activity config ids; no caller or table here gives the ids, so the values are
    /// implicit from 0 in declaration order.
    /// </summary>
    DoubleTwelveSell,   // 双12
    RechargeGift,       // 充值礼包
    FirstDayBlessing,   // 首日祝福
}
