using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Loads the game's assets by project path ("assets/res/...") through the engine's asset loading.
/// Loaded assets are kept per path and type and counted: each load adds one, DisposeAsset takes one
/// off and the last one unloads the asset. Asynchronous loads end on the next frame; a handle is
/// what RemoveAssetLoadHandle cancels.
/// </summary>
public class ResourceManager
{
    private static ResourceManager instance;
    public static ResourceManager Instance => instance ?? (instance = new ResourceManager());

    /// <summary>
    /// True while assets are still being downloaded after the start (HotfixUpdateManager).
    /// </summary>
    public static bool HaveAssetMiss;

    private class LoadedAsset
    {
        public Object asset;
        public int refCount;
    }

    private class LoadRequest
    {
        public string path;
        public Type type;
        public Action<Object> callBack;
    }

    private readonly Dictionary<string, LoadedAsset> loaded = new Dictionary<string, LoadedAsset>();
    private readonly Dictionary<Object, string> loadedKeys = new Dictionary<Object, string>();
    private readonly Dictionary<int, LoadRequest> requests = new Dictionary<int, LoadRequest>();
    private readonly List<int> requestOrder = new List<int>();
    private int handleSpawn;

    public Object LoadAsset(string path, Type type = null)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        if (type == null)
        {
            type = typeof(Object);
        }
        string key = type.FullName + "|" + path.ToLowerInvariant();
        if (loaded.TryGetValue(key, out LoadedAsset info) && info.asset != null)
        {
            info.refCount++;
            return info.asset;
        }
        Object asset = EngineHost.LoadAsset(path.ToLowerInvariant(), type);
        if (asset == null)
        {
            Debug.LogError(string.Format("资源不存在:{0}", path));
            return null;
        }
        loaded[key] = new LoadedAsset { asset = asset, refCount = 1 };
        loadedKeys[asset] = key;
        return asset;
    }

    /// <summary>
    /// Loads on the next frame and then calls back (with null when the asset is missing).
    /// Returns the handle of the pending load, never 0.
    /// </summary>
    public int LoadAssetAsync(string path, Type type, Action<Object> callBack)
    {
        if (++handleSpawn == 0)
        {
            ++handleSpawn;
        }
        requests[handleSpawn] = new LoadRequest { path = path, type = type, callBack = callBack };
        requestOrder.Add(handleSpawn);
        EngineHost.FrameUpdate -= onFrame;
        EngineHost.FrameUpdate += onFrame;
        return handleSpawn;
    }

    /// <summary>
    /// Loads at once and calls back before returning; nothing stays pending, so the handle is 0.
    /// </summary>
    public int LoadAssetAsSoon(string path, Type type, Action<Object> callBack)
    {
        Object asset = LoadAsset(path, type);
        callBack?.Invoke(asset);
        return 0;
    }

    public void RemoveAssetLoadHandle(int handle)
    {
        if (requests.Remove(handle))
        {
            requestOrder.Remove(handle);
        }
    }

    public void DisposeAsset(Object asset)
    {
        if (asset is null || !loadedKeys.TryGetValue(asset, out string key))
        {
            return;
        }
        LoadedAsset info = loaded[key];
        if (--info.refCount > 0)
        {
            return;
        }
        loaded.Remove(key);
        loadedKeys.Remove(asset);
        if (asset is GameObject && asset != null)
        {
            Object.Destroy(asset);
        }
    }

    /// <summary>
    /// The bundle of the given name: its assets load by their project paths.
    /// </summary>
    public Resource LoadResByABName(string abName)
    {
        return new Resource(abName);
    }

    /// <summary>
    /// The file an asset is read from: each asset is a file of its own here, known when it lies in
    /// the asset folders or is still downloading; null otherwise.
    /// </summary>
    public BundleData GetBundleData(string assetPath)
    {
        string path = assetPath.ToLowerInvariant();
        if (LocalFileStructure.Instance.IsWaitLoad(path) || IsFileInAssetPath(path))
            return new BundleData(path);
        return null;
    }

    /// <summary>True when the file is in the asset folders and no longer downloading.</summary>
    public bool IsExistBundleInAssetPath(string name)
    {
        return !LocalFileStructure.Instance.IsWaitLoad(name) && IsFileInAssetPath(name);
    }

    /// <summary>
    /// True when the asset is still downloading and the downloader now takes it first, so its user
    /// may wait for it.
    /// </summary>
    public bool CanWaitDownLoading(string assetPath)
    {
        return LocalFileStructure.Instance.LoadAsSoon(assetPath.ToLowerInvariant());
    }

    private static bool IsFileInAssetPath(string path)
    {
        return File.Exists(Path.Combine(FileUtil.AssetPath, path)) || File.Exists(Path.Combine(EngineHost.AssetRoot, path));
    }

    private void onFrame(float deltaTime)
    {
        // Only the loads queued before this frame end now; loads started from a callback wait
        // for the next frame.
        int[] handles = requestOrder.ToArray();
        requestOrder.Clear();
        foreach (int handle in handles)
        {
            if (!requests.TryGetValue(handle, out LoadRequest request))
            {
                continue;
            }
            requests.Remove(handle);
            Object asset = LoadAsset(request.path, request.type);
            // Each load's user is called on its own: one that throws is logged and the others still get theirs.
            try { request.callBack?.Invoke(asset); } catch (Exception e) { Debug.LogException(e); }
        }
        if (requestOrder.Count == 0)
        {
            EngineHost.FrameUpdate -= onFrame;
        }
    }
}

/// <summary>
/// A loaded bundle that its users hold by reference count.
/// </summary>
public class Resource
{
    public string Name { get; private set; }
    public int ReferenceCount { get; private set; }

    public Resource(string name)
    {
        Name = name;
    }

    public void AddReference()
    {
        ReferenceCount++;
    }

    public void SubReference()
    {
        if (ReferenceCount > 0)
        {
            ReferenceCount--;
        }
    }

    public T GetAsset<T>(string path) where T : Object
    {
        return ResourceManager.Instance.LoadAsset(path, typeof(T)) as T;
    }
}
