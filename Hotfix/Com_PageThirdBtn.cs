/*
 * A third-level entry that shows a MissionData title, marks some states with an image, and reports
 * the item and its index when pressed. InitGeneralObjects binds the references, and OnInit takes
 * the Button from the collector's object. Init must come after that to wire the click. SetItemData
 * supplies what the click reports, and selection only swaps which of the two name texts is
 * visible.
 */
using System;
using Hotfix.Core;
using Unity;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_PageThirdBtn : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/com_pagethirdbtn.prefab";

    #region 自动生成, 请勿更改

    public ReferenceCollector collector;

    public Image m_Img_highlight;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_UnName;
    public Image m_Img_State;

    #endregion 自动生成, 请勿更改

    public Button m_button;
    private Action<MissionData, int> m_OnClickItemCallBack;
    private MissionData m_ItemData;
    /// <summary>
    /// Stored with the item and passed back with it on click; -1 until SetItemData runs.
    /// </summary>
    private int m_SecondChildDataIndex = -1;

    /// <summary>
    /// Clears listeners before adding OnButtonClicked, so calling Init again does not stack
    /// handlers. If m_button is still null, as before InitGeneralObjects, no listener is added but
    /// the callback is still stored.
    /// </summary>
    public void Init(Action<MissionData, int> OnClickItemCallBack)
    {
        if (m_button != null)
        {
            m_button.onClick.RemoveAllListeners();
            m_button.onClick.AddListener(OnButtonClicked);
        }
        m_OnClickItemCallBack = OnClickItemCallBack;
    }
    private void OnButtonClicked()
    {
        m_OnClickItemCallBack?.Invoke(this.m_ItemData, this.m_SecondChildDataIndex);
    }

    /// <summary>
    /// Started and Ended show the plain title; any other status wraps it in a rich-text color tag.
    /// The state image shows only for Ended with resetId other than -1: Ended with resetId 3 shows
    /// it, while Ended with -1 or Started with 3 hides it.
    /// </summary>
    public void SetItemData(MissionData itemData, int secondChildIndex)
    {
        m_ItemData = itemData;
        this.m_SecondChildDataIndex = secondChildIndex;
        if (itemData.taskstatus is MissionStatus.Started or MissionStatus.Ended)
        {
            m_Txt_UnName.text = m_Txt_Name.text = itemData.title;
        }
        else
        {
            m_Txt_UnName.text = m_Txt_Name.text = "<color=#E23E36>" + itemData.title + "</color>";
        }

        m_Img_State.gameObject.SetActive(itemData.taskstatus == MissionStatus.Ended&& itemData.resetId != -1) ;
    }

    /// <summary>
    /// Highlight is null-checked, texts are not; selected shows Name, otherwise UnName.
    /// </summary>
    public void SetItemSelected(bool isSelected)
    {
        if (m_Img_highlight != null)
        {
            m_Img_highlight.gameObject.SetActive(isSelected);
        }

        m_Txt_Name.gameObject.SetActive(isSelected);
        m_Txt_UnName.gameObject.SetActive(!isSelected);
    }

    private void OnInit()
    {
        this.m_button = this.collector.GetComponent<Button>();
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
    /// ReferenceMap positions 0 to 3 must match the prefab order; OnInit follows because it reads
    /// collector.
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
        var m_Img_State_Ref = collector.ReferenceMap[3];
        this.m_Img_State = m_Img_State_Ref as Image;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        this.m_Img_highlight = null;
        this.m_Txt_Name = null;
        this.m_Txt_UnName = null;
        this.m_Img_State = null;
    }
}
