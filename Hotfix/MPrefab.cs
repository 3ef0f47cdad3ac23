using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// A prefab asset and the one instance made from it. The asset loads at construction (at once, or
/// on a later frame when asynCreate); the instance is made when the asset is ready if
/// createInstanceImmediate, else on CreateInstance. Destroy drops the instance and the asset.
/// </summary>
public class MPrefab
{
    public GameObject gameObject { get; private set; }
    public bool isDestroyed { get; private set; }

    private Object asset;
    private int loadHandle;
    private bool createInstanceImmediate;
    private Action<MPrefab> assetReadyCallBack;

    public MPrefab(string resPath, Action<MPrefab> assetReadyCallBack = null, bool asynCreate = false, bool createInstanceImmediate = true)
    {
        this.assetReadyCallBack = assetReadyCallBack;
        this.createInstanceImmediate = createInstanceImmediate;
        if (asynCreate)
        {
            loadHandle = ResourceManager.Instance.LoadAssetAsync(resPath, typeof(GameObject), onAssetLoaded);
        }
        else
        {
            onAssetLoaded(ResourceManager.Instance.LoadAsset(resPath, typeof(GameObject)));
        }
    }

    private void onAssetLoaded(Object obj)
    {
        loadHandle = 0;
        if (isDestroyed || obj == null)
        {
            return;
        }
        asset = obj;
        if (createInstanceImmediate)
        {
            CreateInstance();
        }
        assetReadyCallBack?.Invoke(this);
    }

    /// <summary>
    /// Makes the instance once the asset is loaded; false while it is not, or when one exists.
    /// </summary>
    public virtual bool CreateInstance()
    {
        if (asset == null || gameObject != null || isDestroyed)
        {
            return false;
        }
        gameObject = Object.Instantiate(asset as GameObject);
        return true;
    }

    public void Destroy()
    {
        if (isDestroyed)
        {
            return;
        }
        isDestroyed = true;
        OnDestroy();
    }

    protected virtual void OnDestroy()
    {
        if (loadHandle != 0)
        {
            ResourceManager.Instance.RemoveAssetLoadHandle(loadHandle);
            loadHandle = 0;
        }
        if (gameObject != null)
        {
            Object.Destroy(gameObject);
            gameObject = null;
        }
        if (asset != null)
        {
            ResourceManager.Instance.DisposeAsset(asset);
            asset = null;
        }
        assetReadyCallBack = null;
    }
}
