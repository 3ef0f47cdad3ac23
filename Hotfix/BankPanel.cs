/*
 * Shows one bank, chosen by BANK_TYPE and uid, beside the backpack of the same uid. Open stores
 * both before showing. OnShow wires the buttons and a RoleManager listener, and every bank reply
 * re-runs Refresh. Refresh reads the cached bank data and rebuilds both item grids through
 * ChildWareHousePanel.FillItems. Clicks only send requests, so the screen changes when the reply's
 * event arrives.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using cfg;

/// <summary>
/// The bank (the character's own or the account's, by BANK_TYPE): the items and money it keeps beside the backpack's items; a bank item is taken out and a backpack item stored with a click, money moves by the typed amount.
/// </summary>
public class BankPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/bankpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public TextMeshProUGUI m_Txt_Gold;
    public TMP_InputField m_Inp_Gold;
    public CustomButton m_Btn_SaveGold;
    public CustomButton m_Btn_TakeGold;
    public GameObject m_Obj_BankItems;
    public GameObject m_Obj_BagItems;
    public Com_Item m_Com_Item;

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
        // The order of the reference map must match the prefab's, and an entry of another type
        // becomes null through as.
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as Button;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Title = objs[2] as TextMeshProUGUI;
        m_Txt_Gold = objs[3] as TextMeshProUGUI;
        m_Inp_Gold = objs[4] as TMP_InputField;
        m_Btn_SaveGold = objs[5] as CustomButton;
        m_Btn_TakeGold = objs[6] as CustomButton;
        m_Obj_BankItems = objs[7] as GameObject;
        m_Obj_BagItems = objs[8] as GameObject;
        // The item template is wrapped in its own Com_Item; OnShow hides it and FillItems clones
        // it.
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[9] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Txt_Gold = null;
        m_Inp_Gold = null;
        m_Btn_SaveGold = null;
        m_Btn_TakeGold = null;
        m_Obj_BankItems = null;
        m_Obj_BagItems = null;
        // Releases the template's own references before the field is dropped.
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
    }

    private BANK_TYPE m_BankType;
    private string m_Uid;
    /// <summary>
    /// These are reused grid slots, which FillItems grows on demand and never shrinks while the
    /// panel is open.
    /// </summary>
    private readonly List<Com_Item> m_BankItems = new List<Com_Item>();
    private readonly List<Com_Item> m_BagItems = new List<Com_Item>();

    public BankPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(Proto_SC_Bank info, BANK_TYPE bankType)
    {
        m_BankType = bankType;
        // An empty KUid in the reply falls back to the selected character.
        m_Uid = string.IsNullOrEmpty(info.KUid) ? PlayerDataHolder.SelectPlayerUid : info.KUid;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_SaveGold.onClick.AddListener(() => SendGold("存魔币"));
        m_Btn_TakeGold.onClick.AddListener(() => SendGold("取魔币"));
        // The template is hidden so that only its clones appear in the grids.
        m_Com_Item.collector.gameObject.SetActive(false);
        m_Txt_Title.text = m_BankType == BANK_TYPE.ACCOUNT_BANK ? "账户仓库" : "个人仓库";
        TrustEventHandle(RoleManager.Instance.OnEvent.Add((type, obj) =>
        {
            // Any bank or account-bank event refreshes the panel, whatever uid it carries.
            if (type == ROLE_TYPE_EVENT.BANK_MESSAGE || type == ROLE_TYPE_EVENT.ACCOUNT_BANK) Refresh();
        }));
        Refresh();
    }

    protected override void OnDestroy()
    {
        foreach (var com in m_BankItems) com.ClearGeneralObjects();
        foreach (var com in m_BagItems) com.ClearGeneralObjects();
        m_BankItems.Clear();
        m_BagItems.Clear();
    }

    private Dictionary<string, Proto_SC_Bank> GetData()
    {
        // Account banks read the shared account cache and other banks read this uid's cache.
        // Either may be null, which Refresh shows as no money and no items.
        return m_BankType == BANK_TYPE.ACCOUNT_BANK ? RoleManager.Instance.accountBankData : RoleManager.Instance.GetBankDataByUid(m_Uid);
    }

    private void Refresh()
    {
        var data = GetData();
        Proto_SC_Bank bank;
        // Under an English culture, a balance of 1234567 reads "1,234,567".
        m_Txt_Gold.text = data != null && data.TryGetValue("更新魔币", out bank) ? bank.Gold.ToString("N0") : "0";
        var items = data != null && data.TryGetValue("更新道具", out bank) ? bank.Items : null;
        ChildWareHousePanel.FillItems(m_BankItems, m_Com_Item, m_Obj_BankItems.transform, items,
            index => RoleManager.Instance.SendBankMessage(m_BankType, m_Uid, "取道具", index));
        var bag = new List<Proto_ItemData>();
        foreach (var item in PlayerDataHolder.GetItemDatasFromUid(m_Uid))
        {
            // Only entries with useFlag 1 and an Index of 8 or more are offered for storing.
            if (item != null && item.useFlag == 1 && item.data.Index >= 8)
            {
                bag.Add(item.data);
            }
        }
        ChildWareHousePanel.FillItems(m_BagItems, m_Com_Item, m_Obj_BagItems.transform, bag,
            index => RoleManager.Instance.SendBankMessage(m_BankType, m_Uid, "存道具", index));
    }

    /// <summary> Moves the typed amount of money; an amount of 0 or less is refused. </summary>
    public bool SendGold(string type)
    {
        int num = m_Inp_Gold.text.ToInt(0);
        // Any amount not above zero shows a tip and sends nothing.
        if (num <= 0)
        {
            Manager<NotifyManager>.Instance.Tip("请输入数量");
            return false;
        }
        // Money requests pass 0 as the item index and put the amount last.
        RoleManager.Instance.SendBankMessage(m_BankType, m_Uid, type, 0, num);
        return true;
    }
}
