/*
 * Keeps per-animation data for the client: a reference-counted cache of loaded animation groups, a
 * validity cache, the editable per-frame coordinate offsets, and two lookups built from config
 * tables at init. GetAnimationData hands out a group and adds a reference. RecycleAnimationData
 * drops it, moving a valid group to an idle pool so the next request reuses it without reloading
 * its info. The coordinate methods edit one dictionary in memory, which ReloadCoordInfo replaces
 * from disk and WriteCoordInfo saves. The setters first redirect an animation id to the config's
 * UseSprNo when one is mapped.
 */
using Hotfix.Core;
using cfg;
using cfg.Acessory;
using cfg.Other;
using System.Collections.Generic;
using UnityEngine;

public class AnimationManager : Manager<AnimationManager>
{
    /// <summary>
    /// Groups currently handed out with a live reference count, keyed by animation id.
    /// </summary>
    private Dictionary<uint, AnimationGroupData> dicAllAnimData;
    /// <summary>
    /// Valid groups whose references have all been released, or that IsValidAnim loaded;
    /// GetAnimationData moves them back into dicAllAnimData and only reloads their atlas.
    /// </summary>
    private Dictionary<uint, AnimationGroupData> dicIdleAnimData;
    /// <summary>
    /// Cached IsValidAnim results; a false result is only stored once ResourceManager.HaveAssetMiss
    /// is false, so a group can be re-checked while assets are still missing.
    /// </summary>
    private Dictionary<uint, bool> dicAnimValid;
    /// <summary>
    /// animId -&gt; animation info id -&gt; one offset per frame.
    /// </summary>
    private Dictionary<uint, Dictionary<int, Vector2[]>> dicAllAnimationCoordInfo;
    /// <summary>
    /// Accessory SprNo -&gt; UseSprNo; GetAccessoryId returns 0 for ids not in this map.
    /// </summary>
    private Dictionary<uint, uint> dicAccessoryMap;
    /// <summary>
    /// Id -&gt; mirror flag bits; only bit value 8 is read, by IsAdditiveEffect.
    /// </summary>
    private Dictionary<uint, ushort> dicMirrorData;

    protected override void OnInit()
    {
        base.OnInit();
        dicAllAnimData = new Dictionary<uint, AnimationGroupData>();
        dicIdleAnimData = new Dictionary<uint, AnimationGroupData>();
        dicAnimValid = new Dictionary<uint, bool>();
        dicAllAnimationCoordInfo = ClientResourceLoader.ReadCoordData();
        TbAccessoryConfig AcessoryConfigs = Manager<ConfigManager>.Instance.GetTbAccessoryConfig();
        dicAccessoryMap = new(AcessoryConfigs.DataList.Count);
        for (int i = 0, cnt = AcessoryConfigs.DataList.Count; i < cnt; i++)
        {
            AccessoryConfig config = AcessoryConfigs.DataList[i];
            dicAccessoryMap[(uint)config.SprNo] = (uint)config.UseSprNo;
        }
        List<AnimatorMirrorConfig> mirrorDatas = Manager<ConfigManager>.Instance.GetTbAnimatorMirrorConfig().DataList;
        int mirrorCount = mirrorDatas.Count;
        dicMirrorData = new(mirrorCount);
        for (int i = 0; i < mirrorCount; i++)
        {
            AnimatorMirrorConfig mirrorData = mirrorDatas[i];
            dicMirrorData[(uint)mirrorData.Id] = (ushort)mirrorData.Mirror;
        }
    }

    public Dictionary<int, Vector2[]> GetAnimationCoordInfo(uint animId)
    {
        Dictionary<int, Vector2[]> animCoordInfo;
        // Looks up animId as given, without the accessory redirect the setters apply.
        if (dicAllAnimationCoordInfo.TryGetValue(animId, out animCoordInfo))
        {
            return animCoordInfo;
        }

        return null;
    }

