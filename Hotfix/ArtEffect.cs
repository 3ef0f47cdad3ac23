/*
 * Holds one configured visual effect. The constructor reads the config row for its id and builds
 * an AttachDes from that row's attach type and offsets. The setters record parent, position,
 * scale, sort order and layer, and apply them at once only if the instance already exists. When
 * the asset arrives, onAssetLoaded clones the prefab under the stored parent and applies the
 * stored values, so settings work whether they are made before or after loading. Destroy releases
 * the prefab, destroys the clone and puts the settings back to their defaults.
 */
using cfg;
using cfg.Other;
using UnityEngine;

/// <summary>
/// 特效数据
/// </summary>
public class ArtEffect
{
    /// <summary>
    /// 唯一识别码，等于ArtEffectConfig中的id
    /// </summary>
    public int id;
    /// <summary>
    /// 对应的配置表数据
    /// </summary>
    public ArtEffectConfig artEffectConfig;
    /// <summary>
    /// Built from config offsets given in hundredths; see AttachDes.
    /// </summary>
    public AttachDes attachDes;
    /// <summary>
    /// 特效挂接类型
    /// </summary>
    public EAttachType attachType;
    /// <summary>
    /// 显示类型
    /// </summary>
    private ERenderMode renderMode;
    /// <summary>
    /// 特效
    /// </summary>
    private GameObject prefab;
    private GameObjectSystem gameObjectSys;
    private Transform parent;
    private int loadHandle;
    #region 特效属性
    private Vector3 localPosition;
    private Vector3 localScale = Vector3.one;
    private Vector2 anchorPosition;
    private bool isAnchorPosition;
    /// <summary>
    /// Zero for these two means unset: onAssetLoaded only reapplies nonzero sort order and layer.
    /// </summary>
    private int sortOrder;
    private int layer;
    #endregion

    public ArtEffect(int id, ERenderMode renderMode)
    {
        this.id = id;
        this.renderMode = renderMode;
        this.artEffectConfig = Manager<ConfigManager>.Instance.GetTbArtEffectConfig().Get(id);
        this.attachDes = new AttachDes((EAttachType)artEffectConfig.AttachType, artEffectConfig.AttachOffsetX,artEffectConfig.AttachOffsetY,artEffectConfig.AttachOffsetZ);
    }

    /// <summary>
    /// Skips when an instance already exists. The loaded asset comes back through onAssetLoaded.
    /// </summary>
    public void LoadAsset()
    {
        if (this.gameObjectSys != null || loadHandle != 0)
            return;

        ResourceManager.Instance.LoadAssetAsSoon(artEffectConfig.AssetPath, typeof(GameObject), this.onAssetLoaded);
    }

    /// <summary>
    /// Reparenting an existing instance also resets its scale to default and its rotation to
    /// identity. Before loading, the stored parent is the one the clone is created under.
    /// </summary>
    public void SetParent(Transform parent)
    {
        this.parent = parent;
        if (this.gameObjectSys != null)
        {
            this.gameObjectSys.transform.SetParent(parent);
            this.gameObjectSys.SetToDefaultScale();
            this.gameObjectSys.SetLocalRotation(Quaternion.identity);
        }
    }

    public void SetLocalPosition(Vector3 pos)
    {
        this.localPosition = pos;
        this.isAnchorPosition = false;
        if (this.gameObjectSys != null)
        {
            gameObjectSys.SetLocalPosition(this.localPosition);
        }
    }

    public void SetLocalScale(Vector3 scale)
    {
        this.localScale = scale;
        if (this.gameObjectSys != null)
        {
            gameObjectSys.SetScale(this.localScale);
        }
    }

    /// <summary>
    /// Uses GetComponentsInChildren without includeInactive, so renderers on inactive children keep
    /// their old order.
    /// </summary>
    public void SetOrder(int order)
    {
        this.sortOrder = order;
        if (this.gameObjectSys != null)
        {
            var renderers = gameObjectSys.gameObject.GetComponentsInChildren<Renderer>();
            for (int i = 0, max = renderers.Length; i < max; i++)
            {
                renderers[i].sortingOrder = this.sortOrder;
            }
        }
    }

