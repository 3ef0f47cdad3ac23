// Callers name OtherFunctionType without its namespace (and OnHookEfficiencyStruct uses Global).
global using Global;
namespace Global
{
    public enum OtherFunctionType
    {
        /// <summary>
        /// Implicit values from 0 in declaration order.
        /// </summary>
        BountyOffered,  // 悬赏
        DungeonEnter,   // 地城
        TowerEctype,    // 塔秘境
        HunderdDoJo,    // 百戦道場
        HunderdDoJoFloor, // 百戦道場樓層
        RubyTrial,       // 红玉试炼
    }
}
