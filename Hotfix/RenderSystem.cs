/*
 * Drives the sprite, material and shader values of an entity's visual, which OnAdd fixes once as
 * either a SpriteRenderer (Spine mode) or a UI Image (UI mode). Setters cache blend color, gray
 * and effect strength and flip, so updateMat can reapply them whenever the material changes. A
 * material is either shared and assigned as is, or an owned copy that this system destroys when it
 * is replaced or torn down; isSharedMat tracks which. When the material exposes _Center or
 * _UVRect, sprite, flip and position changes keep those values current, and in UI mode a
 * PositionChangeHelp is attached for that.
 */
using MoFramework.Resources;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

/// <summary>
/// 渲染系统
/// </summary>
public class RenderSystem : ECSSystem
{
    private static readonly int UVRectPropertyId = Shader.PropertyToID("_UVRect");
    private static readonly int CenterPropertyId = Shader.PropertyToID("_Center");
    private static readonly int ColorEffPropertyId = Shader.PropertyToID("_ColorEff");
    private static readonly int GrayStrengthPropertyId = Shader.PropertyToID("_GrayStrength");
    private static readonly int EffectStrengthPropertyId = Shader.PropertyToID("_EffectStrength");
    private static readonly Quaternion Rotation180 = Quaternion.Euler(0, 180, 0);

    public Color blendColor { get; private set; } = Color.white;
    public ERenderMode renderModel { get; private set; }
    public bool FlipX { get; private set; }
    public float grayStrength { get; private set; }
    public float effectStrength { get; private set; }
    /// <summary>
    /// The material last passed to SetMaterial or SetSharedMaterial, before any copy is made; it
    /// only lets a repeat call with the same material return early.
    /// </summary>
    protected Material originalMat;
    private Color originalColor;
    protected SpriteRenderer spriteRender { get; private set; }
    protected Image img { get; private set; }
    private GameObjectSystem objSys;
    private SpriteLoader spLoader;
    private Material curMat;
    private Sprite curSprite;
    private bool isLoadModel;
    private bool hasCenterProperty;
    private bool hasUVRectProperty;
    private PositionChangeHelp posHelper;
    private RenderOcclusionShowEffect renderOccEff;
    /// <summary>
    /// Packed into _Center: x is the horizontal flip sign (-1 or 1), z and w hold the sprite
    /// center, and y stays 1.
    /// </summary>
    private Vector4 flip = Vector4.one;
    /// <summary>
    /// When false, curMat is a copy owned here and must be destroyed on replacement or teardown;
    /// when true, it belongs to someone else.
    /// </summary>
    private bool isSharedMat = true;
    private bool isReceiveWeather;
    private DepthRenderProxy depthRenderProxy;

    protected override void OnAdd()
    {
        base.OnAdd();
        objSys = entity.GetSystem<GameObjectSystem>(false);
        if (objSys == null)
        {
            Debug.LogError("RenderSystem要求其Entity必须要有GameObjectSystem组件");
            return;
        }

        spriteRender = objSys.gameObject.GetComponent<SpriteRenderer>();
        // A SpriteRenderer takes priority over an Image; finding one selects Spine mode and
        // creates no SpriteLoader.
        if (spriteRender != null)
        {
            curMat = spriteRender.sharedMaterial;
            curSprite = spriteRender.sprite;
            originalColor = spriteRender.color;
            renderModel = ERenderMode.Spine;
            return;
        }

        img = objSys.gameObject.GetComponent<Image>();
        if (img == null)
        {
            Debug.LogError(objSys.gameObject.name + " 没有Image组件");
        }
        else
        {
            curMat = img.material;
            originalColor = img.color;
            curSprite = img.sprite;
        }

        // UI mode is set even when no Image was found; only an error is logged.
        renderModel = ERenderMode.UI;
        // In UI mode sprites go through this loader, which SetSprite and SetNativeSize then use
        // instead of the Image.
        spLoader = SpriteLoader.Get(entity.GetSystem<GameObjectSystem>(false).gameObject);
    }

    public void SetSprite(Sprite sprite)
    {
        if (isDestroyed)
        {
            return;
        }

        // The UV rect and center are refreshed before the sprite is assigned, so the material
        // matches the new sprite's atlas region and bounds.
        curSprite = sprite;
        if (hasUVRectProperty && curSprite != null)
        {
            curMat.SetVector(UVRectPropertyId, Util.GetSpriteUVRect(curSprite));
        }

        if (hasCenterProperty)
        {
            updateCenterProperty();
        }

        // Without a loader the sprite goes straight onto the component. Once any LoadSprite call
        // has created a loader, even in Spine mode, every sprite goes through it.
        if (spLoader == null)
        {
            if (renderModel == ERenderMode.Spine)
            {
                spriteRender.sprite = curSprite;
            }
            else
            {
                img.sprite = curSprite;
            }
        }
        else
        {
            spLoader.SetSprite(curSprite);
        }
    }

