/// <summary>
/// 圣诞活动时间段
/// </summary>
public enum ENUM_CHRISTMAS_STATE
{
    /// <summary>
    /// Values of ChristmasTime.Type as ChristmasManager.GetChristmasTime sets them: 0 while more
    /// than a day is left, 1 on the last day, 2 after the end.
    /// </summary>
    COMING = 0,
    WISH = 1,
    AWARD = 2,
}
