/*
 * Abstract pool of AntMaterial objects, each wrapping a Unity material made by a subclass through
 * CreateMaterial. Materials in use sit in listAntMaterials; released ones wait in
 * listIdleAntMaterials, up to MaterialMaxCacheCount, with their channels emptied. Requests are
 * served by the first compatible material in use, then by an idle one, then by a new one.
 * Materials whose channels shrink are merged back into compatible ones to keep the count low.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class AntMaterialGetter : MonoBehaviour
{
    public int supportChannelCount { get; private set; } = 1;
    [SerializeField]
    private int MaterialMaxCacheCount = 25;
    [SerializeField]
    private List<AntMaterial> listAntMaterials = new List<AntMaterial>();
    [SerializeField]
    private List<AntMaterial> listIdleAntMaterials = new List<AntMaterial>();
    [SerializeField]
    private string[] channelTexturePropertyNames;
    public int[] ChannelPropertyIds { get; private set; }
    //内部字段，用于控制Awake有可能会被调用头次
    private bool isAwaked;
    protected virtual void Awake()
    {
        // Awake can also be called from GetAntMaterial, so a second call returns here.
        if (isAwaked)
        {
            return;
        }
        isAwaked = true;
        if (channelTexturePropertyNames == null || channelTexturePropertyNames.Length == 0)
        {
            // Without configured names, the pool supports one channel on _MainTex.
            channelTexturePropertyNames = new string[] { "_MainTex" };
        }
        supportChannelCount = channelTexturePropertyNames.Length;
        ChannelPropertyIds = new int[supportChannelCount];
        for (int i = 0; i < supportChannelCount; i++)
        {
            ChannelPropertyIds[i] = Shader.PropertyToID(channelTexturePropertyNames[i]);
        }
    }
    /// <summary>
    /// 获取材质
    /// </summary>
    /// <param name="id">贴图 id</param>
    /// <returns></returns>
    public AntMaterial GetAntMaterial(int[] id)
    {
        AntMaterial resultMat = null;
        //尝试匹配可用的 AntMaterial
        if (listAntMaterials.Count > 0)
        {
            for (int i = 0, l = listAntMaterials.Count; i < l; i++)
            {
                AntMaterial item = listAntMaterials[i];
                if (item.IsCompatible(id))
                {
                    resultMat = item;
                    break;
                }
            }
        }
        if (resultMat == null)
        {
            //尝试使用空闲中的 AntMaterial
            if (listIdleAntMaterials.Count > 0)
            {
                // Idle materials have empty channels, so any of them fits; the last one is taken
                // so the list need not shift.
                resultMat = listIdleAntMaterials[listIdleAntMaterials.Count - 1];
                listIdleAntMaterials.RemoveAt(listIdleAntMaterials.Count - 1);
                listAntMaterials.Add(resultMat);
            }
        }
        //都不满足条件则创建新的材质
        if (resultMat == null)
        {
            // Awake fills ChannelPropertyIds, which the AntMaterial constructor reads.
            if (!isAwaked)
            {
                Awake();
            }
            Material mat = CreateMaterial();
            resultMat = new AntMaterial(this, mat);
            listAntMaterials.Add(resultMat);
        }
        return resultMat;
    }
    /// <summary>
    /// 尝试合并材质
    /// </summary>
    /// <param name="mat"></param>
    /// <returns></returns>
    public bool TryMergeAntMaterial(AntMaterial mat)
    {
        if (listAntMaterials != null)
        {
            for (int i = 0, l = listAntMaterials.Count; i < l; i++)
            {
                AntMaterial item = listAntMaterials[i];
                if (item != mat && item.IsCompatible(mat.channels))
                {
                    //使用者多的保留基底
                    if (item.GetUserCount() < mat.GetUserCount())
                    {
                        // Swaps so that item is the material with more owners and the smaller one
                        // is merged into it. Example: item with 2 owners and mat with 5 are
                        // swapped, so the 5-owner material absorbs the other.
                        item = mat;
                        mat = listAntMaterials[i];
                    }
                    item.MergeMaterial(mat);
                    mat.Replace(item);
                    // Replace removes mat from listAntMaterials, so the loop must stop here.
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 回收 AnimMaterial 以便复用
    /// </summary>
    /// <param name="antMaterial"></param>
    /// <returns></returns>
    public bool RecycleAntMaterial(AntMaterial antMaterial)
    {
        if (listAntMaterials != null && listAntMaterials.Remove(antMaterial))
        {
            // Example: with the default limit of 25 and 25 idle materials, the material leaves the
            // active list but false is returned, so the caller destroys it.
            if (listIdleAntMaterials.Count < MaterialMaxCacheCount)
            {
                listIdleAntMaterials.Add(antMaterial);
                return true;
            }
        }
        return false;
    }
    protected virtual void OnDestroy()
    {
        channelTexturePropertyNames = null;
        // Both lists are destroyed, releasing every Unity material this pool created.
        for (int i = 0, l = listAntMaterials.Count; i < l; i++)
        {
            listAntMaterials[i].Destroy();
        }
        listAntMaterials = null;
        for (int i = 0, l = listIdleAntMaterials.Count; i < l; i++)
        {
            listIdleAntMaterials[i].Destroy();
        }
        listIdleAntMaterials = null;
    }
    /// <summary>
    /// 获得材质的方式，由子类实现
    /// </summary>
    /// <returns></returns>
    protected abstract Material CreateMaterial();
}
