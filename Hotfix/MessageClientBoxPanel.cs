/*
 * Shows a client-only confirmation box with a message and optional rows built from
 * MessageClientData.showItem. When the box closes, callback receives the selected row index and an
 * enough flag. Open stores the data, and OnShow fills the title and button labels with defaults
 * and toggles the scroll view and the message LayoutElement depending on whether any rows exist.
 * Each row is a clone of the template Com_PetAndItem. With showSelect, clicking a row selects it;
 * otherwise, in compare mode, the rows' isEnough values are combined into a single flag. OnDestroy
 * resets this state for the next opening.
 */
using cfg;
using Proto;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MessageClientBoxPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/messageclientboxpanel.prefab";
    #region 变量声明
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_CloseEx;
    public TextMeshProUGUI m_Txt_Message;
    public ScrollRect m_Rollv_Consume;
    public CustomButton m_Btn_Cancel;
    public CustomButton m_Btn_Confirm;
    public Com_PetAndItem m_Com_PetAndItem;
    #endregion
    #region 外部接口

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }

    /// <summary>
    /// Binds widgets by position, so indexes 0 to 6 must follow the prefab's ReferenceMap order.
    /// Entry 6 is the template row that RefreshShowItem clones.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var rc = collector;
        UnityEngine.Object[] objs = rc.ReferenceMap;
        this.m_Txt_Title = objs[0] as TextMeshProUGUI;
        this.m_Btn_CloseEx = objs[1] as CustomButton;
        this.m_Txt_Message = objs[2] as TextMeshProUGUI;
        this.m_Rollv_Consume = objs[3] as ScrollRect;
        this.m_Btn_Cancel = objs[4] as CustomButton;
        this.m_Btn_Confirm = objs[5] as CustomButton;
        this.m_Com_PetAndItem = new Com_PetAndItem();
        this.m_Com_PetAndItem.InitGeneralObjects((objs[6] as ExportUI));
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Txt_Title = null;
        this.m_Btn_CloseEx = null;
        this.m_Txt_Message = null;
        this.m_Rollv_Consume = null;
        this.m_Btn_Cancel = null;
        this.m_Btn_Confirm = null;
        this.m_Com_PetAndItem.ClearGeneralObjects();
        this.m_Com_PetAndItem = null;
    }

    #endregion

    /// <summary>
    /// Looked up by row index in RefreshShowItem before a new row is cloned. OnDestroy clears every
    /// entry.
    /// </summary>
    private Dictionary<int,Com_PetAndItem> m_ItemDict;
    private MessageClientData m_Info;
    /// <summary>
    /// Stays -1 until a row is clicked, and is passed to callback as it is, so confirming without a
    /// choice reports -1.
    /// </summary>
    private int selectIndex = -1;
    private GameObject selectObj;
    /// <summary>
    /// Starts true. In compare mode without selection, later rows are only checked while it is
    /// still true, so one failing row keeps it false. For example, rows reporting true, false, true
    /// give false.
    /// </summary>
    private bool isEnough = true;
    private LayoutElement layout;
    public MessageClientBoxPanel() : base(EUILayer.Top, EUIRepelType.SameLayerAll, EUIRepelType.All, 0)
    {

    }

    public void Open(MessageClientData info)
    {
        m_Info = info;
        Open();
    }

    protected override void OnShow()
    {
        m_ItemDict = new Dictionary<int, Com_PetAndItem>();
        // The LayoutElement is enabled only when rows exist.
        layout = m_Txt_Message.gameObject.gameObject.GetComponent<LayoutElement>();
        m_Btn_Cancel.onClick.AddListener(Close);
        m_Btn_CloseEx.onClick.AddListener(Close);
        m_Btn_Confirm.onClick.AddListener(OnClickConfirm);
        m_Txt_Title.text = string.IsNullOrEmpty(m_Info.title) ? "温馨提示" : m_Info.title;
        m_Btn_Cancel.Title.text = string.IsNullOrEmpty(m_Info.cancelName) ? "取 消" : m_Info.cancelName;
        m_Btn_Confirm.Title.text = string.IsNullOrEmpty(m_Info.confirmName) ? "确 定" : m_Info.confirmName;
        m_Rollv_Consume.gameObject.SetActive(m_Info.showItem != null && m_Info.showItem.Count > 0);
        if (m_Info.showItem != null && m_Info.showItem.Count > 0)
        {
            layout.enabled = true;
            RefreshShowItem();
        }
        else
        {
            layout.enabled = false;
        }
        m_Txt_Message.text = m_Info.message;
    }

    protected override void OnDestroy()
    {
        foreach (var item in m_ItemDict.Values)
        {
            item.ClearGeneralObjects();
        }
        m_ItemDict.Clear();
        m_ItemDict = null;
        selectObj = null;
        selectIndex = -1;
        m_Info = null;
        isEnough = true;
    }

    void RefreshShowItem()
    {
        foreach (var item in m_ItemDict.Values)
        {
            item.collector.gameObject.SetActive(false);
        }
        for (int i = 0; i < m_Info.showItem.Count; i++)
        {
            // The click lambda captures this copy, so each listener keeps its own row number.
            int index = i;
            Com_PetAndItem com;
            if (m_ItemDict.ContainsKey(index))
            {
                com = m_ItemDict[index];
            }
            else
            {
                com = new Com_PetAndItem();
                GameObject cObj = GameObject.Instantiate(m_Com_PetAndItem.collector.gameObject, m_Rollv_Consume.content);
                com.InitGeneralObjects(cObj);
            }
            Award_s data = m_Info.showItem[i];
            com.SetCompareData(data, m_Info.compare, m_Info.uid);
            com.collector.gameObject.SetActive(true);
            if (m_Info.showSelect)
            {
                // A click hides the previous highlight, shows this row's highlight, and records
                // this row's index and isEnough, replacing any earlier value.
                com.button.onClick.AddListener(() =>
                {
                    selectObj?.SetActive(false);
                    selectObj = com.m_Obj_Select;
                    selectObj.SetActive(true);
                    selectIndex = index;
                    isEnough = com.isEnough;
                });
            }
            else if(m_Info.compare && isEnough)
            {
                isEnough = com.isEnough;
            }
        }
    }

    /// <summary>
    /// The callback always receives the current selectIndex and isEnough, and the panel closes
    /// whether or not a callback is set.
    /// </summary>
    private void OnClickConfirm()
    {
        m_Info.callback?.Invoke(selectIndex, isEnough);
        Close();
    }
}
