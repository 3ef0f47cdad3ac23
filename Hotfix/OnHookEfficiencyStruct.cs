#region OnHookEfficiencyContent，挂机效率
using Global;
using System;

/// <summary>
/// 挂机效率
/// </summary>
public struct OnHookEfficiencyStruct
{
    /// <summary>
    /// Default struct has a null name, icon path and callback.
    /// </summary>
    public int id;              // 编号
    public string name;         // 名称
    public string iconPath;     // 图片
    /// <summary>
    /// Raw integer, not yet a percentage; convert before display.
    /// </summary>
    public int value;           // 值（未转成百分比）
    public int countDownTime;   // 倒计时时间
    /// <summary>
    /// Callback may be null; check before invoking when the countdown ends.
    /// </summary>
    public Action callback;     // 倒计时结束回调
}
#endregion
