/// <summary>
/// 战斗指令执行状态
/// </summary>
public enum RunningStatus
{
    /// <summary>
    /// The only state callers name; actions check it to stop early.
    /// </summary>
    Stop,
}
