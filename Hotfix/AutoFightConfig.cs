/// <summary>
/// One character's auto-fight settings, kept per uid by BattleManager.GetAutoBattleConfig.
/// No caller reads a setting from it yet, so it holds none.
/// </summary>
public class AutoFightConfig
{
}
