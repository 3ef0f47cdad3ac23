/// <summary>
/// 摊位商品状态
/// </summary>
public enum SHELF_STATUS
{
    /// <summary>
    /// Implicit values from 0 in declaration order.
    /// </summary>
    SHELF_STATUS_NEW,   // 新加入，未发送
    SHELF_STATUS_ON,    // 已上架
    SHELF_STATUS_DOWN,  // 已下架
}
