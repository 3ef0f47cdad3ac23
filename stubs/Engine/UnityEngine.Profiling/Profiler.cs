// Stand-in for the Unity engine: Profiler (samples are not recorded; memory figures come from the .NET runtime).
namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static bool enabled { get; set; }
        public static void BeginSample(string name) { }
        public static void BeginSample(string name, Object targetObject) { }
        public static void EndSample() { }
        public static long GetTotalAllocatedMemoryLong() => System.GC.GetTotalMemory(false);
        public static long GetTotalReservedMemoryLong() => System.GC.GetGCMemoryInfo().HeapSizeBytes;
        public static long GetMonoUsedSizeLong() => System.GC.GetTotalMemory(false);
        public static long GetMonoHeapSizeLong() => System.GC.GetGCMemoryInfo().HeapSizeBytes;
    }
}
