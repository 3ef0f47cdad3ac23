/*
 * Shows a halo on an entity and picks one of three render paths from the id alone. Ids 1 to 99
 * play a pooled frame-animation HaloEffect whose frames are pushed into RenderSystem. Ids in the
 * HotfixDef animator range drive an AnimatorBaseSystem, and any other id from 100 up loads a
 * static sprite. SetHalo clears the previous halo first, recycling the pooled effect and resetting
 * the animator, so repeated calls do not stack. SetHalo dereferences the GameObjectSystem and
 * RenderSystem looked up in OnAdd without a null check.
 */
using UnityEngine;

/// <summary>
/// 光环系统
/// </summary>
public class HaloSystem : ECSSystem
{
    private bool isOpenOcclusionEffect;

    public int haloId { get; private set; }

    private GameObjectSystem gameObjectSys;
    private RenderSystem renderSys;
    private HaloEffect simpleHaloEffect;
    private AnimatorBaseSystem animatorSys;

    protected override void OnAdd()
    {
        base.OnAdd();
        gameObjectSys = entity.GetSystem<GameObjectSystem>(false);
        renderSys = entity.GetSystem<RenderSystem>(false);
        animatorSys = entity.GetSystem<AnimatorBaseSystem>(false);
    }

    private void clear()
    {
        if (simpleHaloEffect != null)
        {
            Manager<EffectFactory>.Instance.RecycleHaloEffect(simpleHaloEffect);
            simpleHaloEffect = null;
        }

        if (animatorSys != null)
        {
            animatorSys.ResetData();
        }
    }

    /// <summary>
    /// Visual state is reset on every non-zero id (visible, full alpha, default material), so a
    /// halo never inherits tint or material from earlier use.
    /// </summary>
    public void SetHalo(int haloId)
    {
        clear();

        this.haloId = haloId;

        // Zero or negative ids hide the object instead of showing a halo.
        if (haloId > 0)
        {
            gameObjectSys.SetActive(true);
            renderSys.SetAlpha(1);
            renderSys.SetMaterial(MaterialManager.Instance.defaultMat);
            if (renderSys.renderModel == ERenderMode.UI)
            {
                // A centered pivot keeps UI halos of differing frame sizes aligned on the same
                // point.
                gameObjectSys.rectTransform.pivot = new Vector2(0.5f, 0.5f);
            }

            // Example: haloId 5 takes the pooled effect, 100500 lies in 100000..180000 and
            // animates, and 500 loads a static picture.
            if (haloId < 100)
            {
                simpleHaloEffect = Manager<EffectFactory>.Instance.GetHaloEffect(haloId);
                simpleHaloEffect.Play(onSimpleHaloSpriteChange);
            }
            else
            {
                if (animatorSys == null)
                {
                    // The animator system is added lazily, only for ids of 100 and above, and is
                    // then kept on the entity for later calls.
                    animatorSys = entity.AddSystem<AnimatorBaseSystem>();
                }
                if (HotfixDef.CheckIsAnimator((uint)haloId))
                {
                    animatorSys.SetAnimId((uint)haloId);
                    animatorSys.PlayIdle();
                }
                else
                {
                    renderSys.LoadSprite((uint)haloId);
                }
            }
        }
        else
        {
            gameObjectSys.SetActive(false);
        }
    }

    /// <summary>
    /// Runs once per animation frame; SetNativeSize then resizes a UI image to each frame's sprite.
    /// </summary>
    private void onSimpleHaloSpriteChange(Sprite sp)
    {
        renderSys.SetSprite(sp);
        renderSys.SetNativeSize();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        haloId = 0;
        if (simpleHaloEffect != null)
        {
            Manager<EffectFactory>.Instance.RecycleHaloEffect(simpleHaloEffect);
            simpleHaloEffect = null;
        }

        animatorSys = null;
    }
}
