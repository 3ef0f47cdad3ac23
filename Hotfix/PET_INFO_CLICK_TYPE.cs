/// <summary>
/// 玩家道具页面详细
/// </summary>
public enum PET_INFO_CLICK_TYPE
{
    /// <summary>
    /// NONE is 0, the default when no action is set.
    /// </summary>
    NONE,
    PUTIN,      // 存仓库
    TAKEOUT,    // 取出
    TRADE_BUY,  // 交易-买
    TRADE_SELL, // 交易-卖
}
