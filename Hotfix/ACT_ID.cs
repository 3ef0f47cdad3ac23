/// <summary>
/// 活动ID
/// </summary>
public enum ACT_ID
{
    /// <summary>
    /// Activity config 28 is the Christmas activity (ChristmasManager reads its show end).
    /// </summary>
    CHRISTMAS = 28,     // 圣诞活动
}
