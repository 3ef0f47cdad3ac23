/// <summary>
/// 道具类型
/// </summary>
public enum EItemType
{
    /// <summary>
    /// The item table's type of the pet exp fruit (1003), 宠物道具 in the item type table (0 is a sword's).
    /// </summary>
    petexp = 44,     // 宠物经验道具
}
