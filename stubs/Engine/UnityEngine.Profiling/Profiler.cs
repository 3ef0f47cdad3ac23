// Stand-in for the Unity engine: Profiler (samples are not recorded; memory figures come from the .NET runtime).
namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static bool enabled { get; set; }
    }
}
