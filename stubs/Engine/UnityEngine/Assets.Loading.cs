// Stand-in for the Unity engine: asset loading. Resources and AssetBundle loads all end in
// EngineHost.LoadAsset, which reads from the folder EngineHost.AssetRoot (see ViewFile for prefabs).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // Resources.Load("UI/Panel") reads assets/resources/ui/panel.<ext> under EngineHost.AssetRoot.
    public static class Resources
    {
        internal const string Folder = "assets/resources/";
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance) => EngineHost.LoadAsset(Folder + path, systemTypeInstance, true);
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            EngineHost.CompleteNextFrame(op);
            return op;
        }
    }

    // A bundle here is a name for the files under AssetRoot: LoadAsset("assets/res/...") reads that file.
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> loaded = new List<AssetBundle>();

        static AssetBundle Open(string path)
        {
            if (path == null || !File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            var b = new AssetBundle { name = Path.GetFileName(path) };
            loaded.Add(b);
            return b;
        }

        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public Object LoadAsset(string name, Type type) => EngineHost.LoadAsset(name, type);
    }
}
