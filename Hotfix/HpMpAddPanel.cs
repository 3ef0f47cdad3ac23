/*
 * Lists the pool items a character can spend and sends the chosen one to the server. Open fixes
 * the target character, falling back to the selected player when the info carries no KUid. OnShow
 * hides the item template, subscribes to RoleManager and fills the list. Each HPMPADD event
 * replaces the info and refills it, and OnClickAdd sends the pick through RoleManager.SendHpFp.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using cfg;

/// <summary>
/// Adds HP (addType 0) or MP (addType 1) pool items from the backpack: the items listed are the ones the pool item table names; Add sends the picked one with its whole pile.
/// </summary>
public class HpMpAddPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hpmppanel/hpmpaddpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public TextMeshProUGUI m_Txt_Max;
    public GameObject m_Obj_Items;
    public Com_Item m_Com_Item;
    public TextMeshProUGUI m_Txt_Empty;
    public CustomButton m_Btn_Add;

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
        m_Btn_Bg = objs[0] as Button;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Title = objs[2] as TextMeshProUGUI;
        m_Txt_Max = objs[3] as TextMeshProUGUI;
        m_Obj_Items = objs[4] as GameObject;
        m_Com_Item = new Com_Item();
        // The item in slot five is only a template: OnShow hides it and Refresh clones it for each
        // listed item.
        m_Com_Item.InitGeneralObjects(objs[5] as ExportUI);
        m_Txt_Empty = objs[6] as TextMeshProUGUI;
        m_Btn_Add = objs[7] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Txt_Max = null;
        m_Obj_Items = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Txt_Empty = null;
        m_Btn_Add = null;
    }

    private Proto_SC_HpFp m_Info;
    private int m_AddType;
    private string m_Uid;
    private readonly List<Com_Item> m_Items = new List<Com_Item>();
    private ItemData m_Select;

    public HpMpAddPanel() : base(EUILayer.Popup, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(Proto_SC_HpFp info, int addType)
    {
        m_Info = info;
        m_AddType = addType;
        // All backpack lookups and the send use this uid, so the panel may act for a character
        // other than the selected one.
        m_Uid = string.IsNullOrEmpty(info.KUid) ? PlayerDataHolder.SelectPlayerUid : info.KUid;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Add.onClick.AddListener(OnClickAdd);
        TrustEventHandle(RoleManager.Instance.OnEvent.Add(OnEvent));
        m_Com_Item.collector.gameObject.SetActive(false);
        Refresh();
    }

    protected override void OnDestroy()
    {
        foreach (var com in m_Items)
        {
            com.ClearGeneralObjects();
        }
        m_Items.Clear();
        m_Select = null;
    }

    private void OnEvent(ROLE_TYPE_EVENT type, object obj)
    {
        if (type == ROLE_TYPE_EVENT.HPMPADD)
        {
            // The payload must be a Proto_SC_HpFp, since a direct cast of another type throws.
            m_Info = (Proto_SC_HpFp)obj;
            Refresh();
        }
    }

    /// <summary> True when the pool table of this panel's kind names the item. </summary>
    public bool IsPoolItem(int itemId)
    {
        var config = Manager<ConfigManager>.Instance;
        // Any addType other than 0 reads the MP pool table, as the title and the send message also
        // do.
        return m_AddType == 0 ? config.GetTbHpPoolItemConfig().GetOrDefault(itemId) != null
            : config.GetTbFpPoolItemConfig().GetOrDefault(itemId) != null;
    }

    private void Refresh()
    {
        m_Txt_Title.text = m_AddType == 0 ? "补充血池" : "补充魔池";
        m_Txt_Max.text = m_Info.Max.ToString();
        // The pick is cleared on every refresh, so after a server update the player has to choose
        // again before Add.
        m_Select = null;
        int count = 0;
        foreach (var item in PlayerDataHolder.GetItemDatasFromUid(m_Uid))
        {
            // Skipped are null entries, entries whose useFlag isn't 1, entries whose bag index
            // lies below CharacterDefine.EQUIPMENT_COUNT, and items that the pool table of this
            // kind doesn't name.
            if (item == null || item.useFlag != 1 || item.data.Index < CharacterDefine.EQUIPMENT_COUNT || !IsPoolItem(item.data.Id))
            {
                continue;
            }
            // Slots are pooled, and a new clone of the template is made only when there are more
            // matches than slots ever made. For example, three existing slots and a fourth match
            // add one clone.
            if (count >= m_Items.Count)
            {
                var com = new Com_Item();
                com.InitGeneralObjects(GameObject.Instantiate(m_Com_Item.collector.gameObject, m_Obj_Items.transform));
                m_Items.Add(com);
            }
            var slot = m_Items[count++];
            var data = item;
            slot.collector.gameObject.SetActive(true);
            slot.SetData(data.data);
            // A reused slot still carries its old click handler, so that handler is removed before
            // the new one binds this slot's item.
            slot.m_Button.onClick.RemoveAllListeners();
            slot.m_Button.onClick.AddListener(() => m_Select = data);
        }
        // Slots beyond this refresh's matches stay allocated but hidden.
        for (int i = count; i < m_Items.Count; i++)
        {
            m_Items[i].collector.gameObject.SetActive(false);
        }
        m_Txt_Empty.gameObject.SetActive(count == 0);
    }

    private void OnClickAdd()
    {
        if (m_Select == null)
        {
            Manager<NotifyManager>.Instance.Tip("请选择道具");
            return;
        }
        // The whole pile of the picked item is sent, with 0 as the fourth argument and the panel's
        // uid last.
        RoleManager.Instance.SendHpFp(m_AddType == 0 ? "使用血池道具" : "使用魔池道具", m_Select.data.Id, m_Select.data.Pile, 0, m_Uid);
    }
}
