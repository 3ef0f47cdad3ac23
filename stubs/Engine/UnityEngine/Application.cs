// Stand-in for the Unity engine: Application (paths under EngineHost.DataFolder, quit with wantsToQuit, log events).
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event Func<bool> wantsToQuit;
        public static event Action quitting;
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action<bool> focusChanged;

        static string Dir(params string[] parts)
        {
            var d = Path.Combine(EngineHost.DataFolder, Path.Combine(parts));
            Directory.CreateDirectory(d);
            return d.Replace('\\', '/');
        }
        public static string streamingAssetsPath => Dir("Data", "StreamingAssets");
        public static string persistentDataPath => Dir("persistent");
        public static string temporaryCachePath => Dir("temp");

        /// <summary>
        /// This is fixed at true, where Unity gives false in the editor outside play mode, and
        /// IsPlaying ignores its argument in the same way.
        /// </summary>
        public static bool isPlaying => true;
        public static bool IsPlaying(Object obj) => true;
        public static int targetFrameRate { get; set; } = -1;
        public static string productName { get; set; } = "Game";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void Quit() => Quit(0);
        /// <summary>
        /// The exit code is ignored here, whereas Unity hands it to the process when it quits.
        /// </summary>
        public static void Quit(int exitCode)
        {
            var handlers = wantsToQuit;
            if (handlers != null)
                foreach (Func<bool> h in handlers.GetInvocationList())
                    if (!h()) return;
            EngineHost.RequestQuit();
        }

        internal static void RaiseQuitting() => quitting?.Invoke();
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }
        internal static void ResetEvents() { wantsToQuit = null; quitting = null; focusChanged = null; }
    }
}
