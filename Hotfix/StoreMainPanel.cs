/*
 * Runs the store screen from Proto_SC_Shop messages. Open stores the message, owner uid and item
 * to preselect, then opens the panel or, if it is alive, rebuilds the content through RefreshUI.
 * OnShow wires buttons, subscribes to ShopManager events and loads the tab grid from
 * ShopManager.shopType; both grids fill their visible cells through OnTabCallback and
 * OnCellCallback. Picking a goods row sets selectedIndex and calls ShowRight, whose quantity
 * callback RefreshCurr keeps itemNum and the shown price in step. BuyCommodity checks selection
 * and funds, asks for confirmation, and BuyCommoditySure sends the purchase.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The store (the HUD's store button, an item's source link): the tabs ShopManager listed, the
/// goods of the open tab, the chosen goods' details and total price, and buying them in the tab's
/// currency. Buying with too little of it is refused before anything is sent.
/// </summary>
public class StoreMainPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/store/storemainpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public LoopGridScroll m_GRoll_Tabs;
    public LoopGridScroll m_GRoll_itemList;
    public GameObject m_Obj_Empty;
    public GameObject m_Obj_Right;
    public Com_ItemInfoInStore m_Com_ItemInfoInStore;
    public Com_Money m_Com_Money;
    public CustomButton m_Btn_Buy;

    /// <summary>
    /// m_Info is the current tab's message, commodityList its goods, selectedIndex the chosen row
    /// or -1, and itemNum the quantity last set through RefreshCurr.
    /// </summary>
    private Proto_SC_Shop m_Info;
    private List<Proto_ShopItemData> commodityList;
    /// <summary>
    /// Row wrappers keyed by the cell GameObject's instance id, since the scroll reuses cell
    /// objects for different indices.
    /// </summary>
    private Dictionary<int, Com_StoreItem> storeItemDict;
    private string m_Uid;
    private int m_TargetItemId;
    private int selectedIndex = -1;
    private int itemNum;

    public StoreMainPanel() : base(EUILayer.Normal, EUIRepelType.Full)
    {
        customRepelGroupId = 511;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) InitGeneralObjects(c);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_GRoll_Tabs = objs[1] as LoopGridScroll;
        m_GRoll_itemList = objs[2] as LoopGridScroll;
        m_Obj_Empty = objs[3] as GameObject;
        m_Obj_Right = objs[4] as GameObject;
        m_Com_ItemInfoInStore = new Com_ItemInfoInStore();
        m_Com_ItemInfoInStore.InitGeneralObjects(objs[5] as ExportUI);
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[6] as ExportUI);
        m_Btn_Buy = objs[7] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_GRoll_Tabs = null;
        m_GRoll_itemList = null;
        m_Obj_Empty = null;
        m_Obj_Right = null;
        m_Com_ItemInfoInStore.ClearGeneralObjects();
        m_Com_ItemInfoInStore = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Btn_Buy = null;
    }

    /// <summary>
    /// Shows the goods list of a tab; the open store takes it as a new list.
    /// </summary>
    public void Open(Proto_SC_Shop info, int openShopId, int targetItemId)
    {
        m_Info = info;
        m_Uid = info.KUid;
        m_TargetItemId = targetItemId;
        // When the panel is already up only the content is rebuilt, so OnShow does not add its
        // listeners a second time.
        if (alived)
        {
            RefreshUI();
            return;
        }
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Buy.onClick.AddListener(BuyCommodity);
        base.TrustEventHandle(Manager<ShopManager>.Instance.OnEvent.Add(OnEvent));
        // Row wrappers are created for each showing; OnDestroy clears them.
        storeItemDict = new Dictionary<int, Com_StoreItem>();
        m_GRoll_Tabs.OnCellValid = OnTabCallback;
        m_GRoll_itemList.OnCellValid = OnCellCallback;
        // Tab cells are loaded once per showing; RefreshUI only refreshes them so the toggle of
        // the current tab turns on.
        m_GRoll_Tabs.Load(Manager<ShopManager>.Instance.shopType.Count);
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        foreach (var kv in storeItemDict)
        {
            kv.Value.ClearGeneralObjects();
        }
        storeItemDict = null;
        commodityList = null;
        m_Info = null;
        selectedIndex = -1;
    }

    private void OnEvent(SHOP_TYPE_EVENT type, object obj)
    {
        var info = obj as Proto_SC_Shop;
        if (type == SHOP_TYPE_EVENT.REFRESH)
        {
            // A full refresh passes -1 as the target item, so the previous choice is not carried
            // into the new list.
            Open(info, info.TabIndex, -1);
        }
        else if (type == SHOP_TYPE_EVENT.REFRESH_ONE && info.Items.Count > 0)
        {
            // A bought goods comes back with its new limit count; it replaces its row.
            var index = commodityList.FindIndex(p => p.Index == info.Items[0].Index);
            if (index != -1)
            {
                commodityList[index] = info.Items[0];
                m_GRoll_itemList.Refresh();
                if (index == selectedIndex)
                {
                    ShowRight(index);
                }
            }
        }
    }

    private PROTO_CURRENCY TabCurrency
    {
        get
        {
            var tab = Manager<ShopManager>.Instance.shopType.Find(t => t.Index == m_Info.TabIndex);
            // A tab missing from ShopManager.shopType falls back to crystal.
            return tab != null ? tab.Curr : PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
        }
    }

    private void RefreshUI()
    {
        commodityList = m_Info.Items.ToList();
        // Preselects the first goods whose first reward has Tp 1 and item id m_TargetItemId; with
        // no match selectedIndex is -1 and the details side shows the empty state.
        selectedIndex = commodityList.FindIndex(p => p.Item.Count > 0 && p.Item[0].Tp == 1 && p.Item[0].Item.Id == m_TargetItemId);
        m_GRoll_Tabs.Refresh();
        // Max passes 0 instead of -1 when nothing is selected; selectedIndex 7 passes 7.
        m_GRoll_itemList.Load(commodityList.Count, System.Math.Max(selectedIndex, 0));
        if (selectedIndex != -1)
        {
            ShowRight(selectedIndex);
        }
        else
        {
            m_Obj_Empty.SetActive(true);
            m_Obj_Right.SetActive(false);
        }
    }

    private void OnTabCallback(int index, GameObject obj)
    {
        var tab = Manager<ShopManager>.Instance.shopType[index];
        var toggle = obj.GetComponent<CustomToggle>();
        toggle.group = m_GRoll_Tabs.GetComponent<ToggleGroup>();
        toggle.SetTitle(tab.Name);
        toggle.onValueChanged.RemoveAllListeners();
        // The state is set without notification after listeners are removed, so drawing a cell
        // never sends a request; the listener runs only on user changes.
        toggle.SetIsOnWithoutNotify(m_Info != null && tab.Index == m_Info.TabIndex);
        toggle.onValueChanged.AddListener(ison =>
        {
            // Picking the tab already shown sends nothing; another tab asks ShopManager for its
            // goods list.
            if (ison && tab.Index != m_Info.TabIndex)
            {
                Manager<ShopManager>.Instance.SendGetStoreList("商品列表", m_Uid, tab.Index);
            }
        });
    }

    private void OnCellCallback(int index, GameObject obj)
    {
        int id = obj.GetInstanceID();
        if (!storeItemDict.ContainsKey(id))
        {
            var item = new Com_StoreItem();
            item.InitGeneralObjects(obj);
            item.toggle.group = m_GRoll_itemList.GetComponent<ToggleGroup>();
            storeItemDict.Add(id, item);
        }
        var row = storeItemDict[id];
        row.SetShopItemData(commodityList[index], TabCurrency, m_Uid);
        row.toggle.onValueChanged.RemoveAllListeners();
        // Selection is redrawn from selectedIndex because a recycled cell may still look selected
        // from another index.
        row.toggle.SetIsOnWithoutNotify(index == selectedIndex);
        row.SetNameColor(index == selectedIndex);
        row.toggle.onValueChanged.AddListener(ison =>
        {
            row.SetNameColor(ison);
            if (ison)
            {
                selectedIndex = index;
                ShowRight(index);
            }
        });
    }

    /// <summary>
    /// The most that can be bought: what the currency pays for, within the goods' limit.
    /// </summary>
    private int GetMaxNum(Proto_ShopItemData goods)
    {
        // With a price, the cap is the currency held divided by the price, rounded down; free
        // goods cap at 999. Example: 250 held at price 40 gives 6, and LimitMax 10 with LimitNum 7
        // then gives min(6, 3) = 3.
        int max = goods.Price > 0 ? Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, TabCurrency) / goods.Price : 999;
        if (goods.LimitMax > 0)
        {
            max = System.Math.Min(max, goods.LimitMax - goods.LimitNum);
        }
        return max;
    }

    private void ShowRight(int index)
    {
        m_Obj_Empty.SetActive(false);
        m_Obj_Right.SetActive(true);
        m_Com_ItemInfoInStore.SetData(commodityList[index], RefreshCurr, GetMaxNum(commodityList[index]));
        // The quantity restarts at 1 whenever goods are shown, resetting itemNum and the price
        // with the details.
        RefreshCurr(1);
    }

    private void RefreshCurr(int num)
    {
        itemNum = num;
        // Total cost is unit price times quantity, e.g. 40 × 3 = 120; BuyCommodity later reads
        // m_Com_Money.IsFlag and m_Num for the funds check and confirmation.
        m_Com_Money.SetData(m_Uid, TabCurrency, commodityList[selectedIndex].Price * num, true);
    }

    private void BuyCommodity()
    {
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要购买的商品");
            return;
        }
        // The check uses what m_Com_Money computed in the last RefreshCurr, so it reflects the
        // quantity currently chosen.
        if (!m_Com_Money.IsFlag)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(TabCurrency, m_Com_Money.m_Num, m_Uid);
            return;
        }
        // Only the first reward entry of the goods appears in the confirmation.
        var award = commodityList[selectedIndex].Item[0];
        Manager<NotifyManager>.Instance.ShowBuyItemPanel("购买商品", TabCurrency, m_Com_Money.m_Num, itemNum, BuyCommoditySure, award.Item, award.Pet);
    }

    private void BuyCommoditySure()
    {
        var goods = commodityList[selectedIndex];
        // Runs only after confirmation; a later REFRESH_ONE event for these goods replaces their
        // row and redraws the details.
        Manager<ShopManager>.Instance.SendBuy("购买商品", m_Info.TabIndex, goods.Index, itemNum, m_Uid, TabCurrency);
    }
}
