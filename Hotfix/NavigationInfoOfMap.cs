/// <summary>
/// 地图导航信息
/// </summary>
public struct NavigationInfoOfMap
{
    /// <summary>
    /// Struct fields default to null strings and 0 type when not set.
    /// </summary>
    public string Name;         // 名称
    public MapPoint MapPoint;   // 地图坐标
    public string NpcName;      // NPC名称
    public int Type;            // 类型
}