    public void SetAnimationCoordInfo(uint animId, int frameIndex, int animaInfoId, Vector2 value)
    {
        uint accessoryId = GetAccessoryId(animId);
        // An id mapped to a UseSprNo edits that id's coordinates instead of its own.
        animId = accessoryId == 0 ? animId : accessoryId;

        Dictionary<int, Vector2[]> animCoordInfo;
        if (dicAllAnimationCoordInfo.TryGetValue(animId, out animCoordInfo))
        {
            if (!animCoordInfo.ContainsKey(animaInfoId))
            {
                Debug.LogError($"未找到{animaInfoId}");
                return;
            }

            var AnimaInfo = animCoordInfo[animaInfoId];
            // If frameIndex is past the end, the array is grown instead. Example: length 3,
            // frameIndex 5 gives a new array of 6 with entries 0–2 copied, 3–4 zero, and 5 set to
            // value.
            if (AnimaInfo.Length > frameIndex)
            {
                AnimaInfo[frameIndex] = value;
            }
            else
            {
                var AnimaInfoNew = new Vector2[frameIndex + 1];

                for (int i = 0; i < AnimaInfoNew.Length; i++)
                {
                    if (AnimaInfo.Length > i)
                    {
                        AnimaInfoNew[i] = AnimaInfo[i];
                    }
                    else
                    {
                        AnimaInfoNew[i] = new Vector2();
                    }
                }

                AnimaInfoNew[frameIndex] = value;
                animCoordInfo[animaInfoId] = AnimaInfoNew;
                Debug.LogError("coord帧数错误，已添加");
            }

            // animCoordInfo is the same dictionary instance just read, so this store only
            // re-points the key at it.
            dicAllAnimationCoordInfo[animId] = animCoordInfo;
        }
    }

    public void SetAnimationCoordInfo(uint animId, int animaInfoId, float X, float Y)
    {
        uint accessoryId = GetAccessoryId(animId);
        animId = accessoryId == 0 ? animId : accessoryId;

        // Rereads all coordinate data from disk before the shift, so earlier unsaved edits are
        // dropped.
        dicAllAnimationCoordInfo = ClientResourceLoader.ReadCoordData();
        Dictionary<int, Vector2[]> animCoordInfo;
        if (dicAllAnimationCoordInfo.TryGetValue(animId, out animCoordInfo))
        {
            // The indexer throws if animaInfoId is absent; the other overload logs and returns
            // instead.
            var AnimaInfo = animCoordInfo[animaInfoId];

            // Shifts every frame by (X, Y); for example (10, 5) with X=2, Y=-1 becomes (12, 4).
            // Writing through the array element changes the stored Vector2 in place.
            for (int i = 0; i < AnimaInfo.Length; i++)
            {
                AnimaInfo[i].x += X;
                AnimaInfo[i].y += Y;
            }

            dicAllAnimationCoordInfo[animId] = animCoordInfo;
        }
    }

    public void ReloadCoordInfo()
    {
        // Replaces the whole in-memory table, discarding edits made since the last WriteCoordInfo.
        dicAllAnimationCoordInfo = ClientResourceLoader.ReadCoordData();
    }

    public Dictionary<uint, Dictionary<int, Vector2[]>> GetAllAnimationCoordInfo()
    {
        return dicAllAnimationCoordInfo;
    }

    public void AddCoordInfo(uint animId)
    {
        // Frame counts come from the group of the id as passed, before the accessory redirect. The
        // group is borrowed here and released by RecycleAnimationData at the end.
        AnimationGroupData animData = GetAnimationData(animId, false);
        uint accessoryId = GetAccessoryId(animId);
        animId = accessoryId == 0 ? animId : accessoryId;

        if (!dicAllAnimationCoordInfo.ContainsKey(animId))
        {
            Dictionary<int, Vector2[]> animCoordInfo = new Dictionary<int, Vector2[]>();
            // Creates one zero-filled array per animation in the group, sized to its frame count.
            for (int i = 0; i < animData.animationCount; i++)
            {
                AnimationInfo info = animData.GetAnimInfo(i);
                Vector2[] coords = new Vector2[info.frameCount];
                animCoordInfo.Add(info.id, coords);
            }
            dicAllAnimationCoordInfo.Add(animId, animCoordInfo);
            Manager<NotifyManager>.Instance.Tip("添加成功");
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("已有ID");
        }
        RecycleAnimationData(animData);
    }

    public void WriteCoordInfo()
    {
        ClientResourceLoader.WriteCoordData(dicAllAnimationCoordInfo);
    }

