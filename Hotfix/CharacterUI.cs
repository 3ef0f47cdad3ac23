/*
 * Manages a world character's overhead label: the level plate, family badge, title, anti-war tag,
 * batch-render switches and occlusion show effects. ShowTitle picks an image title, a config text
 * title, a custom text title or none. It records the matching vertical offset for effects in
 * characterEffectTopOffect, then refreshes the occlusion render commands. OpenOcclusionShowEffect
 * attaches up to three effects and one owner position listener, whose callback refreshes the name
 * and title commands. CloseOcclusionShowEffect, which OnDestroy also calls, destroys them again.
 */
using cfg;
using Hotfix;
using Hotfix.Core;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Utility;

using Image = UnityEngine.UI.Image;
public class CharacterUI : EntityUIBase
{
    [SerializeField] private SpriteLoader titleSpLoader;
    [SerializeField] private TextMeshProUGUI titleText;
    [SerializeField] private GameObject AntiwarTag;
    [SerializeField] private TextMeshProUGUI RoleLevel;

    /// <summary>
    /// These are null while closed. OpenOcclusionShowEffect creates only the missing ones, so
    /// calling it twice does not stack effects.
    /// </summary>
    private RenderOcclusionShowEffect selfOccEff;
    private TMPOcclusionShowEffect nameOccEff;
    private TMPOcclusionShowEffect titleOccEff;
    private MEventHandle positionChangeHandle;
    /// <summary>
    /// Set only by ShowTitle: 35 for an image title, 18 for a config text title, 10 for a custom
    /// title, and 0 otherwise.
    /// </summary>
    private int characterEffectTopOffect;
    [SerializeField] private TMP_Outline titleOutline;
    [SerializeField] private GameObject LevelBg;
    [SerializeField] private AntCanvas antCanvas;

    /// <summary>
    /// A level of zero or below hides the plate; 12, for example, shows "LV.12".
    /// </summary>
    public void SetLevel(int level)
    {
        if (level > 0)
        {
            LevelBg.SetActive(true);
            RoleLevel.text = $"LV.{level}";
        }
        else
        {
            LevelBg.SetActive(false);
        }
    }

    /// <summary>
    /// A positive number builds the family icon path, so 3 loads familyIcon_3.png; zero or below
    /// passes null to the loader.
    /// </summary>
    public void ShowBadge(int badgeNo)
    {
        if (badgeNo > 0)
        {
            badge.LoadSpriteFromProject($"assets/res/art/ui/atlastex/family/familyIcon_{badgeNo}.png");
        }
        else
        {
            badge.LoadSpriteFromProject(null);
        }
    }

    /// <summary>
    /// Does nothing when no antCanvas is assigned; the same holds for DisableBatchRender and
    /// RefreshAntCanvas.
    /// </summary>
    public void EnableBatchRender()
    {
        if (antCanvas != null)
        {
            antCanvas.NeedRender = true;
        }
    }
    
    public void DisableBatchRender()
    {
        if (antCanvas != null)
        {
            antCanvas.NeedRender = false;
        }
    }

    public void RefreshAntCanvas()
    {
        if (antCanvas != null)
        {
            antCanvas.isVertexDirty = true;
        }
    }
    
    public int GetCharacterEffectTopOffect()
    {
        return characterEffectTopOffect;
    }

    /// <summary>
    /// Hiding clears the title text and sprite but leaves showTitle and characterEffectTopOffect
    /// unchanged, so GetCharacterEffectTopOffect still returns the last ShowTitle value.
    /// </summary>
    public void SetTitleVisable(bool visable)
    {
        if (visable)
        {
            RefreshTitlePos();
        }
        else
        {
            if (titleText != null)
            {
                titleText.text = string.Empty;
            }

            if (titleSpLoader != null)
            {
                titleSpLoader.SetToNull();
            }
        }
    }

    private void RefreshTitlePos()
    {
    }

