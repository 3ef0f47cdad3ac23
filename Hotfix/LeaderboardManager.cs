/// <summary>
/// The leaderboards: opens their screen (from the HUD's top button).
/// </summary>
public class LeaderboardManager : Manager<LeaderboardManager>
{

    public void OpenLeaderboard(bool fromActivity)
    {
        UIManager.GetUIPanel<LeaderboardPanel>().Open();
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
    }
}