    /// <summary>
    /// In UI mode the sprite's local bounds center is scaled by the pixel ratio, moved to world
    /// space and then into canvas space, so the shader gets a canvas-relative center. For example,
    /// a center of (0.2, 0.5) becomes local (20, 50) before the two transforms.
    /// </summary>
    private void updateCenterProperty()
    {
        if (hasCenterProperty && curSprite != null)
        {
            var center = curSprite.bounds.center;
            if (renderModel == ERenderMode.UI)
            {
                center = objSys.transform.TransformPoint(center * HotfixDef.DISTANCE_PIXEL_RATIO);
                center = img.canvas.transform.InverseTransformPoint(center);
            }

            flip.z = center.x;
            flip.w = center.y;
            curMat.SetVector(CenterPropertyId, flip);
        }
    }

    public void SetFlipX(bool bl)
    {
        if (isDestroyed)
        {
            return;
        }

        FlipX = bl;

        if (renderModel == ERenderMode.Spine)
        {
            // When the material uses _Center, the flip is left to the shader through flip.x rather
            // than the renderer's flipX, so it is not applied twice.
            spriteRender.flipX = bl && !hasCenterProperty;
            flip.x = bl ? -1 : 1;
        }
        else if (renderModel == ERenderMode.UI)
        {
            // UI images are flipped by rotating 180 degrees about Y, so the shader sign stays 1.
            objSys.SetRotation(bl ? Rotation180 : Quaternion.identity);
            flip.x = 1;
        }

        if (hasCenterProperty && curMat != null)
        {
            updateCenterProperty();
            curMat.SetVector(CenterPropertyId, flip);
        }
    }

    public void LoadSprite(uint staticPicId, bool asyncLoad = true)
    {
        if (isDestroyed)
        {
            return;
        }

        if (spLoader == null)
        {
            spLoader = SpriteLoader.Get(entity.GetSystem<GameObjectSystem>(false).gameObject);
        }

        // The loader applies the loaded sprite itself; this path does not update curSprite.
        spLoader.LoadSprite(ExternalAbManager.GetStaticPicPath(staticPicId), null, true, asyncLoad);
    }

    public void LoadSprite(string spritePath, bool asyncLoad = true)
    {
        if (spLoader == null)
        {
            spLoader = SpriteLoader.Get(entity.GetSystem<GameObjectSystem>(false).gameObject);
        }

        spLoader.LoadSprite(spritePath, null, true, asyncLoad);
    }

    public void LoadSpriteFromProject(string spritePath)
    {
        if (spLoader == null)
        {
            spLoader = SpriteLoader.Get(entity.GetSystem<GameObjectSystem>(false).gameObject);
        }

        // The loader's resource manager is switched to ResourceManager.Instance before loading,
        // and nothing here switches it back.
        spLoader.resMgr = ResourceManager.Instance;
        spLoader.LoadSprite(spritePath, null, true, true);
    }

    public Sprite GetSprite()
    {
        return curSprite;
    }
    
    public void SetNativeSize()
    {
        if (isDestroyed)
        {
            return;
        }
        
        if (renderModel == ERenderMode.UI)
        {
            if (spLoader == null)
            {
                img.SetNativeSize();
            }
            else
            {
                spLoader.SetNativeSize(true);
            }
        }
    }

    public virtual void SetMaterial(Material mat, bool isUI = false)
    {
        if (isDestroyed)
        {
            return;
        }

        // A repeat call with the same material returns here, so nothing is copied or reapplied.
        if (originalMat == mat)
            return;
        originalMat = mat;
        // The isUI flag is only used to set or clear the RECEIVE_WEATHER keyword in updateMat.
        this.isReceiveWeather = isUI;

        Material oldMat = null;
        // The previous owned copy is set aside and destroyed only after the new material has been
        // assigned.
        if (!isSharedMat)
        {
            oldMat = curMat;
        }

        isSharedMat = false;
        if (renderModel == ERenderMode.Spine)
        {
            spriteRender.material = mat;
            // Reading material from the SpriteRenderer yields a per-renderer instance, which is
            // why both modes mark the material as owned.
            curMat = spriteRender.material;
        }
        else
        {
            if (mat != null)
            {
                // UI gets an explicit copy, so per-object shader values do not leak into the
                // source material.
                curMat = new Material(mat);
                img.material = curMat;
            }
            else
            {
                img.material = mat;
                curMat = null;
            }
        }

        if (oldMat != null)
        {
            GameObject.Destroy(oldMat);
            oldMat = null;
        }

        updateMat();
    }

