/// <summary>
/// The leaderboards: opens their screen (from the HUD's top button).
/// </summary>
public class LeaderboardManager : Manager<LeaderboardManager>
{
    /// <summary>Whether the screen was last opened from an activity rather than from the HUD.</summary>
    public bool FromActivity;

    public void OpenLeaderboard(bool fromActivity)
    {
        FromActivity = fromActivity;
        UIManager.GetUIPanel<LeaderboardPanel>().Open();
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
    }
}
