/// <summary>
/// BattleDataHolder's selected fighter.
/// </summary>
public static partial class BattleDataHolder
{
    /// <summary>The fighter whose marker is shown as selected.</summary>
    public static BattleUnitUI LastUnit;
}
