/// <summary>
/// 活动类型（活动配置ID）
/// </summary>
public enum ActivityType
{
    /// <summary>
    /// Activity ids, as the activity pages and rows use them: the daily specials' page (每日特惠, whose
    /// gifts sell as RechargeTipType.shuang11), the gift pack (露比礼包, GiftBagChildPanel's row) and
    /// the Dharam page (多拉姆糖骑证, DharamChildPanel's row).
    /// </summary>
    DoubleTwelveSell = 27,      // 双12
    RechargeGift = 25,          // 充值礼包
    FirstDayBlessing = 26,      // 首日祝福
}
