/// <summary>
/// 消耗/奖励类型
/// </summary>
public enum ItemAwardType
{
    /// <summary>
    /// Award data types as Com_PetAndItem.SetData reads them: 1 item, 3 currency.
    /// </summary>
    Item = 1,
    Currency = 3,
}
