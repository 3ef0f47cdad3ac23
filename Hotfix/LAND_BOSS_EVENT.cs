/// <summary>
/// 该页面事件
/// </summary>
public enum LAND_BOSS_EVENT
{
    /// <summary>
    /// 刷新界面显示信息
    /// </summary>
    REFRESH_VIEW,
}
