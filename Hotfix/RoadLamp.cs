/*
 * Builds a standalone sprite object for one road lamp and starts loading its sprite by id at once.
 * Destroy releases the load request, the loaded asset and the object.
 */
using System;
using UnityEngine;

/// <summary>
/// 路灯
/// </summary>
public class RoadLamp
{
    public uint id { get; private set; }

    private GameObject gameObject;
    private Transform transform;
    private SpriteRenderer spRender;
    private int loadHandle;
    private UnityEngine.Object asset;

    public RoadLamp(uint id)
    {
        this.id = id;
        gameObject = new GameObject(string.Format("RoadLamp_{0}", id));
        spRender = gameObject.AddComponent<SpriteRenderer>();
        transform = gameObject.transform;
        
        // The sprite path comes from putting the id into lampTexturePathF. The handle stays
        // non-zero until the callback runs, which lets Destroy cancel a pending load.
        loadHandle = ResourceManager.Instance.LoadAssetAsSoon(string.Format(lampTexturePathF, id), typeof(Sprite), onSpriteLoaded);
    }

    private void onSpriteLoaded(UnityEngine.Object obj)
    {
        loadHandle = 0;
        asset = obj;
        // A loaded object that is not a Sprite leaves the renderer empty, but the asset is still
        // kept for disposal.
        spRender.sprite = obj as Sprite;
    }

    public void SetParent(Transform parent, Vector3 localPos)
    {
        transform.SetParent(parent);
        transform.localPosition = localPos;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    public void Destroy()
    {
        if (loadHandle != 0)
        {
            ResourceManager.Instance.RemoveAssetLoadHandle(loadHandle);
            loadHandle = 0;
        }
        
        ResourceManager.Instance.DisposeAsset(asset);
        asset = null;
        
        if (gameObject != null)
        {
            GameObject.DestroyImmediate(gameObject);
            gameObject = null;
        }
        
        transform = null;
        spRender = null;
    }

    private const string lampTexturePathF = "assets/res/art/map/roadlamp/{0}.png";
}
