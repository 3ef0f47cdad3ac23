/*
 * Drives a recycled skin cell. InitGeneralObjects binds its widgets once, SetData restyles the
 * cell and rebinds its click for each skin shown, and SetSelect toggles a mark that the owner
 * manages.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One skin cell: the skin's picture and name, a lock over a skin not owned (flg false), a selection mark; a click hands its index to the callback.
/// </summary>
public class Com_SkinPrefabs : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/com_skinprefabs.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Button;
    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_Select;
    public GameObject m_Obj_Lock;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Button = objs[0] as CustomButton;
        m_Img_Icon = objs[1] as Image;
        m_Txt_Name = objs[2] as TextMeshProUGUI;
        m_Obj_Select = objs[3] as GameObject;
        m_Obj_Lock = objs[4] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Button = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
        m_Obj_Select = null;
        m_Obj_Lock = null;
    }

    public int m_Index;
    private Action<int> m_Callback;

    public void SetData(Proto_SkinData info, int index, string uid, Action<int> callback)
    {
        m_Index = index;
        m_Callback = callback;
        m_Txt_Name.text = info.Name;
        m_Obj_Lock.SetActive(!info.Flg);
        // Grano is cast to uint and used as the sprite id that ItemManager loads into the icon.
        Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, (uint)info.Grano);
        // Old listeners are removed first, so a reused cell fires only the latest callback. The
        // lambda reads m_Index when clicked, and a null callback makes the click do nothing.
        m_Button.onClick.RemoveAllListeners();
        m_Button.onClick.AddListener(() => m_Callback?.Invoke(m_Index));
    }

    /// <summary>
    /// SetData never touches this mark, so the owner must reset it when cells are reused for other
    /// skins.
    /// </summary>
    public void SetSelect(bool select)
    {
        m_Obj_Select.SetActive(select);
    }
}
