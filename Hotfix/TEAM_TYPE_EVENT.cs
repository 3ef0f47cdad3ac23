/// <summary>
/// 队伍相关
/// </summary>
public enum TEAM_TYPE_EVENT
{
    /// <summary>
    /// The only event callers name.
    /// </summary>
    MULTI,      // 多开队伍刷新
}
