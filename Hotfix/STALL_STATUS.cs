/// <summary>
/// 摊位状态
/// </summary>
public enum STALL_STATUS
{
    /// <summary>
    /// Status 1 shows the stall setup buttons (StallPanel), the state that OPENED names.
    /// </summary>
    STALL_STATUS_OPENED = 1,
}
