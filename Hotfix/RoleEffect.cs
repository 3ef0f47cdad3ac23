/*
 * Builds the art effects listed in a role effect config and attaches them under a parent
 * transform, taking per-animation scale and offset from a second config table. LoadEffect does its
 * work at most once per instance, because a non-null effect array makes later calls return early.
 * Destroy releases every effect and drops the config.
 */
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// 角色特效
/// </summary>
public class RoleEffect
{
    public int id;
    public cfg.Other.RoleEffectConfig roleEffectConfig;
    public ArtEffect[] aryArtEffects;

    public RoleEffect(cfg.Other.RoleEffectConfig roleEffectConfig)
    {
        this.roleEffectConfig = roleEffectConfig;
        id = roleEffectConfig.Id;
    }

    public void LoadEffect(Transform parent, uint animId, ERenderMode renderMode)
    {
        if (roleEffectConfig == null || aryArtEffects != null)
        {
            return;
        }

        aryArtEffects = new ArtEffect[roleEffectConfig.ArtEffects.Count];
        for (int i = 0, len = roleEffectConfig.ArtEffects.Count; i < len; i++)
        {
            var artEff = new ArtEffect(roleEffectConfig.ArtEffects[i], renderMode);
            aryArtEffects[i] = artEff;
            artEff.LoadAsset();
            artEff.SetParent(parent);

            // The scale stays 1 when the table has no row for this animation and effect pair.
            Vector3 scale = new Vector3(1, 1, 1);
            var aniWithArtEffect = Manager<cfg.ConfigManager>.Instance.GetTbAnimWithArtEffectConfig().Get((int)animId,artEff.id);
            if (aniWithArtEffect != null)
            {
                scale = new Vector3(aniWithArtEffect.ScaleX, aniWithArtEffect.ScaleY, aniWithArtEffect.ScaleZ);
                // The offset change is made only when such a row exists.
                artEff.attachDes.ChangeOffset(aniWithArtEffect.AttachOffsetX, aniWithArtEffect.AttachOffsetY, aniWithArtEffect.AttachOffsetZ);
            }
            
            if (renderMode == ERenderMode.Spine)
            {
                artEff.SetLocalScale(scale);
            }
            else if (renderMode == ERenderMode.UI)
            {
                // UI mode converts to pixels, so a configured scale of 0.5 becomes 50 on each
                // axis. Effects are also drawn one sorting order above the enclosing canvas and
                // placed on Unity's built-in UI layer 5.
                scale.x *= HotfixDef.DISTANCE_PIXEL_RATIO;
                scale.y *= HotfixDef.DISTANCE_PIXEL_RATIO;
                scale.z *= HotfixDef.DISTANCE_PIXEL_RATIO;
                artEff.SetLocalScale(scale);
                var canvas = parent.GetComponentInParent<Canvas>();
                if (canvas != null)
                {
                    artEff.SetOrder(canvas.sortingOrder + 1);
                }
                artEff.SetLayer(5);
            }
        }
    }

    public void Destroy()
    {
        if (aryArtEffects != null)
        {
            for (int i = 0, len = aryArtEffects.Length; i < len; i++)
            {
                aryArtEffects[i].Destroy();
            }
            aryArtEffects = null;
        }
        roleEffectConfig = null;
    }
}