    public AnimationGroupData GetAnimationData(uint animId, bool asyncLoadAtlas = true)
    {
        // Ids below 100000 get the shared Default group, which takes a reference but is ignored by
        // RecycleAnimationData.
        if (animId < 100000)
        {
            return AnimationGroupData.Default;
        }

        AnimationGroupData animData = null;
        if (dicAllAnimData.TryGetValue(animId, out animData))
        {
            // An active group that failed to load is retried while assets are reported missing.
            if (!animData.IsValid && ResourceManager.HaveAssetMiss)
            {
                animData.LoadAnimInfo();
                animData.LoadAtlas(asyncLoadAtlas);
            }
        }
        else if (dicIdleAnimData.TryGetValue(animId, out animData))
        {
            dicIdleAnimData.Remove(animId);
            dicAllAnimData.Add(animId, animData);
            animData.LoadAtlas(asyncLoadAtlas);
        }
        else
        {
            animData = AnimationGroupData.Create(animId);
            dicAllAnimData.Add(animId, animData);
            animData.LoadAnimInfo();
            animData.LoadAtlas(asyncLoadAtlas);
        }
        // Each call adds one reference; callers must pair it with RecycleAnimationData.
        animData.AddReference();
        return animData;
    }

    public bool IsValidAnim(uint animId)
    {
        if (animId < 100000)
        {
            return false;
        }

        bool valid;
        if (dicAnimValid.TryGetValue(animId, out valid))
        {
            return valid;
        }

        AnimationGroupData animGroupData;
        if (dicAllAnimData.TryGetValue(animId, out animGroupData))
        {
            if (animGroupData.IsValid)
            {
                dicAnimValid[animId] = animGroupData.IsValid;
            }
            else
            {
                if (!ResourceManager.HaveAssetMiss)
                {
                    dicAnimValid[animId] = animGroupData.IsValid;
                }
            }
            return animGroupData.IsValid;
        }
        else if (dicIdleAnimData.TryGetValue(animId, out AnimationGroupData animIdleGroupData))
        {
            dicAnimValid[animId] = animIdleGroupData.IsValid;
            return animIdleGroupData.IsValid;
        }
        else
        {
            // An unseen id has only its info loaded, not its atlas. A valid result is parked in
            // the idle pool for GetAnimationData to reuse, and an invalid one is destroyed; a load
            // exception is logged and rethrown.
            AnimationGroupData animData = AnimationGroupData.Create(animId);
            try
            {
                animData.LoadAnimInfo();
            }
            catch (System.Exception)
            {
                Log.Error("动画ID：" + animId + "加载失败");
                throw;
            }
            bool valid2 = animData.IsValid;
            if (valid2)
            {
                dicIdleAnimData[animId] = animData;
            }
            else
            {
                animData.Destroy();
            }
            return valid2;
        }
    }

    public bool HaveAnimAsset(uint animId)
    {
        // Formats the id into AnimationGroupData.animDataF to get the asset path.
        string assetPath = string.Format(AnimationGroupData.animDataF, animId);
        BundleData bundleData = ExternalAbManager.ResMgr.GetBundleData(assetPath);
        if (bundleData == null)
        {
            return false;
        }
        return ExternalAbManager.ResMgr.IsExistBundleInAssetPath(bundleData.Name);
    }

    public bool CanWaitAnimDownLoad(uint animId)
    {
        string assetPath = string.Format(AnimationGroupData.animDataF, animId);
        return ExternalAbManager.ResMgr.CanWaitDownLoading(assetPath);
    }

    public void RecycleAnimationData(AnimationGroupData animData)
    {
        if (animData == null || animData == AnimationGroupData.Default)
        {
            return;
        }
        // When the last reference goes, the group leaves the active map; valid groups are kept as
        // idle, invalid ones are dropped from both maps.
        if (animData.referenceCount <= 1)
        {
            dicAllAnimData.Remove(animData.animId);
            if (animData.IsValid)
            {
                dicIdleAnimData[animData.animId] = animData;
            }
        }
        animData.SubReference();
    }

    public uint GetAccessoryId(uint animId)
    {
        if (dicAccessoryMap.TryGetValue(animId, out var accessoryId))
        {
            return accessoryId;
        }

        return 0;
    }

    public bool IsAdditiveEffect(uint animId)
    {
        // True only when bit value 8 is set: mirror 12 gives true, 4 gives false, and an id with
        // no entry gives false.
        return dicMirrorData.TryGetValue(animId, out var mirror) && (mirror & 8) == 8;
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
    }
}
