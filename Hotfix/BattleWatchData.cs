/// <summary>
/// Empty data class with only a parameterless constructor.
/// </summary>
public class BattleWatchData
{
    public BattleWatchData() { }
}
