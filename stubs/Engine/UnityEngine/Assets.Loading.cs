// Stand-in for the Unity engine: asset loading. Resources, AssetBundle and their async requests all end in
// EngineHost.LoadAsset, which reads from the folder EngineHost.AssetRoot (see ViewFile for prefabs).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        internal Object result;
        public Object asset => result;
    }
    public class AssetBundleRequest : ResourceRequest
    {
        internal Object[] results;
    }
    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle bundle;
    }

    // Resources.Load("UI/Panel") reads assets/resources/ui/panel.<ext> under EngineHost.AssetRoot.
    public static class Resources
    {
        internal const string Folder = "assets/resources/";
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance) => EngineHost.LoadAsset(Folder + path, systemTypeInstance, true);
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var r = new ResourceRequest { result = Load(path, type) };
            EngineHost.CompleteNextFrame(r);
            return r;
        }
        public static T[] LoadAll<T>(string path) where T : Object { var o = Load<T>(path); return o != null ? new[] { o } : new T[0]; }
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
        string[] assetNames = new string[0];

        static AssetBundle Open(string path)
        {
            if (path == null || !File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            var b = new AssetBundle { name = Path.GetFileName(path) };
            loaded.Add(b);
            return b;
        }
        public static AssetBundle LoadFromFile(string path) => Open(path);
        public static AssetBundle LoadFromFile(string path, uint crc) => Open(path);
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset) => Open(path);
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => LoadFromFileAsync(path, 0, 0);
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) => LoadFromFileAsync(path, crc, 0);
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset)
        {
            var r = new AssetBundleCreateRequest { bundle = Open(path) };
            EngineHost.CompleteNextFrame(r);
            return r;
        }

        public bool Contains(string name) => EngineHost.ResolveAsset(name) != null;
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public Object LoadAsset(string name, Type type) => EngineHost.LoadAsset(name, type);
        public AssetBundleRequest LoadAssetAsync<T>(string name) => LoadAssetAsync(name, typeof(T));
        public AssetBundleRequest LoadAssetAsync(string name) => LoadAssetAsync(name, typeof(Object));
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var r = new AssetBundleRequest { result = LoadAsset(name, type) };
            EngineHost.CompleteNextFrame(r);
            return r;
        }
        public T[] LoadAllAssets<T>() where T : Object => new T[0];
        public Object[] LoadAllAssets() => new Object[0];
        public Object[] LoadAllAssets(Type type) => new Object[0];
    }
}