    /// <summary>
    /// The Transform list includes the root itself, so the root and every active descendant move to
    /// the layer.
    /// </summary>
    public void SetLayer(int layer)
    {
        this.layer = layer;
        if (this.gameObjectSys != null)
        {
            var trans = gameObjectSys.gameObject.GetComponentsInChildren<Transform>();
            for (int i = 0, max = trans.Length; i < max; i++)
            {
                trans[i].gameObject.layer = this.layer;
            }
        }
    }

    private void onAssetLoaded(Object obj)
    {
        if (obj == null)
            return;

        prefab = obj as GameObject;
        // The prefab reference is kept so Destroy can dispose it through the resource manager.
        this.gameObjectSys = GameObjectSystem.Create(Util.Clone(prefab, parent));
        if (this.isAnchorPosition)
        {
            this.gameObjectSys.SetAnchoredPosition(this.anchorPosition);
        }
        else
        {
            this.gameObjectSys.SetLocalPosition(this.localPosition);
        }
        this.gameObjectSys.SetScale(this.localScale);
        if (this.sortOrder != 0)
        {
            SetOrder(this.sortOrder);
        }
        if (this.layer != 0)
        {
            SetLayer(this.layer);
        }
        updateDepthRender();
    }

    /// <summary>
    /// Only effects whose root carries an EffectDepthSetting get the render mode passed on.
    /// </summary>
    private void updateDepthRender()
    {
        var ds = this.gameObjectSys.gameObject.GetComponent<EffectDepthSetting>();
        if (ds != null)
        {
            ds.UpdateDepth(this.renderMode);
        }
    }

    /// <summary>
    /// Destroys the scene clone, then the system wrapping it.
    /// </summary>
    public void Destroy()
    {
        if (loadHandle != 0)
        {
            ResourceManager.Instance.RemoveAssetLoadHandle(loadHandle);
            loadHandle = 0;
        }
        if (this.prefab != null)
        {
            ResourceManager.Instance.DisposeAsset(this.prefab);
            this.prefab = null;
        }
        if (this.gameObjectSys != null)
        {
            Object.Destroy(this.gameObjectSys.gameObject);
            this.gameObjectSys.Destroy();
            this.gameObjectSys = null;
        }

        this.artEffectConfig = null;
        this.artEffectConfig = null;
        this.parent = null;
        this.isAnchorPosition = false;
        this.sortOrder = 0;
        this.layer = 0;
        this.localScale = Vector3.one;
        this.attachType = EAttachType.Root;
    }
}

/// <summary>
/// Stores each offset as an integer and again as a float scaled by 0.01, so 150 becomes 1.5, and
/// every setter updates both together. Because this is a struct, calling setters on a copy leaves
/// the stored value unchanged.
/// </summary>
public struct AttachDes
{
    public EAttachType type;
    public int offsetX;
    public int offsetY;
    public int offsetZ;
    public float offsetXf;
    public float offsetYf;
    public float offsetZf;

    public AttachDes(EAttachType attachType, int offsetX, int offsetY, int offsetZ = 0)
    {
        this.type = attachType;
        this.offsetX = offsetX;
        this.offsetXf = offsetX* 0.01f;
        this.offsetY = offsetY;
        this.offsetYf = offsetY * 0.01f;
        this.offsetZ = offsetZ;
        this.offsetZf = (offsetZ * 0.01f);
    }

    /// <summary>
    /// 改变偏移量
    /// </summary>
    /// <param name="offsetX"></param>
    /// <param name="offsetY"></param>
    /// <param name="offsetZ"></param>
    public void ChangeOffset(int offsetX, int offsetY, int offsetZ = 0)
    {
        this.offsetX = offsetX;
        this.offsetXf = offsetX * 0.01f;
        this.offsetY = offsetY;
        this.offsetYf = offsetY * 0.01f;
        this.offsetZ = offsetZ;
        this.offsetZf = offsetZ * 0.01f;
    }

    public void SetOffsetX(int offsetX)
    {
        this.offsetX = offsetX;
        this.offsetXf = offsetX * 0.01f;
    }

    public void SetOffsetY(int offsetY)
    {
        this.offsetY = offsetY;
        this.offsetYf = offsetY * 0.01f;
    }
}
