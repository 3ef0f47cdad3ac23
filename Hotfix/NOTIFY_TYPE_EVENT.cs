/// <summary>
/// 消息通知类型
/// </summary>
public enum NOTIFY_TYPE_EVENT
{
    /// <summary>
    /// Implicit values from 0 in declaration order.
    /// </summary>
    NEW_CODE_MESSAGE,   // 类型(CODE):类型(MESSAGE)
    NEW_MESSAGE,        // 类型(MESSAGE)
    HINT_MESSAGE,       // 游戏中提醒消息
    BROADCAST_ADD,     // 广播消息
    MESSAGE_BOX,       // 验证码消息框
}
