// Stand-in for the Unity engine: QualitySettings and GUIUtility (settings kept as values; the copy
// buffer is a process-wide string).
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
        static int level;
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }
}
