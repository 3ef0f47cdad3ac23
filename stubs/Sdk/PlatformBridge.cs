// Stand-in for the native platform bridge (opening web pages in the system browser). Nothing is
// opened here: the url is logged and kept.
public static class PlatformBridge
{

    public static void OpenURL(string url)
    {
        UnityEngine.Debug.Log("PlatformBridge.OpenURL: " + url);
    }
}
