/// <summary>
/// 战斗指令执行状态
/// </summary>
public enum RunningStatus
{
    /// <summary>
    /// Playback was stopped (battle left or torn down); actions check it to stop early.
    /// </summary>
    Stop,
    /// <summary>
    /// Between commands: a battle is on and no action string plays.
    /// </summary>
    Ready,
    Running,
}