    /// <summary>
    /// Reapplies all cached state to the current material, then checks which optional properties it
    /// has. SetFlipX and the center and UV updates depend on those flags, so the check must come
    /// first.
    /// </summary>
    private void updateMat()
    {
        if (curMat == null)
        {
            return;
        }

        if (isReceiveWeather)
        {
            curMat.EnableKeyword("RECEIVE_WEATHER");
        }
        else
        {
            curMat.DisableKeyword("RECEIVE_WEATHER");
        }

        curMat.SetColor(ColorEffPropertyId, blendColor);
        curMat.SetFloat(GrayStrengthPropertyId, grayStrength);
        curMat.SetFloat(EffectStrengthPropertyId, effectStrength);

        hasCenterProperty = curMat.HasProperty(CenterPropertyId);
        hasUVRectProperty = curMat.HasProperty(UVRectPropertyId);

        // Runs after the property check so flip handling sees the new hasCenterProperty value.
        SetFlipX(FlipX);
        if (hasUVRectProperty && curSprite != null)
        {
            curMat.SetVector(UVRectPropertyId, Util.GetSpriteUVRect(curSprite));
        }

        if (hasCenterProperty)
        {
            updateCenterProperty();
        }

        // Only UI objects with a _Center material need to follow position changes, because their
        // center is canvas-relative; the helper is removed once it is no longer needed.
        var PositionChange = renderModel == ERenderMode.UI && hasCenterProperty;
        if (PositionChange && posHelper == null)
        {
            posHelper = PositionChangeHelp.Get(objSys.gameObject, false, onPosChange);
        }
        else if (!PositionChange && posHelper != null)
        {
            GameObject.Destroy(posHelper);
            posHelper = null;
        }

        if (renderOccEff != null)
        {
            // An open occlusion effect is refreshed after every material change.
            renderOccEff.RefreshRenderCmd();
        }
    }

    public void SetBlendColor(Color color)
    {
        if (isDestroyed)
        {
            return;
        }

        // The value is kept even without a material, and updateMat applies it when one is set.
        blendColor = color;
        if (curMat != null)
        {
            curMat.SetColor(ColorEffPropertyId, blendColor);
        }
    }

    public void SetToDefaultEffectColor()
    {
        if (isDestroyed)
        {
            return;
        }
        
        blendColor = Color.white;
        if (curMat != null)
        {
            curMat.SetColor(ColorEffPropertyId, blendColor);
        }
    }

    public void SetGrayStrength(float grayStrength)
    {
        if (isDestroyed)
        {
            return;
        }

        // Stored first for the same reason: a later material change reapplies it.
        this.grayStrength = grayStrength;
        if (curMat != null)
        {
            curMat.SetFloat(GrayStrengthPropertyId, grayStrength);
        }
    }

    public void SetEffectStrength(float effectStrength)
    {
        if (isDestroyed)
        {
            return;
        }

        this.effectStrength = effectStrength;
        if (curMat != null)
        {
            curMat.SetFloat(EffectStrengthPropertyId, effectStrength);
        }
    }

    public void SetRenderColor(Color col)
    {
        if (renderModel == ERenderMode.Spine)
        {
            spriteRender.color = col;
        }
        else if (renderModel == ERenderMode.UI)
        {
            img.color = col;
        }
    }

    public Color GetRenderColor()
    {
        if (renderModel == ERenderMode.Spine)
        {
            return spriteRender.color;
        }

        if (renderModel == ERenderMode.UI)
        {
            return img.color;
        }

        // White is returned when the mode is neither Spine nor UI.
        return Color.white;
    }

    public Material GetMaterial()
    {
        return curMat;
    }

    /// <summary>
    /// Unlike SetMaterial, no copy is made, so shader values written afterwards, including those
    /// from updateMat, go into the shared asset and affect everyone using it.
    /// </summary>
    public virtual void SetSharedMaterial(Material mat, bool isReceiveWeather = false)
    {
        if (isDestroyed)
        {
            return;
        }

        if (originalMat == mat)
            return;
        originalMat = mat;
        this.isReceiveWeather = isReceiveWeather;

        Material oldMat = null;
        if (!isSharedMat)
        {
            // Only an owned copy from an earlier SetMaterial is destroyed; a shared material is
            // left alone.
            oldMat = curMat;
        }

        isSharedMat = true;
        if (renderModel == ERenderMode.Spine)
        {
            spriteRender.sharedMaterial = mat;
            curMat = mat;
        }
        else
        {
            img.material = mat;
            curMat = mat;
        }

        if (oldMat != null)
        {
            GameObject.Destroy(oldMat);
            oldMat = null;
        }

        updateMat();
    }

