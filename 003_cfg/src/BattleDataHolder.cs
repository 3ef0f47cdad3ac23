/// <summary>
/// The state of the battle the player is in.
/// </summary>
public static class BattleDataHolder
{
    /// <summary>
    /// True from the battle's start until the map comes back.
    /// </summary>
    public static bool IsInBattle;
}
