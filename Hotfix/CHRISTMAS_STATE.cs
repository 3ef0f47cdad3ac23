/// <summary>
/// 圣诞许愿状态
/// </summary>
public enum CHRISTMAS_STATE
{
    /// <summary>
    /// Implicit values from 0 in declaration order; ChristmasPanel tests State >= WISH, so the
    /// order INIT, WISH, FINISH matters.
    /// </summary>
    INIT,       // 未许愿
    WISH,       // 已许愿
    FINISH,     // 已完成
}
