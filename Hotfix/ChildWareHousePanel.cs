/*
 * Shows one character's bank inside the backpack and holds the slot-filling helper that BankPanel
 * also uses. Open sets the uid, and OnShow listens for bank replies for that uid. Refresh reads
 * RoleManager's cached bank data into the money text and the item grid. OnChangeUid switches
 * character, redraws from the cache and asks for fresh data, whose reply returns through the
 * listener.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using cfg;

/// <summary>
/// The warehouse tab of the backpack: the items and money the character keeps in its bank, as the bank replies ("更新道具", "更新魔币") gave them; clicking an item takes it out.
/// </summary>
public class ChildWareHousePanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/childwarehousepanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Gold;
    public GameObject m_Obj_Items;
    public Com_Item m_Com_Item;
    public TextMeshProUGUI m_Txt_Empty;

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
        m_Txt_Gold = objs[0] as TextMeshProUGUI;
        m_Obj_Items = objs[1] as GameObject;
        m_Com_Item = new Com_Item();
        // The item template is wrapped in its own Com_Item; OnShow hides it and FillItems clones
        // it.
        m_Com_Item.InitGeneralObjects(objs[2] as ExportUI);
        m_Txt_Empty = objs[3] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Gold = null;
        m_Obj_Items = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Txt_Empty = null;
    }

    private string m_Uid;
    /// <summary>
    /// These are reused grid slots, which FillItems grows on demand and never shrinks.
    /// </summary>
    private readonly List<Com_Item> m_Items = new List<Com_Item>();

    public void Open(UIBase uibase, Transform parentNode, string uid)
    {
        m_Uid = uid;
        base.Open(uibase, parentNode);
    }

    protected override void OnShow()
    {
        m_Com_Item.collector.gameObject.SetActive(false);
        TrustEventHandle(RoleManager.Instance.OnEvent.Add((type, obj) =>
        {
            // Replies for other characters are ignored.
            if (type == ROLE_TYPE_EVENT.BANK_MESSAGE && obj is Proto_SC_Bank bank && bank.KUid == m_Uid) Refresh();
        }));
        Refresh();
    }

    protected override void OnDestroy()
    {
        foreach (var com in m_Items)
        {
            com.ClearGeneralObjects();
        }
        m_Items.Clear();
    }

    public void OnChangeUid(string uid)
    {
        m_Uid = uid;
        // Redraws from the cache first, so the old character's items do not stay on screen while
        // the request is out.
        Refresh();
        RoleManager.Instance.SendBankMessage(BANK_TYPE.PERSONAL_BANK, uid, "仓库信息");
    }

    private void Refresh()
    {
        var data = RoleManager.Instance.GetBankDataByUid(m_Uid);
        Proto_SC_Bank bank;
        m_Txt_Gold.text = data != null && data.TryGetValue("更新魔币", out bank) ? bank.Gold.ToString("N0") : "0";
        var items = data != null && data.TryGetValue("更新道具", out bank) ? bank.Items : null;
        int count = items == null ? 0 : items.Count;
        FillItems(m_Items, m_Com_Item, m_Obj_Items.transform, items, index =>
            RoleManager.Instance.SendBankMessage(BANK_TYPE.PERSONAL_BANK, m_Uid, "取道具", index));
        // The empty hint shows when there are no items or no bank data at all.
        m_Txt_Empty.gameObject.SetActive(count == 0);
    }

    /// <summary>
    /// Shows the items in clones of template under parent (reused from slots), each click handing
    /// its item's Index to onClick; leftover slots hide.
    /// </summary>
    public static void FillItems(List<Com_Item> slots, Com_Item template, Transform parent, IList<Proto_ItemData> items, Action<int> onClick)
    {
        int count = items == null ? 0 : items.Count;
        for (int i = 0; i < count; i++)
        {
            // A new slot is cloned only when the list is too short; existing slots are reused.
            if (i >= slots.Count)
            {
                var com = new Com_Item();
                // A clone of the hidden template also starts hidden, which is why each used slot
                // is activated below.
                com.InitGeneralObjects(GameObject.Instantiate(template.collector.gameObject, parent));
                slots.Add(com);
            }
            var slot = slots[i];
            // Copied to a local so that each click lambda gets its own item's Index.
            int index = items[i].Index;
            slot.collector.gameObject.SetActive(true);
            slot.SetData(items[i]);
            // A reused slot still carries the listener from the last fill, and clearing it keeps
            // one click to one request.
            slot.m_Button.onClick.RemoveAllListeners();
            slot.m_Button.onClick.AddListener(() => onClick(index));
        }
        // With 3 items and 5 slots, slots 3 and 4 are hidden.
        for (int i = count; i < slots.Count; i++)
        {
            slots[i].collector.gameObject.SetActive(false);
        }
    }
}
