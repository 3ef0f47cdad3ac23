#region 神通需求
/// <summary>
/// 目标类型 -- MagicSkillConfig
/// </summary>
public enum MagicTarget
{
    /// <summary>
    /// Values are explicit, so members keep their numbers if reordered; new targets need an unused
    /// number.
    /// </summary>
    Self = 0,//自身
    Other = 1,//自身Z方
    AllSameSide = 2,//自身全体
    AllOtherSide = 3,//自身Z方全体
    All = 4,//全体
    None = 5,//自动
    OtherWithoutSelf = 6,//自身Z方除d
    WithoutSelfAndPet = 7,//除d及自身宠物
    WholeOtherSide = 8,//自身Z方全体
    Single = 9,//前排
    OneRow = 10,//某一排
    AllRows = 11,//各排
}
#endregion
