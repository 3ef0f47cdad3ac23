/*
 * A clickable list entry that shows an entity's icon and name and hands the stored entity to a
 * callback when tapped. InitGeneralObjects binds the icon and name text from the collector's
 * reference map and then runs OnInit to hook the button's click. SetData must come next: it stores
 * the entity and callback and picks the icon sprite from the entity type. ClearGeneralObjects
 * removes the click listener and drops all references.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_EntityBtn : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/entityinteractionpanel/com_entitybtn.prefab";
    public ReferenceCollector collector;

    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Name;
    private CustomButton button;

    private MyEntity m_Info;
    private Action<MyEntity> m_Callback;

    /// <summary>
    ///   面板初始化
    /// </summary>
    private void OnInit()
    {
        // The button is taken from the collector's own GameObject, so the prefab root must carry a
        // CustomButton, and collector must already be assigned.
        button = collector.gameObject.GetComponent<CustomButton>();
        button.onClick.AddListener(OnClickBtn);
    }

    /// <summary>
    ///   面板清理
    /// </summary>
    private void OnClear()
    {
        // Removing the same method group undoes the AddListener in OnInit.
        button.onClick.RemoveListener(OnClickBtn);
        button = null;
        m_Callback = null;
    }

    /// <summary>
    ///   获取资源路径
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // A GameObject without a ReferenceCollector is skipped, and every field stays unbound.
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var nameKeyPairs = collector.ReferenceMap;
        // Slots are positional: slot 0 is the icon and slot 1 the name text; a type mismatch
        // yields null through `as`.
        m_Img_Icon = nameKeyPairs[0] as Image;
        m_Txt_Name = nameKeyPairs[1] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
    }

    private void OnClickBtn()
    {
        // A click before SetData, or after OnClear, does nothing because the callback is null.
        m_Callback?.Invoke(m_Info);
    }

    public void SetData(MyEntity info, Action<MyEntity> _callback)
    {
        m_Callback = _callback;
        m_Info = info;
        // Character and Bus share one sprite. Only Item passes false as the third argument and
        // resizes the icon to native size. Any other type hides the icon, but the name is still
        // set.
        switch (info.entityType)
        {
            case EntityType.Character:
                m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/main/player_icon.png", null, true, true);
                m_Img_Icon.enabled = true;
                break;
            case EntityType.Vender:
                m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/main/tw_icon.png", null, true, true);
                m_Img_Icon.enabled = true;
                break;
            case EntityType.Item:
                m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/main/dj_icon.png", null, false, true).SetNativeSize(true);
                m_Img_Icon.enabled = true;
                break;
            case EntityType.Pet:
                m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/main/cw_icon.png", null, true, true);
                m_Img_Icon.enabled = true;
                break;
            case EntityType.Bus:
                m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/main/player_icon.png", null, true, true);
                m_Img_Icon.enabled = true;
                break;
            default:
                m_Img_Icon.enabled = false;
                break;
        }

        m_Txt_Name.text = info.name;
    }
}
