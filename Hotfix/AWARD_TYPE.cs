/// <summary>
/// 奖励类型
/// </summary>
public enum AWARD_TYPE
{
    /// <summary>
    /// Award data types as Com_PetAndItem.SetData reads them: 1 item, 3 currency.
    /// </summary>
    ITEM = 1,
    CURRENCY = 3,
}
