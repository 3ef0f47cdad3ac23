/// <summary>
/// 该页面事件
/// </summary>
public enum MAKE_RUNESTONE_TYPE_EVENT
{
    /// <summary>
    /// 锁定选项选择界面
    /// </summary>
    BTN_LOCK,
    /// <summary>
    /// 解锁选项选择界面
    /// </summary>
    BTN_UNLOCK,
    /// <summary>
    /// 刷新选项选择界面
    /// </summary>
    BTN_REFRESH,
    /// <summary>
    /// 不刷新选项选择界面
    /// </summary>
    BTN_UNREFRESH
}
