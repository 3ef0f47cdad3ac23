// Stand-in for the Unity engine: Debug, writing to the console and raising Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        internal static void Write(LogType type, string message, string stackTrace)
        {
            var w = type == LogType.Log ? Console.Out : Console.Error;
            w.WriteLine(type == LogType.Log ? message : type + ": " + message);
            Application.RaiseLog(message, stackTrace ?? "", type);
        }
        static string Str(object m) => m == null ? "Null" : m.ToString();

        /// <summary>
        /// Log and LogWarning hand an empty stack trace to logMessageReceived, while Unity by
        /// default passes one.
        /// </summary>
        public static void Log(object message) => Write(LogType.Log, Str(message), null);
        public static void LogWarning(object message) => Write(LogType.Warning, Str(message), null);
        public static void LogError(object message) => Write(LogType.Error, Str(message), Environment.StackTrace);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.ToString());
    }
}
