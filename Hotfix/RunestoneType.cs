using UnityEngine;

/// <summary>
/// Runestone operation categories.
/// </summary>
public enum RunestoneType
{
    /// <summary>
    /// 镶嵌
    /// </summary>
    XiangQian,
    /// <summary>
    /// 虫族
    /// </summary>
    ChongZu,
    /// <summary>
    /// 古元
    /// </summary>
    GuYuan,
    /// <summary>
    /// 地晨
    /// </summary>
    DiChen,
    /// <summary>
    /// 升阶
    /// </summary>
    ShengJie
}
