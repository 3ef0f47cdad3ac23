/*
 * Loads one asset per GameObject through ResourceManager and releases it when the next load starts
 * or the component is destroyed. Get finds or attaches the single loader on a GameObject.
 * LoadAsset and LoadAssetAsync both call Clear first, so a pending async handle or a previously
 * held asset is released before a new one is requested. The async path stores the caller's
 * callback and handle until onAssetLoaded runs.
 */
using System;
using UnityEngine;

public class AssetLoader : MonoBehaviour
{
    int handle;
    UnityEngine.Object asset;
    Action<UnityEngine.Object> callBack;

    /// <summary>
    /// Returns null for a null GameObject; otherwise reuses an existing loader so repeated calls on
    /// one object share the same held asset.
    /// </summary>
    public static AssetLoader Get(GameObject gameObject)
    {
        if (gameObject == null)
        {
            return null;
        }

        AssetLoader loader = gameObject.GetComponent<AssetLoader>();
        if (loader == null)
        {
            loader = gameObject.AddComponent<AssetLoader>();
        }
        return loader;
    }

    public UnityEngine.Object LoadAsset(string path, Type type)
    {
        Clear();
        asset = ResourceManager.Instance.LoadAsset(path, type);
        return asset;
    }

    public void LoadAssetAsync(string path, Type type, Action<UnityEngine.Object> onLoadCallBack)
    {
        Clear();
        callBack = onLoadCallBack;
        // The handle is kept so Clear can cancel this request if another load or destruction
        // happens before the callback fires.
        handle = ResourceManager.Instance.LoadAssetAsync(path, type, onAssetLoaded);
    }

    void onAssetLoaded(UnityEngine.Object obj)
    {
        // The handle is zeroed before the callback runs, so a Clear reached from inside the
        // callback does not try to remove a request that has already finished.
        handle = 0;
        asset = obj;
        // The field is emptied before invoking, because the callback may start a new async load
        // that stores its own callback, which must not then be wiped.
        var temp = callBack;
        callBack = null;
        if (temp != null)
        {
            temp(obj);
        }
    }

    /// <summary> 释放 </summary>
    public void Clear()
    {
        // Zero means no request is pending.
        if (handle != 0)
        {
            ResourceManager.Instance.RemoveAssetLoadHandle(handle);
            handle = 0;
        }

        if (asset != null)
        {
            ResourceManager.Instance.DisposeAsset(asset);
            asset = null;
        }
        callBack = null;
    }

    void OnDestroy() {
        Clear();
    }
}
