/*
 * Score-shop panel with up to five tab toggles, a recycled grid of goods, a detail area with
 * quantity and total cost, and a buy button. Turning a tab on sends a config request for that tab.
 * The reply comes back as a SCORESHOP_REFRESH event, which replaces m_shopData and reloads the
 * grid through RefreshCommidList. Cell toggles set selectedIndex, price and the detail view, and
 * RefreshCurr keeps itemNum and the shown total in step. These values, together with selectedPage
 * and priceType, feed the buy request.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ScoreStorePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/store/scorestorepanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public GameObject m_Obj_StoreMain;
    public LoopGridScroll m_GRoll_itemList;
    public Com_StoreItem m_Com_StoreItem;
    public GameObject m_Obj_right;
    public Com_ItemInfoInStore m_Com_ItemInfoInStore;
    public CustomButton m_Btn_Buy;
    public CustomButton m_Btn_SkinExchange;
    public Com_Money m_Com_Money;
    public Com_Money m_Com_HaveMoney;
    public GameObject m_Obj_Empty;
    public TextMeshProUGUI m_Txt_Msg;
    public Com_Currency m_Currency;

    #region 程序自动生成 不要手动修改
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Widgets are bound by fixed slot position in ReferenceMap, and composite widgets get wrappers
    /// initialised from their slot, so the indices must follow the prefab's reference order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Btn_Close = objs[0] as CustomButton;
        this.m_Txt_Title = objs[1] as TextMeshProUGUI;
        this.m_Obj_TabList = objs[2] as GameObject;
        this.m_Tog_Tab_1 = objs[3] as CustomToggle;
        this.m_Tog_Tab_2 = objs[4] as CustomToggle;
        this.m_Tog_Tab_3 = objs[5] as CustomToggle;
        this.m_Tog_Tab_4 = objs[6] as CustomToggle;
        this.m_Tog_Tab_5 = objs[7] as CustomToggle;
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        this.m_Obj_Default = objs[9] as GameObject;
        this.m_Obj_StoreMain = objs[10] as GameObject;
        this.m_GRoll_itemList = objs[11] as LoopGridScroll;
        this.m_Com_StoreItem = new Com_StoreItem();
        this.m_Com_StoreItem.InitGeneralObjects(objs[12] as ExportUI);
        this.m_Obj_right = objs[13] as GameObject;
        this.m_Com_ItemInfoInStore = new Com_ItemInfoInStore();
        this.m_Com_ItemInfoInStore.InitGeneralObjects(objs[14] as ExportUI);
        this.m_Btn_Buy = objs[15] as CustomButton;
        this.m_Btn_SkinExchange = objs[16] as CustomButton;
        this.m_Com_Money = new Com_Money();
        this.m_Com_Money.InitGeneralObjects(objs[17] as ExportUI);
        this.m_Com_HaveMoney = new Com_Money();
        this.m_Com_HaveMoney.InitGeneralObjects(objs[18] as ExportUI);
        this.m_Obj_Empty = objs[19] as GameObject;
        this.m_Txt_Msg = objs[20] as TextMeshProUGUI;
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(objs[21] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;

        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Obj_TabList = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Tog_Tab_3 = null;
        this.m_Tog_Tab_4 = null;
        this.m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_Obj_StoreMain = null;
        this.m_GRoll_itemList = null;
        this.m_Com_StoreItem.ClearGeneralObjects();
        this.m_Com_StoreItem = null;
        this.m_Obj_right = null;
        this.m_Com_ItemInfoInStore.ClearGeneralObjects();
        this.m_Com_ItemInfoInStore = null;
        this.m_Btn_Buy = null;
        this.m_Btn_SkinExchange = null;
        this.m_Com_Money.ClearGeneralObjects();
        this.m_Com_Money = null;
        this.m_Com_HaveMoney.ClearGeneralObjects();
        this.m_Com_HaveMoney = null;
        this.m_Obj_Empty = null;
        this.m_Txt_Msg = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
    }
    #endregion

    /// <summary>
    /// Passes its layer and repel settings to the base panel and puts it in a custom repel group.
    /// </summary>
    public ScoreStorePanel() : base(EUILayer.U2, EUIRepelType.RepelWhenOpen, EUIRepelType.RepelWhenClose)
    {
        this.customRepelGroupId = 511;
    }

    //key 是实例id
    private Dictionary<int, Com_StoreItem> storeItemDict;

    /// <summary>
    /// Unit price of the selected goods, set when a cell turns on.
    /// </summary>
    private int price;
    /// <summary>
    /// Currency of the current tab, taken from its Tcost on each list reload and cast to
    /// PROTO_CURRENCY where used.
    /// </summary>
    private int priceType;
    /// <summary>
    /// Quantity chosen in the detail view; RefreshCurr sets it and the buy request sends it.
    /// </summary>
    private int itemNum;
    /// <summary>
    /// Data index of the selected goods, or -1 when none is selected; every tab switch resets it to
    /// -1.
    /// </summary>
    private int selectedIndex = -1;

    private Proto_SC_ScoreShop m_shopData;
    private CustomToggle[] storePage;
    /// <summary>
    /// Index of the active tab into both storePage and pageList.
    /// </summary>
    private int selectedPage;

    private List<Proto_ShopCfgScore> commodityList;
    private List<Proto_ShopTabScore> pageList;
    private string m_Uid;

    /// <summary>
    /// openPage must be below five and below the tab count, since OnChangeUid indexes storePage
    /// with it and only shown tabs have a listener.
    /// </summary>
    public void Open(string uid, Proto_SC_ScoreShop data, int openPage)
    {
        this.m_shopData = data;
        this.m_Uid = uid;
        this.selectedPage = openPage;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "商 店";
        m_Btn_Close.onClick.AddListener(this.Close);
        m_Btn_Buy.onClick.AddListener(OnClickBuyCallback);
        // OnEvent is added to ShopManager's event and the returned handle is given to
        // base.TrustEventHandle; OnEvent ignores every type except SCORESHOP_REFRESH.
        base.TrustEventHandle(Manager<ShopManager>.Instance.OnEvent.Add(this.OnEvent));

        storeItemDict = new Dictionary<int, Com_StoreItem>();
        // Only five toggles exist, so tabs past the fifth get no toggle.
        storePage = new CustomToggle[] { m_Tog_Tab_1, m_Tog_Tab_2, m_Tog_Tab_3, m_Tog_Tab_4, m_Tog_Tab_5 };
        RefreshPage();
        m_GRoll_itemList.OnCellValid = OnCellCallback;
        // Com_Mulit is given OnChangeUid as its callback for a uid change.
        m_Com_Mulit.Init(OnChangeUid, "");
    }

    protected override void OnDestroy()
    {
        foreach (var kv in storeItemDict)
        {
            kv.Value.ClearGeneralObjects();
        }
        storeItemDict.Clear(); storeItemDict = null;
        m_shopData = null;
        // commodityList stays null until the first refresh event arrives, hence the
        // null-conditional; pageList is always built in OnShow.
        commodityList?.Clear();
        commodityList = null;
        pageList.Clear(); pageList = null;
    }

    //刷新页签
    private void RefreshPage()
    {
        pageList = new List<Proto_ShopTabScore>(m_shopData.Tabs);
        // All five toggles are hidden first, then one is shown per tab, so with three tabs toggles
        // 4 and 5 stay hidden.
        for (int i = 0; i < storePage.Length; i++)
        {
            storePage[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < storePage.Length; i++)
        {
            // The lambda captures a variable, and the for loop's i is shared across iterations, so
            // without this copy every listener would see its final value, 5.
            int index = i;
            if (pageList.Count > i)
            {
                storePage[i].Txt_Name.text = pageList[i].Name;
                storePage[i].Txt_UnName.text = pageList[i].Name;
                storePage[index].onValueChanged.AddListener((ison) =>
                {
                    // Switching tab requests that tab's goods with goods id and count 0, records
                    // the tab and clears the selection; the grid reloads only when the reply event
                    // arrives.
                    if (ison)
                    {
                        Proto_ShopTabScore page = pageList[index];
                        Manager<ShopManager>.Instance.SendScoreStore("获取配置", page.Id, 0, 0, m_Uid);
                        selectedPage = index;
                        selectedIndex = -1;
                    }
                });
                storePage[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Updates the currency display, shows the empty placeholder instead of the detail view, and
    /// turns the current tab on so its listener can request goods under the new uid.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(uid);
        m_Obj_Empty.gameObject.SetActive(true);
        m_Obj_right.SetActive(false);
        storePage[selectedPage].IsOn = true;
    }

    private void OnEvent(SHOP_TYPE_EVENT type, object obj)
    {
        if (type == SHOP_TYPE_EVENT.SCORESHOP_REFRESH)
        {
            m_shopData = obj as Proto_SC_ScoreShop;
            // The uid carried in the reply replaces m_Uid.
            m_Uid = m_shopData.KUid;
            RefreshCommidList();
        }
    }

    //刷新商品列表
    private void RefreshCommidList()
    {
        commodityList = new List<Proto_ShopCfgScore>(m_shopData.Cfgs);
        // The currency comes from the tab at selectedPage, so selectedPage must still be the tab
        // this reply belongs to.
        priceType = pageList[selectedPage].Tcost;
        m_Com_HaveMoney.SetHaveNum(m_Uid, (PROTO_CURRENCY)priceType);
        m_GRoll_itemList.Load(commodityList.Count, 0);
    }

    private void OnCellCallback(int index, GameObject _obj)
    {
        // Cells are recycled GameObjects, so the wrapper is cached by instance id and joins the
        // grid's ToggleGroup only once.
        int id = _obj.GetInstanceID();
        if (!storeItemDict.ContainsKey(id))
        {
            Com_StoreItem storeItem = new Com_StoreItem();
            storeItem.InitGeneralObjects(_obj);
            var toggleGroup = m_GRoll_itemList.GetComponent<ToggleGroup>();
            storeItem.toggle.group = toggleGroup;
            storeItemDict.Add(id, storeItem);
        }
        Proto_ShopCfgScore item = commodityList[index];
        storeItemDict[id].SetScoreStoreData(item, (PROTO_CURRENCY)priceType, m_Uid);

        // A reused cell may now show other goods, so its old listener is removed before the new
        // closure is added.
        storeItemDict[id].toggle.onValueChanged.RemoveAllListeners();
        storeItemDict[id].toggle.onValueChanged.AddListener((ison) =>
        {
            storeItemDict[id].SetNameColor(ison);
            // When a cell turns on, the placeholder is swapped for the detail view and the unit
            // price is stored. The detail view gets RefreshCurr as its quantity callback, and
            // RefreshCurr(1) resets the quantity, so an item priced 50 first shows a total of 50.
            if (ison)
            {
                selectedIndex = index;
                if (m_Obj_Empty.gameObject.activeSelf)
                {
                    m_Obj_Empty.gameObject.SetActive(false);
                    m_Obj_right.SetActive(true);
                }
                price = item.Price;
                m_Com_ItemInfoInStore.SetSimpleData(item.Shop[0].Id, RefreshCurr);
                RefreshCurr(1);
            }
            else
            {
                m_Obj_Empty.gameObject.SetActive(true);
                m_Obj_right.SetActive(false);
            }

        });
        // Only the cell whose index equals selectedIndex comes up on; after a tab switch
        // selectedIndex is -1, so every cell comes up off.
        storeItemDict[id].toggle.IsOn = (selectedIndex == index);
    }

    private void RefreshCurr(int num)
    {
        itemNum = num;
        // Total is quantity times unit price, for example 3 × 50 = 150, shown in the tab's
        // currency.
        m_Com_Money.SetData(m_Uid, (PROTO_CURRENCY)priceType, itemNum * price);
    }

    private void OnClickBuyCallback()
    {
        //没有选中 
        if (selectedIndex == -1)
        {
            // Without a selection no request is sent and only a tip is shown.
            Manager<NotifyManager>.Instance.Tip("请先选择要购买的商品");
            return;
        }
        // Sends the tab id, the goods id and the last itemNum set by RefreshCurr.
        Manager<ShopManager>.Instance.SendScoreStore("购买商品",
        pageList[selectedPage].Id, commodityList[selectedIndex].Id, itemNum, m_Uid);
    }
}