    /// <summary>
    /// A title shows only when displayNameSwitch is above 1. A positive id is looked up in the
    /// title map; an unknown id clears the title. Id 0 shows the caller's text in the common config
    /// colours, and negative ids clear. showTitle is reset to NONE first, so it carries at most one
    /// flag.
    /// </summary>
    public void ShowTitle(string text, int id)
    {
        int SwitchNum = GameConfig.systemConfig.displayNameSwitch;
        showTitle = EShowTile.NONE;
        if (SwitchNum > 1)
        {
            if (id > 0)
            {
                //称号表配置
                var title = Manager<ConfigManager>.Instance.GetTbTitleMapConfig();
                if (title.DataMap.TryGetValue(id, out var cfg))
                {
                    if (cfg.IsPicOrTxet)
                    {
                        showTitle |= EShowTile.BOX;
                        titleSpLoader.LoadSpriteFromProject($"assets/res/art/ui/atlastex/title/{cfg.IconName}.png")
                            .SetNativeSize();
                        titleText.text = string.Empty;
                        characterEffectTopOffect = 35;
                    }
                    else
                    {
                        showTitle |= EShowTile.TITLE;
                        titleText.text = $"<color={cfg.Color}>{cfg.TextName}</color>";
                        // OutlineColor must hold at least three entries, used as red, green and
                        // blue; alpha is always set to 255.
                        titleOutline.effectColor = new Color32(cfg.OutlineColor[0], cfg.OutlineColor[1],
                            cfg.OutlineColor[2],
                            255);
                        // Refresh is called after changing effectColor, so the new outline is
                        // applied.
                        titleOutline.Refresh();
                        titleSpLoader.SetToNull();
                        characterEffectTopOffect = 18;
                    }
                }
                else
                {
                    titleSpLoader.SetToNull();
                    titleText.text = string.Empty;
                    characterEffectTopOffect = 0;
                }
            }
            else if (id == 0)
            {
                var cfg = Manager<ConfigManager>.Instance.GetTbCommonConfig();
                showTitle |= EShowTile.TITLE;
                titleText.text = $"<color={cfg.CustomNameColor}>{text}</color>";
                titleOutline.effectColor = new Color32(cfg.CustomOutlineColor[0], cfg.CustomOutlineColor[1],
                    cfg.CustomOutlineColor[2],
                    255);
                titleOutline.Refresh();
                titleSpLoader.SetToNull();
                characterEffectTopOffect = 10;
                
            }
            else
            {
                titleSpLoader.SetToNull();
                titleText.text = string.Empty;
                characterEffectTopOffect = 0;
            }
        }
        else
        {
            titleSpLoader.SetToNull();
            titleText.text = string.Empty;
            characterEffectTopOffect = 0;
        }

        // The occlusion render commands are rebuilt after the title content changes.
        RefreshTitlePos();
        RefreshOcclusionShowEffect();

    }
    
    /// <summary>
    /// 1 shows the tag and 0 hides it; any other value leaves it as it is.
    /// </summary>
    public void SetFamilyBattleAntiwar(int effect)
    {
        if (AntiwarTag == null)
        {
            return;
        }
        if (effect == 1)
        {
            AntiwarTag.SetActive(true);
            
        }
        else if(effect == 0)
        {
            AntiwarTag.SetActive(false);
        }
    }

    /// <summary>
    /// Each effect is created only if it does not exist yet. The self effect also needs a
    /// MeshRenderer on this GameObject. All of them render through the main camera at the given
    /// camera event.
    /// </summary>
    public void OpenOcclusionShowEffect(CameraEvent cameraEvent = CameraEvent.AfterForwardAlpha)
    {
        
        if (selfOccEff == null && gameObject.GetComponent<MeshRenderer>() != null)
        {
            selfOccEff = RenderOcclusionShowEffect.Get(gameObject);
            selfOccEff.SetRenderState(CameraManager.instance.MainCamera, cameraEvent, 1);
        }

        if (nameOccEff == null && nameLabel != null)
        {
            nameOccEff= TMPOcclusionShowEffect.Get(nameLabel.gameObject);
            nameOccEff.SetRenderState(CameraManager.instance.MainCamera, cameraEvent, 1,false);
        }

        if (titleOccEff == null && titleText != null)
        {
            titleOccEff = TMPOcclusionShowEffect.Get(titleText.gameObject);
            titleOccEff.SetRenderState(CameraManager.instance.MainCamera, cameraEvent, 1,false);
        }

        if (positionChangeHandle == null)
        {
            // The handle is kept so CloseOcclusionShowEffect can remove the listener; the null
            // check registers it only once.
            positionChangeHandle = owner.AddPositionListener(onPositionChange);
        }
    }

    public void RefreshOcclusionShowEffect()
    {
        if (selfOccEff != null)
        {
            selfOccEff.RefreshRenderCmd();
        }
        if (nameOccEff != null)
        {
            nameOccEff.RefreshRenderCmd();
        }
        if (titleOccEff != null)
        {
            titleOccEff.RefreshRenderCmd();
        }
    }
    
    /// <summary>
    /// The effect components are destroyed and their fields nulled, so a later
    /// OpenOcclusionShowEffect builds fresh ones.
    /// </summary>
    public void CloseOcclusionShowEffect()
    {
        if (selfOccEff != null)
        {
            Destroy(selfOccEff);
            selfOccEff = null;
        }

        if (nameOccEff != null)
        {
            Destroy(nameOccEff);
            nameOccEff = null;
        }

        if (titleOccEff != null)
        {
            Destroy(titleOccEff);
            titleOccEff = null;
        }
        
        if (positionChangeHandle != null)
        {
            positionChangeHandle.Destroy();
            positionChangeHandle = null;
        }
    }
    
    /// <summary>
    /// On each owner move, only the name and title commands are rebuilt; selfOccEff is not
    /// refreshed here.
    /// </summary>
    private void onPositionChange(Vector2 pos)
    {
        nameOccEff?.RefreshRenderCmd();
        titleOccEff?.RefreshRenderCmd();
    }
    
    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Closing here removes the position listener, so the owner does not keep calling back into
        // a destroyed label.
        CloseOcclusionShowEffect();
        titleSpLoader = null;
        titleText = null;
    }
}
