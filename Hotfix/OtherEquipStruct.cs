using Proto;

#region PetData，守護兽

/// <summary>
/// 资料与Proto描述不意的统一使用struct来使用
/// 跨地图不会有这个系统
/// </summary>
public struct OtherEquipStruct
{
    /// <summary>
    /// Default struct leaves itemData, type and uid null.
    /// </summary>
    public Proto_ItemData itemData; // 物品数据
    public string type;             // 物品类型
    public string uid;              // 物品uid
}
#endregion
