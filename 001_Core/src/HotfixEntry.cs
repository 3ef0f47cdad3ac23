/// <summary>
/// The entry of the hotfix assembly: Launcher.startGame calls Start once the dll is loaded.
/// </summary>
public static class HotfixEntry
{
    public static void Start()
    {
        UnityEngine.Debug.Log("HotfixEntry.Start");
    }
}
