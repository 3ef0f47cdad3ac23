/*
 * Reads a binary table of static picture records once into a static dictionary keyed by Id, then
 * serves lookups and sprite loads by picture id through ResourceManager. Init returns early while
 * the table exists, and Destroy nulls the table so a later Init reloads it. Every lookup needs
 * Init to have run first. When a picture id is not found, the methods return the default struct, a
 * null path, a null sprite, or handle 0 with the callback given null, or they clear the target's
 * SpriteLoader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public struct StaticPicInfo
{
    /// <summary>
    /// Default has Id 0, so IsValid reports false for a missed lookup. A stored record whose Id is
    /// 0 also reports false.
    /// </summary>
    public static readonly StaticPicInfo Default;
    public UInt32 Id;
    public string assetPath;
    public int width, height;
    public float pivotx;
    public float pivoty;
    public Byte atarix, atariy;
    public UInt16 hit;

    public bool IsValid
    {
        get { return Id != 0; }
    }
}


public class ExternalAbManager
{
    const string picInfoPath = "assets/res/staticpicdata/staticpicinfo.bytes";

    public static ResourceManager ResMgr { get; private set; }

    static Dictionary<uint, StaticPicInfo> dicAllStaticPicInfo;

    public static void Init()
    {
        if (dicAllStaticPicInfo != null) return;

        ResMgr = ResourceManager.Instance;

        AnimationGroupData.Init();

        dicAllStaticPicInfo = new Dictionary<uint, StaticPicInfo>();
        TextAsset ta = ResMgr.LoadAsset(picInfoPath, typeof(TextAsset)) as TextAsset;
        if (ta != null)
        {
            onDataLoaded(ta.bytes);
        }
        ResMgr.DisposeAsset(ta);
    }

    /// <summary>
    /// The layout is an Int32 count followed by records of UInt32 Id, a length-prefixed string, two
    /// Int32 sizes, two Singles for pivot, two Bytes and a UInt16, all read little-endian. A
    /// repeated Id makes Add throw, which stops reading the remaining records.
    /// </summary>
    static void onDataLoaded(byte[] bytes)
    {
        BinaryReader br = new BinaryReader(new MemoryStream(bytes));
        int count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            StaticPicInfo info = new StaticPicInfo();
            info.Id = br.ReadUInt32();
            info.assetPath = br.ReadString();
            info.width = br.ReadInt32();
            info.height = br.ReadInt32();
            info.pivotx = br.ReadSingle();
            info.pivoty = br.ReadSingle();
            info.atarix = br.ReadByte();
            info.atariy = br.ReadByte();
            info.hit = br.ReadUInt16();

            // Paths are normalised to forward slashes, so "a\b.png" is stored as "a/b.png".
            info.assetPath = info.assetPath.Replace("\\", "/");

            dicAllStaticPicInfo.Add(info.Id, info);
        }
        br.Close();
    }

    public static StaticPicInfo GetStaticPicInfo(uint picId)
    {
        StaticPicInfo resultInfo;
        if (dicAllStaticPicInfo.TryGetValue(picId, out resultInfo))
        {
            return resultInfo;
        }

        return StaticPicInfo.Default;
    }

    public static string GetStaticPicPath(uint picId)
    {
        StaticPicInfo info;
        if (dicAllStaticPicInfo.TryGetValue(picId, out info))
        {
            return info.assetPath;
        }
        return null;
    }

    /// <summary>
    /// Returns the handle from ResMgr, which RemoveLoad accepts. An unknown id invokes the callback
    /// at once with null and returns 0.
    /// </summary>
    public static int LoadSpriteAsync(uint picId, Action<UnityEngine.Object> onLoadCallBack)
    {
        StaticPicInfo info;
        if (!dicAllStaticPicInfo.TryGetValue(picId, out info))
        {
            if(onLoadCallBack != null) onLoadCallBack(null);
            return 0;
        }
        return ResMgr.LoadAssetAsync(info.assetPath, typeof(Sprite), onLoadCallBack);
    }

    public static int LoadSpriteAsSoon(uint picId, Action<UnityEngine.Object> onLoadCallBack)
    {
        StaticPicInfo info;
        if (!dicAllStaticPicInfo.TryGetValue(picId, out info))
        {
            if (onLoadCallBack != null) onLoadCallBack(null);
            return 0;
        }
        return ResMgr.LoadAssetAsSoon(info.assetPath, typeof(Sprite), onLoadCallBack);
    }

    public static Sprite LoadSprite(uint picId)
    {
        StaticPicInfo info;
        if (!dicAllStaticPicInfo.TryGetValue(picId, out info))
        {
            return null;
        }
        return ResMgr.LoadAsset(info.assetPath, typeof(Sprite)) as Sprite;
    }


    /// <summary>
    /// A null Image returns without touching any loader. An unknown id clears the loader's sprite
    /// instead, and resMgr is assigned before every load.
    /// </summary>
    public static void LoadSpriteAsync(Image img, uint picId)
    {
        if (img == null) return;

        SpriteLoader loader = SpriteLoader.Get(img.gameObject);
        StaticPicInfo info;
        if (!dicAllStaticPicInfo.TryGetValue(picId, out info))
        {
            loader.SetToNull();
            return;
        }
        loader.resMgr = ResMgr;
        loader.LoadSprite(info.assetPath);
    }
    /// <summary>
    /// 异步加载sprite
    /// </summary>
    public static void LoadSpriteAsync(Image img, string spritePath)
    {
        if (img == null) return;

        SpriteLoader loader = SpriteLoader.Get(img.gameObject);
        loader.resMgr = ResMgr;
        loader.LoadSprite(spritePath);
    }

    public static void LoadSpriteAsync(SpriteRenderer renderer, uint picId)
    {
        if (renderer == null) return;

        SpriteLoader loader = SpriteLoader.Get(renderer.gameObject);
        StaticPicInfo info;
        if (!dicAllStaticPicInfo.TryGetValue(picId, out info))
        {
            loader.SetToNull(); 
            return;
        }

        loader.resMgr = ResMgr;
        loader.LoadSprite(info.assetPath);
    }

    public static void DisposeAsset(UnityEngine.Object obj)
    {
        ResMgr.DisposeAsset(obj);
    }

    public static void RemoveLoad(int handle)
    {
        ResMgr.RemoveAssetLoadHandle(handle);
    }

    public static void Destroy()
    {
        AnimationGroupData.StaticDestroy();

        dicAllStaticPicInfo = null;
        ResMgr = null;
    }
}
