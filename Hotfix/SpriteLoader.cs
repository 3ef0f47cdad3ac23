using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads a sprite by path for the Image or SpriteRenderer on its GameObject and holds it until
/// the next load, SetToNull or its destruction, which release it.
/// </summary>
public class SpriteLoader : MonoBehaviour
{
    public ResourceManager resMgr;

    private int handle;
    private Sprite sprite;
    private bool nativeSize;

    private ResourceManager manager => resMgr ?? ResourceManager.Instance;

    public static SpriteLoader Get(GameObject gameObject)
    {
        if (gameObject == null)
        {
            return null;
        }
        SpriteLoader loader = gameObject.GetComponent<SpriteLoader>();
        if (loader == null)
        {
            loader = gameObject.AddComponent<SpriteLoader>();
        }
        return loader;
    }

    /// <summary>
    /// Loads the sprite (on the next frame when asyncLoad), sets it on the GameObject's Image or
    /// SpriteRenderer when autoSet, then calls back.
    /// </summary>
    public SpriteLoader LoadSprite(string path, Action<Sprite> callBack = null, bool autoSet = true, bool asyncLoad = true)
    {
        release();
        if (asyncLoad)
        {
            handle = manager.LoadAssetAsync(path, typeof(Sprite), obj =>
            {
                handle = 0;
                onLoaded(obj as Sprite, callBack, autoSet);
            });
        }
        else
        {
            onLoaded(manager.LoadAsset(path, typeof(Sprite)) as Sprite, callBack, autoSet);
        }
        return this;
    }

    private void onLoaded(Sprite loaded, Action<Sprite> callBack, bool autoSet)
    {
        sprite = loaded;
        if (autoSet)
        {
            SetSprite(loaded);
        }
        callBack?.Invoke(loaded);
    }

    public void SetSprite(Sprite value)
    {
        Image image = GetComponent<Image>();
        if (image != null)
        {
            image.sprite = value;
            if (nativeSize && value != null)
            {
                image.SetNativeSize();
            }
            return;
        }
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            spriteRenderer.sprite = value;
        }
    }

    /// <summary>
    /// Sizes the Image to its sprite, now and on each later load.
    /// </summary>
    public SpriteLoader SetNativeSize(bool native = true)
    {
        nativeSize = native;
        if (native && sprite != null)
        {
            SetSprite(sprite);
        }
        return this;
    }

    public void SetToNull()
    {
        release();
        SetSprite(null);
    }

    private void release()
    {
        if (handle != 0)
        {
            manager.RemoveAssetLoadHandle(handle);
            handle = 0;
        }
        if (sprite != null)
        {
            manager.DisposeAsset(sprite);
            sprite = null;
        }
    }

    private void OnDestroy()
    {
        release();
    }
}

public static class SpriteLoaderExtension
{
    /// <summary>
    /// Loads a sprite of the project ("assets/res/...") onto the component's GameObject.
    /// </summary>
    public static SpriteLoader LoadSpriteFromProject(this Component component, string path, Action<Sprite> callBack = null, bool autoSet = true, bool asyncLoad = true)
    {
        SpriteLoader loader = SpriteLoader.Get(component.gameObject);
        loader.resMgr = ResourceManager.Instance;
        return loader.LoadSprite(path, callBack, autoSet, asyncLoad);
    }
}
