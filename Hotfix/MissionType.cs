/// <summary>
/// 任务类型
/// </summary>
public enum MissionType
{
    /// <summary>
    /// Original is 0 and is the default.
    /// </summary>
    Original, // 原任务（流星 -> 幻想之星）
    New,      // 新任务（除了上面的 -> 强等的都算）
}
