/// <summary>
/// 宠物相关
/// </summary>
public enum PET_TYPE_EVENT
{
    /// <summary>
    /// Implicit values from 0; the unused members keep their slots so later values do not shift.
    /// </summary>
    BOOK,               // 图鉴状态
    SHOW_PETINFO,       // 显示宠物详情
    BP_REFRESH,         // 刷新
    BP_ADD,             // 步加点
    BP_RESET,           // 重置加点
    BP_GETPOINT,        // 获取点数
    RESET_FILE,         // 刷新档案
    REPLACE,            // 替换
    RESETING,           // 重生
    RESETMUTATION,      // 重置突变
    /// <summary>
    /// Still occupies value 10; removing it would renumber every later member.
    /// </summary>
    PET_SOLDER,         // 不再需要
    CLOSE_PET_INFO,     // 关闭宠物详情
    RIDE_PET_STATE,     // 骑乘状态
    PET_PRAY,           // 祈祷
    PET_BOND,           // 不再需要
    PET_POLISHING,      // ①精磨1/3 ②参考刷新属性 ③图标闪绿
    PET_REFORM_RESETING,// 重置突变--②刷新上下限属性 ③图标闪绿
    PET_REFORM,         // 突变强化
    PET_REFORM_REPLACE, // 替换--②刷新永久属性 ③图标闪绿
    PET_COLLECT,        // 图鉴变化
    PET_COLLECTION,     // 宠物收藏图鉴
}
