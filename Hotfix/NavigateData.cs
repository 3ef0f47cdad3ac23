/// <summary>
/// 导航数据
/// </summary>
internal struct NavigateData
{
    /// <summary>
    /// Plain value type; copies are independent, so changing a copy leaves the original untouched.
    /// </summary>
    public UnityEngine.Quaternion rotation;     // 朝向
    public UnityEngine.Vector3 WorldPostion;    // 世界坐标
}
