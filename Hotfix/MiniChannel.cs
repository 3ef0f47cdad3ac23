using UnityEngine;

/// <summary>
/// Flags enum: channels combine bitwise, e.g. world | team is 18.
/// </summary>
[System.Flags]
public enum MiniChannel
{
    system = 1,    // 系統頻道
    world = 2,     // 世界頻道
    family = 4,    // 家族頻道
    nearby = 8,    // 附近頻道
    team = 16,     // 隊伍頻道
    /// <summary>
    /// All is 0, so a bitwise test against All is always false; compare to All by equality instead.
    /// </summary>
    All = 0,       // 全頻道
}
