/// <summary>
/// 选择界面打开来源
/// </summary>
public enum SELECTPANEL_OPEN_FROM
{
    /// <summary>
    /// Implicit values from 0 in declaration order.
    /// </summary>
    BACK,           // 背包
    PLAYERINFO,     // 人物信息
}
