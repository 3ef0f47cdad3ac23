// Stand-in for the Unity engine: PlayerPrefs, kept in the file playerprefs.txt under EngineHost.DataFolder
// (one "type key value" line per key, escaped), written on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class PlayerPrefsException : Exception { public PlayerPrefsException(string error) : base(error) { } }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, KeyValuePair<char, string>> values = new Dictionary<string, KeyValuePair<char, string>>();
        static string loadedFrom;
        static readonly object gate = new object();

        internal static void Forget() { lock (gate) loadedFrom = null; }
        static string FilePath => Path.Combine(EngineHost.DataFolder, "playerprefs.txt");
        static void Load()
        {
            var path = FilePath;
            if (loadedFrom == path) return;
            loadedFrom = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
            {
                var parts = line.Split(' ');
                if (parts.Length == 3 && parts[0].Length == 1)
                    values[Uri.UnescapeDataString(parts[1])] = new KeyValuePair<char, string>(parts[0][0], Uri.UnescapeDataString(parts[2]));
            }
        }
        public static void Save()
        {
            lock (gate)
            {
                Load();
                Directory.CreateDirectory(EngineHost.DataFolder);
                var sb = new StringBuilder();
                foreach (var kv in values)
                    sb.Append(kv.Value.Key).Append(' ').Append(Uri.EscapeDataString(kv.Key)).Append(' ').Append(Uri.EscapeDataString(kv.Value.Value)).Append('\n');
                File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
            }
        }
        static void Set(string key, char type, string value)
        {
            lock (gate) { Load(); values[key] = new KeyValuePair<char, string>(type, value); }
            Save();
        }
        static string Get(string key, char type)
        {
            lock (gate) { Load(); return values.TryGetValue(key, out var v) && v.Key == type ? v.Value : null; }
        }

        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => int.TryParse(Get(key, 'i'), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Set(key, 's', value ?? "");
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, 's') ?? defaultValue;
        public static bool HasKey(string key) { lock (gate) { Load(); return values.ContainsKey(key); } }
    }
}
