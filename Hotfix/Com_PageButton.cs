/*
 * A tab button that shows its name either in the Name text with the highlight image or in the
 * UnName text, and reports m_Index when pressed. InitGeneralObjects binds the ReferenceMap
 * entries, and OnInit wires the CustomButton on the collector's own object. A press marks this
 * button selected and then calls the handler set through SetClickCallBack. SetSelected changes
 * only this button.
 */
using Hotfix.Core;
using Unity;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class Com_PageButton : IUIGeneral
{
    /// <summary>
    /// Index passed to the click handler; -1 until assigned, and OnClear puts it back to -1.
    /// </summary>
    public int m_Index = -1;
    public CustomButton button;
    private Action<int> m_ClickHandler;

    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_pagebutton.prefab";

    #region 自动生成, 请勿更改

    public ReferenceCollector collector;

    public Image m_Img_highlight;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_UnName;
    public Image m_Img_Shrink;
    public GameObject m_Obj_dot;
    public GameObject m_Obj_Lock;

    #endregion 自动生成, 请勿更改

    public void SetClickCallBack(System.Action<int> clickHandler)
    {
        m_ClickHandler = clickHandler;
    }
    /// <summary>
    /// Selects this button before calling the handler, so the visual state changes even when no
    /// handler is set.
    /// </summary>
    private void OnButtonClicked()
    {
        SetSelected(true);
        m_ClickHandler?.Invoke(m_Index);
    }

    /// <summary>
    /// Highlight and Name show when selected, UnName when not, so one of the two texts is visible
    /// at a time.
    /// </summary>
    public void SetSelected(bool selected)
    {
        m_Img_highlight.gameObject.SetActive(selected);
        m_Txt_Name.gameObject.SetActive(selected);
        m_Txt_UnName.gameObject.SetActive(!selected);
    }

    /// <summary>
    /// Both texts get the same string so switching selection keeps the label.
    /// </summary>
    public void SetName(string name)
    {
        m_Txt_Name.text = name;
        m_Txt_UnName.text = name;
    }

    private void OnInit()
    {
        button = collector.GetComponent<CustomButton>();
        button.onClick.AddListener(OnButtonClicked);
    }

    /// <summary>
    /// Removes the listener added in OnInit so a reused object does not call OnButtonClicked twice
    /// per press.
    /// </summary>
    private void OnClear()
    {
        if (button != null)
        {
            button.onClick.RemoveListener(OnButtonClicked);
        }
        button = null;
        m_ClickHandler = null;
        m_Index = -1;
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
    /// ReferenceMap positions 0 to 5 must match the prefab order; OnInit comes after because it
    /// reads collector.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var m_Img_highlight_Ref = collector.ReferenceMap[0];
        this.m_Img_highlight = m_Img_highlight_Ref as Image;
        var m_Txt_Name_Ref = collector.ReferenceMap[1];
        this.m_Txt_Name = m_Txt_Name_Ref as TextMeshProUGUI;
        var m_Txt_UnName_Ref = collector.ReferenceMap[2];
        this.m_Txt_UnName = m_Txt_UnName_Ref as TextMeshProUGUI;
        var m_Img_Shrink_Ref = collector.ReferenceMap[3];
        this.m_Img_Shrink = m_Img_Shrink_Ref as Image;
        var m_Obj_dot_Ref = collector.ReferenceMap[4];
        this.m_Obj_dot = m_Obj_dot_Ref as GameObject;
        var m_Obj_Lock_Ref = collector.ReferenceMap[5];
        this.m_Obj_Lock = m_Obj_Lock_Ref as GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        this.m_Img_highlight = null;
        this.m_Txt_Name = null;
        this.m_Txt_UnName = null;
        this.m_Img_Shrink = null;
        this.m_Obj_dot = null;
        this.m_Obj_Lock = null;
    }
}
