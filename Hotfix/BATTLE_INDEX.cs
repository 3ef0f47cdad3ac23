/// <summary>
/// 战斗配置序号
/// </summary>
public enum BATTLE_INDEX
{
    /// <summary>
    /// ONE is 0 (player, BattleManager.GetAutoConfig type 0) and TWO is 1 (pet).
    /// </summary>
    ONE = 0,
    TWO = 1,
}