    public Material GetSharedMaterial()
    {
        if (renderModel == ERenderMode.Spine)
        {
            return spriteRender.sharedMaterial;
        }
        return img.material;
    }

    private void onPosChange(PositionChangeHelp helper)
    {
        if (hasCenterProperty && curSprite != null)
        {
            updateCenterProperty();
        }
    }

    /// <summary>
    /// Only alpha changes; the RGB of the component's color is kept.
    /// </summary>
    public virtual void SetAlpha(float alpha)
    {
        if (isDestroyed)
        {
            return;
        }

        if (renderModel == ERenderMode.Spine)
        {
            Color col = spriteRender.color;
            col.a = alpha;
            spriteRender.color = col;
            return;
        }
        if (renderModel == ERenderMode.UI)
        {
            Color col = img.color;
            col.a = alpha;
            img.color = col;
        }
    }

    /// <summary>
    /// 开启遮挡显示
    /// </summary>
    public void OpenOcclusionShowEffect(CameraEvent cameraEvent = CameraEvent.BeforeImageEffects)
    {
        if (isDestroyed)
        {
            return;
        }

        // Occlusion display exists only in Spine mode; in UI mode this call does nothing.
        if (renderModel == ERenderMode.Spine)
        {
            if (renderOccEff == null)
            {
                renderOccEff = RenderOcclusionShowEffect.Get(objSys.gameObject);
                renderOccEff.SetRenderState(CameraManager.instance.MainCamera, cameraEvent, 1);
            }
            else
            {
                // An existing effect is reconfigured only when the camera event differs.
                if (cameraEvent != renderOccEff.curCameraEvent)
                {
                    renderOccEff.SetRenderState(CameraManager.instance.MainCamera, cameraEvent, 1);
                }
            }
        }
    }

    public void RefreshOcclusionShowEffect()
    {
        if (isDestroyed || renderModel != ERenderMode.Spine || renderOccEff == null)
        {
            return;
        }

        renderOccEff.RefreshRenderCmd();
    }

    public void CloseOcclusionShowEffect()
    {
        if (renderOccEff != null)
        {
            GameObject.DestroyImmediate(renderOccEff);
            renderOccEff = null;
        }
    }

    public void OpenDepthRender()
    {
        if (isDestroyed)
        {
            return;
        }
        if (depthRenderProxy == null)
        {
            if (renderModel == ERenderMode.Spine)
            {
                depthRenderProxy = DepthRenderProxy.Create(spriteRender);
            }
            else if (renderModel == ERenderMode.UI)
            {
                // UI depth rendering needs the Image to be an ImagePopulateModify; any other image
                // leaves the proxy null.
                var mPrefab = img as ImagePopulateModify;
                if (mPrefab != null)
                {
                    depthRenderProxy = DepthRenderProxy.Create(mPrefab);
                }
            }
        }
    }
    
    public void CloseDepthRender()
    {
        if (depthRenderProxy != null)
        {
            depthRenderProxy.Destroy();
            depthRenderProxy = null;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        CloseOcclusionShowEffect();
        CloseDepthRender();
        FlipX = false;
        flip = Vector4.one;
        // Restores the component's original color, clears its sprite and drops an owned material,
        // leaving shared materials assigned.
        if (renderModel == ERenderMode.Spine)
        {
            if (spriteRender != null)
            {
                spriteRender.flipX = false;
                spriteRender.sprite = null;
                spriteRender.color = originalColor;
                if (!isSharedMat)
                {
                    spriteRender.material = null;
                }
            }
        }
        else if (renderModel == ERenderMode.UI)
        {
            if (img != null)
            {
                img.sprite = null;
                img.color = originalColor;
                if (!isSharedMat)
                {
                    img.material = null;
                }
            }
        }

        spriteRender = null;
        img = null;

        if (spLoader != null)
        {
            spLoader.SetToNull();
            spLoader = null;
        }

        objSys = null;

        // Only owned copies are destroyed; shared materials stay with their owner.
        if (!isSharedMat && curMat != null)
        {
            GameObject.Destroy(curMat);
        }

        curMat = null;
        // All cached values return to their field defaults, so a later OnAdd starts from the same
        // state as a fresh instance.
        isSharedMat = true;
        originalMat = null;
        curSprite = null;
        isLoadModel = false;
        hasCenterProperty = false;
        hasUVRectProperty = false;
        posHelper = null;
        grayStrength = 0;
        effectStrength = 0;
        blendColor = Color.white;
    }
}
