public enum MessageBoxType
{
    /// <summary>
    /// Confirm is 0 and is the default value.
    /// </summary>
    Confirm,    // 确认按钮
    Hint,       // 提示信息（无按钮）
}
