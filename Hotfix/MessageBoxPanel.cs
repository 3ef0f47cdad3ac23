/*
 * Shows a modal message box whose data comes either from a server Proto_SC_MessageBox or from a
 * client MessageBoxData, depending on the MessageNotify passed to Open. InitGeneralObjects binds
 * widgets from the ReferenceCollector by fixed index. OnShow wires the buttons, then RefershUI
 * fills the buttons, visibility, content, title and consume list in that order. In server mode
 * each Proto_MessageBox entry becomes a cloned money or item row, and clicking a row runs
 * SelectOne, which records m_selectId and stores the chosen index in PlayerPrefs under FromStr.
 * Confirm and cancel reply through NotifyManager.SendMessageBox with a 0 or 1 flag, or invoke the
 * client callbacks.
 */
using cfg;
using DG.Tweening;
using Proto;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/messageboxpanel.prefab";
    #region 变量声明
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_CloseEx;
    public TextMeshProUGUI m_Txt_ContentSever;
    public TextMeshProUGUI m_Txt_ContentClient;
    public ScrollRect m_Rollv_Consume;
    public CustomButton m_Btn_Cancel;
    public CustomButton m_Btn_Confirm;
    public Com_Money1 m_Com_Money1;
    public Com_Item m_Com_Item;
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
    /// Binds widgets by position, so indexes 0 to 8 must follow the prefab's ReferenceMap order. A
    /// wrong entry becomes null through the as cast instead of throwing. Entries 7 and 8 are
    /// template rows, each wrapped in its own component object, and SetConsume clones them once per
    /// server entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var rc = collector;
        UnityEngine.Object[] objs = rc.ReferenceMap;
        this.m_Txt_Title = objs[0] as TextMeshProUGUI;
        this.m_Btn_CloseEx = objs[1] as CustomButton;
        this.m_Txt_ContentSever = objs[2] as TextMeshProUGUI;
        this.m_Txt_ContentClient = objs[3] as TextMeshProUGUI;
        this.m_Rollv_Consume = objs[4] as ScrollRect;
        this.m_Btn_Cancel = objs[5] as CustomButton;
        this.m_Btn_Confirm = objs[6] as CustomButton;
        this.m_Com_Money1 = new Com_Money1();
        this.m_Com_Money1.InitGeneralObjects((objs[7] as ExportUI));
        this.m_Com_Item = new Com_Item();
        this.m_Com_Item.InitGeneralObjects((objs[8] as ExportUI));
    }

    /// <summary>
    /// The two sub-components are cleared before they are dropped. This relies on
    /// InitGeneralObjects having created them, since both are dereferenced here.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Txt_Title = null;
        this.m_Btn_CloseEx = null;
        this.m_Txt_ContentSever = null;
        this.m_Txt_ContentClient = null;
        this.m_Rollv_Consume = null;
        this.m_Btn_Cancel = null;
        this.m_Btn_Confirm = null;
        this.m_Com_Money1.ClearGeneralObjects();
        this.m_Com_Money1 = null;
        this.m_Com_Item.ClearGeneralObjects();
        this.m_Com_Item = null;
    }

    #endregion
    private MessageNotify m_NotityType;
    protected TextMeshProUGUI confirmLabel;
    protected TextMeshProUGUI cancelLabel;
    private Proto_SC_MessageBox m_SeverInfo;
    private MessageBoxData m_ClientInfo;
    private string m_type;
    private int m_selectType;    // 1:单选 0:多选
    /// <summary>
    /// -1 means nothing is chosen yet, and a server-mode OnSubmit refuses to send while it stays
    /// -1. SelectAll and SelectOne overwrite it.
    /// </summary>
    private int m_selectId = -1;
    /// <summary>
    /// Holds the Com_Money1 or Com_Item wrappers in the order SetConsume creates them. SelectOne
    /// reads them by the same index it uses on m_SeverInfo.Info.
    /// </summary>
    private List<System.Object> ItemList;    // 显示列表
    /// <summary>
    /// Used as the PlayerPrefs key that remembers the last single choice.
    /// </summary>
    private string m_fromStr;
    public MessageBoxPanel() : base(EUILayer.Top, EUIRepelType.SameLayerAll, EUIRepelType.All, 0)
    {

    }

    /// <summary>
    /// Sets the mode and data before Open so that OnShow can read them. The object is cast to
    /// Proto_SC_MessageBox in server mode and to MessageBoxData in client mode, and a mismatched
    /// object throws InvalidCastException. Only the server branch copies Type, SelectType and
    /// FromStr into fields.
    /// </summary>
    public void Open(System.Object _obj, MessageNotify type)
    {
        m_NotityType = type;
        if (type == MessageNotify.Server)
        {
            m_SeverInfo = (Proto_SC_MessageBox)_obj;
            m_type = m_SeverInfo.Type;
            m_selectType = m_SeverInfo.SelectType;
            m_fromStr = m_SeverInfo.FromStr;
        }
        if (type == MessageNotify.Client)
        {
            m_ClientInfo = (MessageBoxData)_obj;
        }
        Open();
    }

    /// <summary>
    /// ItemList must exist before RefershUI because SetConsume clears it. The two labels are looked
    /// up here because SetButtonText and OnSubmit write to them.
    /// </summary>
    protected override void OnShow()
    {
        this.TrustEventHandle(Manager<NotifyManager>.Instance.OnEvent.Add(OnEvent));
        ItemList = new List<object>();
        m_Btn_Confirm.onClick.AddListener(OnSubmit);
        m_Btn_Cancel.onClick.AddListener(OnCancel);
        m_Btn_CloseEx.onClick.AddListener(OnCancel);
        confirmLabel = m_Btn_Confirm.GetComponentInChildren<TextMeshProUGUI>();
        cancelLabel = m_Btn_Cancel.GetComponentInChildren<TextMeshProUGUI>();
        RefershUI();
    }

    /// <summary>
    /// Order matters here. SetContent shows the server scroll view, and SetConsume may then hide it
    /// again and fall back to client text when the server list is empty.
    /// </summary>
    void RefershUI()
    {
        SetButtonText();
        SetType();
        SetContent();
        SetTitle();
        SetConsume();
    }
    protected override void OnDestroy()
    {
        ItemList.Clear();
        ItemList = null;
        m_SeverInfo = null;
    }

    /// <summary>
    /// A NEW_MESSAGE payload replaces the server data in place. When Rfclose is set, the panel
    /// closes before the other fields are read. The mode in m_NotityType is not changed, so
    /// RefershUI redraws in whatever mode the panel was opened with.
    /// </summary>
    private void OnEvent(NOTIFY_TYPE_EVENT type, object _obj)
    {
        if (type == NOTIFY_TYPE_EVENT.NEW_MESSAGE)
        {
            m_SeverInfo = (Proto_SC_MessageBox)_obj;
            // 强制关闭界面
            if (m_SeverInfo.Rfclose == true)
            {
                Close();
                return;
            }
            m_type = m_SeverInfo.Type;
            m_selectType = m_SeverInfo.SelectType;
            m_fromStr = m_SeverInfo.FromStr;
            RefershUI();
        }
    }

    #region 各种事件响应
    /// <summary>
    /// In server mode the type and a selection are checked first, and the reply then carries flag 0
    /// and m_selectId. In client mode the optional callback runs and the panel always closes.
    /// </summary>
    protected void OnSubmit()
    {
        if (m_NotityType == MessageNotify.Server)
        {
            if (string.IsNullOrEmpty(m_type))
            {
                Manager<NotifyManager>.Instance.Tip("类型错误，请重试", false);
                return;
            }
            if (m_selectId == -1)
            {
                Manager<NotifyManager>.Instance.Tip("选择错误，请重试", false);
                return;
            }
            // For this one type, the first press does not send anything. It rewrites the panel
            // into a second confirmation and swaps the confirm listener, so the reply goes out
            // only on the second press.
            if (m_type == "开通方案")
            {
                string str = "转职需要重置【职业试炼】任务";
                m_Txt_Title.text = "温馨提示";
                m_Txt_ContentSever.gameObject.SetActive(false);
                m_Txt_ContentClient.gameObject.SetActive(true);
                m_Rollv_Consume.gameObject.SetActive(false);
                m_Txt_ContentClient.text = str;
                confirmLabel.text = "确 定";
                cancelLabel.text = "取 消";
                // Removing all listeners drops OnSubmit, so the second press runs only the new
                // lambda and cannot re-enter this branch.
                m_Btn_Confirm.onClick.RemoveAllListeners();
                m_Btn_Confirm.onClick.AddListener(()=> {
                    Manager<NotifyManager>.Instance.SendMessageBox(m_SeverInfo.KUid, m_type, 0, m_selectId);
                    Close();
                });
                return;
            }
            Manager<NotifyManager>.Instance.SendMessageBox(m_SeverInfo.KUid, m_type, 0, m_selectId);
            // When Noclose is set, the panel stays open after the reply and can still be updated
            // by NEW_MESSAGE events.
            if (m_SeverInfo.Noclose == false)
            {
                Close();
            }
        }
        else if (m_NotityType == MessageNotify.Client)
        {
            m_ClientInfo._callback?.Invoke();
            Close();
        }
    }

    /// <summary>
    /// A server cancel sends flag 1 with selection 0. The panel closes in every mode, except when
    /// the server type is empty, where the method returns early and the panel stays open.
    /// </summary>
    private void OnCancel()
    {
        // 服务器消息处理
        if (m_NotityType == MessageNotify.Server)
        {
            if (string.IsNullOrEmpty(m_type))
            {
                Manager<NotifyManager>.Instance.Tip("类型错误，请重试", false);
                return;
            }
            Manager<NotifyManager>.Instance.SendMessageBox(m_SeverInfo.KUid, m_type, 1, 0);
        }
        else if (m_NotityType == MessageNotify.Client)
        {
            m_ClientInfo._cancelcallback?.Invoke();
        }
        Close();
    }
    #endregion

    #region 各种信息设置

    /// <summary>
    /// Btntype is cast straight to MessageBoxType, with Confirm as the default. Hint hides only the
    /// cancel button, and any other value leaves both buttons as they already are.
    /// </summary>
    void SetType()
    {
        var type = MessageBoxType.Confirm;
        if (m_NotityType == MessageNotify.Server)
        {
            type = (MessageBoxType)m_SeverInfo.Btntype;
        }
        else if (m_NotityType == MessageNotify.Client)
        {
            type = m_ClientInfo.type;
        }
        switch (type)
        {
            case MessageBoxType.Confirm:
                m_Btn_Confirm.gameObject.SetActive(true);
                m_Btn_Cancel.gameObject.SetActive(true);
                break;
            case MessageBoxType.Hint:
                m_Btn_Cancel.gameObject.SetActive(false);
                break;
        }
    }

    void SetTitle()
    {
        if (m_NotityType == MessageNotify.Server)
        {
            if (string.IsNullOrEmpty(m_SeverInfo.Title))
            {
                m_Txt_Title.text = "温馨提示";
            }
            else
            {
                m_Txt_Title.text = m_SeverInfo.Title;
            }
        }
        else if (m_NotityType == MessageNotify.Client)
        {
            if (string.IsNullOrEmpty(m_ClientInfo.title))
            {
                m_Txt_Title.text = "温馨提示";
            }
            else
            {
                m_Txt_Title.text = m_ClientInfo.title;
            }
        }
    }

    /// <summary>
    /// In client mode, a fontSize of -1 keeps the prefab's font size, and any other value overrides
    /// it.
    /// </summary>
    void SetContent()
    {
        if (m_NotityType == MessageNotify.Server)
        {
            m_Txt_ContentSever.gameObject.SetActive(true);
            m_Txt_ContentClient.gameObject.SetActive(false);
            m_Rollv_Consume.gameObject.SetActive(true);
            m_Txt_ContentSever.text = m_SeverInfo.Msg;
        }
        else if (m_NotityType == MessageNotify.Client)
        {
            m_Txt_ContentSever.gameObject.SetActive(false);
            m_Txt_ContentClient.gameObject.SetActive(true);
            m_Rollv_Consume.gameObject.SetActive(false);
            if (m_ClientInfo.fontSize != -1f)
            {
                m_Txt_ContentClient.fontSize = m_ClientInfo.fontSize;
            }
            m_Txt_ContentClient.text = m_ClientInfo.msg;
        }
    }

    /// <summary>
    /// In client mode an empty name keeps the default label, and a non-empty name replaces it.
    /// </summary>
    void SetButtonText()
    {
        if (m_NotityType == MessageNotify.Server)
        {
            // Server mode falls back to the default labels when either name is empty.
            if(string.IsNullOrEmpty(m_SeverInfo.ConfirmName))
            {
                confirmLabel.text = "确 定";
            }
            else
            {
                confirmLabel.text = m_SeverInfo.ConfirmName;
            }
            if (string.IsNullOrEmpty(m_SeverInfo.CancelName))
            {
                cancelLabel.text = "取 消";

            }
            else
            {
                cancelLabel.text = m_SeverInfo.CancelName;
            }
        }
        else if (m_NotityType == MessageNotify.Client)
        {
            if (string.IsNullOrEmpty(m_ClientInfo.submitname))
            {
                confirmLabel.text = "确 定";
            }
            if (string.IsNullOrEmpty(m_ClientInfo.cancelname))
            {
                cancelLabel.text = "取 消";
            }
            if (!string.IsNullOrEmpty(m_ClientInfo.submitname))
            {
                confirmLabel.text = m_ClientInfo.submitname;
            }
            if (!string.IsNullOrEmpty(m_ClientInfo.cancelname))
            {
                cancelLabel.text = m_ClientInfo.cancelname;
            }
        }
    }

    /// <summary>
    /// Does nothing in client mode.
    /// </summary>
    void SetConsume()
    {
        if (m_NotityType == MessageNotify.Server)
        {
            Google.Protobuf.Collections.RepeatedField<Proto_MessageBox> list = m_SeverInfo.Info;
            if (list.Count > 0)
            {
                // The old rows and wrappers are removed before new ones are built, so a
                // NEW_MESSAGE refresh replaces the rows instead of adding to them.
                m_Rollv_Consume.content.RemoveChildren();
                ItemList.Clear();
                m_Rollv_Consume.gameObject.SetActive(true);
                for (int i = 0; i < list.Count; i++)
                {
                    // ItemType 1 clones the money template and ItemType 2 clones the item
                    // template. Any other type creates no row. Each row receives its list index i,
                    // which comes back through OnClickItemCallBack.
                    if (list[i].ItemType == 1)  // 货币类型
                    {
                        GameObject money = GameObject.Instantiate(m_Com_Money1.collector.gameObject, m_Rollv_Consume.content);
                        Com_Money1 m_Com_Money = new Com_Money1();
                        m_Com_Money.InitGeneralObjects(money);
                        m_Com_Money.collector.gameObject.SetActive(true);
                        m_Com_Money.SetData(m_SeverInfo.KUid, list[i], i);
                        m_Com_Money.SetOnClickCallback(OnClickItemCallBack);
                        ItemList.Add(m_Com_Money);
                    }
                    else if (list[i].ItemType == 2) // 物品类型
                    {
                        GameObject item = GameObject.Instantiate(m_Com_Item.collector.gameObject, m_Rollv_Consume.content);
                        Com_Item m_Com_item = new Com_Item();
                        m_Com_item.InitGeneralObjects(item);
                        m_Com_item.collector.gameObject.SetActive(true);
                        m_Com_item.SetData(list[i], i);
                        m_Com_item.SetOnClickCallback(OnClickItemCallBack);
                        ItemList.Add(m_Com_item);
                    }
                }
            }
            else
            {
                // With no entries, the panel switches to the client text field and shows Msg there
                // instead.
                m_Txt_ContentSever.gameObject.SetActive(false);
                m_Txt_ContentClient.gameObject.SetActive(true);
                m_Rollv_Consume.gameObject.SetActive(false);
                m_Txt_ContentClient.text = m_SeverInfo.Msg;
            }
            // 默认选择
            if (m_selectType == 0)
            {
                // Multi-select picks no row. It only sets m_selectId to 0, which passes OnSubmit's
                // -1 check.
                SelectAll();
            }
            else
            {
                // The last single choice is remembered per FromStr, for example reopening with
                // FromStr "A" after picking option 2 preselects index 2; a saved index beyond the
                // current list falls back to index 0.
                if (m_fromStr != string.Empty)
                {
                    // Seeding the key with 0 means the first open reads index 0.
                    if (!PlayerPrefs.HasKey(m_fromStr))
                    {
                        PlayerPrefs.SetInt(m_fromStr, 0);
                    }
                    int index = PlayerPrefs.GetInt(m_fromStr);
                    if (index >= m_SeverInfo.Info.Count)
                    {
                        index = 0;
                    }
                    if (m_SeverInfo.Info.Count > 0)
                    {
                        SelectOne(m_SeverInfo.Info[index], index);
                    }
                }
                else
                {
                    // Skipped when the list is empty.
                    if (m_SeverInfo.Info.Count > 0)
                    {
                        SelectOne(m_SeverInfo.Info[0], 0);
                    }
                }
            }
        }
    }

    void SelectAll()
    {
        m_selectId = 0;
    }
    /// <summary>
    /// Acts only in single-select mode with a non-null entry. Rows are matched by their Select
    /// value, not by index, and m_selectId becomes rInfo.Select. For example, with Select values 5,
    /// 7 and 9, clicking row 1 highlights only that row, sets m_selectId to 7 and saves index 1
    /// under m_fromStr. Rows whose ItemType is neither 1 nor 2 are skipped.
    /// </summary>
    void SelectOne(Proto_MessageBox rInfo, int index)
    {
        if (m_selectType == 1 && rInfo != null)
        {
            for (int i = 0; i < ItemList.Count; i++)
            {
                if (m_SeverInfo.Info[i].ItemType == 1)
                {
                    Com_Money1 m = ItemList[i] as Com_Money1;
                    if (rInfo.Select == m_SeverInfo.Info[i].Select)
                    {
                        m.m_Img_Select.gameObject.SetActive(true);
                        m_selectId = rInfo.Select;
                    }
                    else
                    {
                        m.m_Img_Select.gameObject.SetActive(false);
                    }
                }
                if (m_SeverInfo.Info[i].ItemType == 2)
                {
                    Com_Item m = ItemList[i] as Com_Item;
                    if (rInfo.Select == m_SeverInfo.Info[i].Select)
                    {
                        m.m_Obj_Select.SetActive(true);
                        m_selectId = rInfo.Select;
                    }
                    else
                    {
                        m.m_Obj_Select.SetActive(false);
                    }
                }
            }
            PlayerPrefs.SetInt(m_fromStr, index);
        }
    }
    /// <summary>
    /// Clicking any row selects it. Item rows also open the item template at the fixed offset
    /// (-416, 0).
    /// </summary>
    void OnClickItemCallBack(Proto_MessageBox rInfo, int Index)
    {
        SelectOne(rInfo, Index);
        if (rInfo.ItemType == 2)
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(rInfo.Item.Id, new Vector2(-416, 0));
        }
    }
    #endregion
}
