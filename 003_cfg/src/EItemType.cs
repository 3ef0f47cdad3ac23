/// <summary>
/// 道具类型
/// </summary>
public enum EItemType
{
    /// <summary>
    /// No caller or table here gives the item type number, so the value is implicit from 0.
    /// </summary>
    petexp,     // 宠物经验道具
}
