/// <summary>
/// 小地图相关
/// </summary>
public enum MINI_MAP_TYPE_EVENT
{
    /// <summary>
    /// Implicit values from 0; add new members at the end to keep existing values stable.
    /// </summary>
    UPDATE,             // 刷新
    UPDATE_MIN,         // 刷新迷你地图
    MAP_CHANGE,         // 切换地图
    MIMICHAT_EXPAND,    // 聊天展开
    ACOUSTIC_SHOW,      // 显示声音
}
