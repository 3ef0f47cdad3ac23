/// <summary>
/// 交易记录物品类型
/// </summary>
public enum ENUM_TYPE
{
    /// <summary>
    /// 1 is an item, as for stall commodities (SHELF_TYPE); other records are pets.
    /// </summary>
    Item = 1,
}
