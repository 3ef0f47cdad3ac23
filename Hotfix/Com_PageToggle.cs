/*
 * A tab toggle with an expand arrow and a selected and unselected name text. The IsClick setter
 * stores the expanded state and redraws the highlight, arrow and texts through SetExpand.
 * SetExpand2 stores the state and switches between two arrow sprites without touching the
 * highlight or the rotation. A press reports ItemIndex to the handler set through
 * SetClickCallBack. Unlike the other references, the two name texts are looked up by child name in
 * OnInit, so InitGeneralObjects must run before SetClickCallBack or any setter.
 */
using Hotfix.Core;
using Unity;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Diagnostics.Tracing;

public class Com_PageToggle : IUIGeneral
{

    private int m_ItemIndex = -1;
    /// <summary>
    /// Passed to the click handler; -1 until assigned.
    /// </summary>
    public int ItemIndex
    {
        get { return m_ItemIndex; }
        set { m_ItemIndex = value; }
    }
    public Button button;
    public CustomToggle Toggle;
    private Action<int> m_ClickHandler;

    private bool isClick;

    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_UnName;

    /// <summary>
    /// The setter stores the value before calling SetExpand, which matters because SetExpand reads
    /// isClick for the arrow rotation.
    /// </summary>
    public bool IsClick
    {
        get { return isClick; }
        set
        {
            isClick = value;
            SetExpand(value);
        }
    }

    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_pagetoggle.prefab";

    #region 自动生成, 请勿更改

    public ReferenceCollector collector;

    public Image m_Img_highlight;
    public Image m_Img_Shrink;
    public GameObject m_Obj_dot;
    public GameObject m_Obj_Lock;

    #endregion 自动生成, 请勿更改

    /// <summary>
    /// Arrow rotation is 0 degrees when expanded and 180 when collapsed; the sprite is reloaded on
    /// every call.
    /// </summary>
    private void SetExpand(bool value)
    {
        m_Img_highlight.gameObject.SetActive(value);
        string spritePath = "assets/res/art/ui/atlastex/CommonResource/zd_jt.png";
        m_Img_Shrink.LoadSpriteFromProject(spritePath,null,false,true);
        m_Img_Shrink.transform.localRotation = Quaternion.Euler(0, 0, isClick ? 0 : 180);
        m_Txt_Name.gameObject.SetActive(value);
        m_Txt_UnName.gameObject.SetActive(!value);
    }
    /// <summary>
    /// Sets isClick without going through SetExpand, so the highlight and arrow rotation keep their
    /// previous state; only the sprite and the texts follow value.
    /// </summary>
    public void SetExpand2(bool value)
    {
        isClick = value;
        string spritePath = value ? "assets/res/art/ui/atlastex/Common_Moli/icon_saixuanxia_01.png" : "assets/res/art/ui/atlastex/Common_Moli/icon_saixuanxia_02.png";
        m_Img_Shrink.LoadSpriteFromProject(spritePath,null,false,true);
        m_Txt_Name.gameObject.SetActive(value);
        m_Txt_UnName.gameObject.SetActive(!value);
    }

    /// <summary>
    /// RemoveAllListeners first, so repeated calls leave one OnButtonClicked listener; button comes
    /// from OnInit, so this must follow InitGeneralObjects.
    /// </summary>
    public void SetClickCallBack(System.Action<int> clickHandler)
    {
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(OnButtonClicked);
        m_ClickHandler = clickHandler;
    }
    private void OnButtonClicked()
    {
        m_ClickHandler?.Invoke(m_ItemIndex);
    }

    /// <summary>
    /// Sets 180 degrees and the arrow sprite, the same look SetExpand gives the collapsed state.
    /// </summary>
    public void RotateShrink(bool up)
    {
        string spritePath = "assets/res/art/ui/atlastex/CommonResource/zd_jt.png";
        m_Img_Shrink.transform.localRotation = Quaternion.Euler(0, 0, 180f);
        m_Img_Shrink.LoadSpriteFromProject(spritePath,null,false,true);
    }

    public void SetName(string name)
    {
        m_Txt_Name.text = name;
        m_Txt_UnName.text = name;
    }

    /// <summary>
    /// transform.Find returns null when a child named Name or UnName is missing, and the
    /// GetComponent call on it then throws.
    /// </summary>
    private void OnInit()
    {
        button = collector.GetComponent<Button>();
        Toggle = collector.GetComponent<CustomToggle>();

        m_Txt_Name = collector.transform.Find("Name").GetComponent<TextMeshProUGUI>();
        m_Txt_UnName = collector.transform.Find("UnName").GetComponent<TextMeshProUGUI>();
    }

    private void OnClear()
    {
        button = null;
        Toggle = null;
        m_Txt_Name = null;
        m_Txt_UnName = null;
    }

    public string GetResPath() { return RESPATH; }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();

        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    /// <summary>
    /// ReferenceMap positions 0 to 3 must match the prefab order; the texts are not in the map and
    /// come from OnInit.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var m_Img_highlight_Ref = collector.ReferenceMap[0];
        this.m_Img_highlight = m_Img_highlight_Ref as Image;
        var m_Img_Shrink_Ref = collector.ReferenceMap[1];
        this.m_Img_Shrink = m_Img_Shrink_Ref as Image;
        var m_Obj_dot_Ref = collector.ReferenceMap[2];
        this.m_Obj_dot = m_Obj_dot_Ref as GameObject;
        var m_Obj_Lock_Ref = collector.ReferenceMap[3];
        this.m_Obj_Lock = m_Obj_Lock_Ref as GameObject;
        OnInit();
    }

    /// <summary>
    /// OnClear also drops the texts, since they were set in OnInit rather than from the map.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        this.m_Img_highlight = null;
        this.m_Img_Shrink = null;
        this.m_Obj_dot = null;
        this.m_Obj_Lock = null;
    }
}
