/// <summary>
/// 消耗类型（道具或货币）
/// </summary>
public enum CurrencyType
{
    /// <summary>
    /// Award data types as Com_PetAndItem.SetData reads them: 1 item, 3 currency.
    /// </summary>
    Item = 1,
    Currency = 3,
}
