/// <summary>
/// 奖励类型
/// </summary>
public enum AwardType
{
    /// <summary>
    /// Award data types as Com_PetAndItem.SetData reads them: 1 item.
    /// </summary>
    ITEM = 1,
}
