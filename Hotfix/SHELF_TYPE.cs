/// <summary>
/// 摊位商品类型
/// </summary>
public enum SHELF_TYPE
{
    /// <summary>
    /// Type 1 is an item (StallPanel sets Type = 1 for items, 2 for pets).
    /// </summary>
    SHELF_TYPE_ITEM = 1,
}
