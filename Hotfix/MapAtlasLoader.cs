using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// One map sprite atlas: Load starts loading it through ResourceManager, LoadSprite hands out a
/// sprite by id (at once once the atlas is in, else when it arrives); a handle cancels a waiting
/// request. Clear and Destroy release the atlas.
/// </summary>
public class MapAtlasLoader
{
    private SpriteAtlas atlas;
    private int atlasHandle;
    private int nextHandle;
    private readonly Dictionary<int, (uint id, Action<Sprite> callBack)> waiting = new Dictionary<int, (uint, Action<Sprite>)>();

    public void Load(string path)
    {
        Clear();
        atlasHandle = ResourceManager.Instance.LoadAssetAsync(path, typeof(SpriteAtlas), onAtlasLoaded);
    }

    private void onAtlasLoaded(UnityEngine.Object asset)
    {
        atlasHandle = 0;
        atlas = asset as SpriteAtlas;
        var requests = new List<(uint id, Action<Sprite> callBack)>(waiting.Values);
        waiting.Clear();
        foreach (var request in requests)
        {
            request.callBack?.Invoke(atlas?.GetSprite(request.id.ToString()));
        }
    }

    /// <summary>
    /// 0 when the sprite was handed out at once.
    /// </summary>
    public int LoadSprite(uint spriteId, Action<Sprite> callBack)
    {
        if (atlas != null)
        {
            callBack?.Invoke(atlas.GetSprite(spriteId.ToString()));
            return 0;
        }
        waiting[++nextHandle] = (spriteId, callBack);
        return nextHandle;
    }

    public void RemoveLoadHandle(int handle)
    {
        waiting.Remove(handle);
    }

    public void Clear()
    {
        if (atlasHandle != 0)
        {
            ResourceManager.Instance.RemoveAssetLoadHandle(atlasHandle);
            atlasHandle = 0;
        }
        if (atlas != null)
        {
            ResourceManager.Instance.DisposeAsset(atlas);
            atlas = null;
        }
        waiting.Clear();
    }

    public void Destroy()
    {
        Clear();
    }
}
