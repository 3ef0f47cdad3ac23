/*
 * Shows another player's stall as a scrollable list of goods with a detail pane and a buy flow.
 * Open stores the street data and shows the panel, and OnShow wires the buttons, grid callback and
 * StallManager events before RefreshUI loads the list. Selecting a cell stores its price and
 * index, which RefreshCurr and BuyCommodity then read. A purchase passes selection, security-code,
 * funds and pet-level checks before a confirm dialog calls StallManager.BuyItem. StallManager
 * CKeck events replace the data and reload the list.
 */
using Proto;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class StallCheckPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/stallcheckpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public LoopGridScroll m_GRoll_itemList;
    public Com_StoreItem m_Com_StoreItem;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public CustomButton m_Btn_GMCloseStall;
    public GameObject m_Obj_rightEmpty;
    public Button m_Btn_BossName;
    public TMPro.TextMeshProUGUI m_Txt_storeName;
    public GameObject m_Obj_right;
    public Com_PetInfoInStore m_Com_PetInfoInStore;
    public Com_ItemInfoInStore m_Com_ItemInfoInStore;
    public CustomButton m_Btn_Buy;
    public Com_Money m_Com_Money;
    public Com_Currency m_Currency;


    /// <summary>
    /// Keyed by the cell GameObject's instance id, so each pooled grid cell is wrapped by one
    /// Com_StoreItem however often it is recycled.
    /// </summary>
    private Dictionary<int, Com_StoreItem> storeItemDict;            // 整合到左侧商品列表中的商品的信息
    /// <summary>
    /// Indexed by the grid cell index; rebuilt from the street data on every RefreshUI.
    /// </summary>
    private List<Proto_CommodityInfo> itemDataList;
    private int price;            // 商品单价
    private int priceType;        // 商品价格类型
    private string masterId;      // 摊主Id
    private int itemNum;          // 购买物品数量	
    private MEventHandle m_EventHandle;
    private string m_Uid;
    private Proto_SC_Street m_Info;
    /// <summary>
    /// -1 means no commodity is selected; BuyCommodity and BuyCommoditySure both stop on it.
    /// </summary>
    private int selectedIndex = -1;
    /// <summary>
    /// True only from Open(info) until the end of OnShow, so a uid change fired during that window
    /// does not refresh a grid RefreshUI has not loaded yet.
    /// </summary>
    private bool isOpen;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Each ReferenceMap index must match the prefab's export order: 0 is the close button, 22 the
    /// currency widget. Composite widgets get fresh wrapper objects initialised from their ExportUI
    /// entries.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiDatas = collector.ReferenceMap;
        m_Btn_Close = uiDatas[0] as CustomButton;
        m_Txt_Title = uiDatas[1] as TMPro.TextMeshProUGUI;
        m_Obj_TabList = uiDatas[2] as GameObject;
        m_Tog_Tab_1 = uiDatas[3] as CustomToggle;
        m_Tog_Tab_2 = uiDatas[4] as CustomToggle;
        m_Tog_Tab_3 = uiDatas[5] as CustomToggle;
        m_Tog_Tab_4 = uiDatas[6] as CustomToggle;
        m_Tog_Tab_5 = uiDatas[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(uiDatas[8] as ExportUI);
        m_Obj_Default = uiDatas[9] as GameObject;
        m_GRoll_itemList = uiDatas[10] as LoopGridScroll;
        m_Com_StoreItem = new Com_StoreItem();
        m_Com_StoreItem.InitGeneralObjects(uiDatas[11] as ExportUI);
        m_Txt_Name = uiDatas[12] as TMPro.TextMeshProUGUI;
        m_Btn_GMCloseStall = uiDatas[13] as CustomButton;
        m_Obj_rightEmpty = uiDatas[14] as GameObject;
        m_Btn_BossName = uiDatas[15] as Button;
        m_Txt_storeName = uiDatas[16] as TMPro.TextMeshProUGUI;
        m_Obj_right = uiDatas[17] as GameObject;
        m_Com_PetInfoInStore = new Com_PetInfoInStore();
        m_Com_PetInfoInStore.InitGeneralObjects(uiDatas[18] as ExportUI);
        m_Com_ItemInfoInStore = new Com_ItemInfoInStore();
        m_Com_ItemInfoInStore.InitGeneralObjects(uiDatas[19] as ExportUI);
        m_Btn_Buy = uiDatas[20] as CustomButton;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(uiDatas[21] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(uiDatas[22] as ExportUI);
    }

    /// <summary>
    /// Sub-component wrappers clear their own references before being dropped, so this must run
    /// after InitGeneralObjects or those calls hit null.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_GRoll_itemList = null;
        m_Com_StoreItem.ClearGeneralObjects();
        m_Com_StoreItem = null;
        m_Txt_Name = null;
        m_Btn_GMCloseStall = null;
        m_Obj_rightEmpty = null;
        m_Btn_BossName = null;
        m_Txt_storeName = null;
        m_Obj_right = null;
        m_Com_PetInfoInStore.ClearGeneralObjects();
        m_Com_PetInfoInStore = null;
        m_Com_ItemInfoInStore.ClearGeneralObjects();
        m_Com_ItemInfoInStore = null;
        m_Btn_Buy = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }

    public StallCheckPanel() : base(EUILayer.Middle, EUIRepelType.ALPHA, EUIRepelType.ALPHA)
    {
        customRepelGroupId = 511;
    }

    /// <summary>
    /// Sets isOpen before Open() so the OnShow that follows treats its own setup as the first load.
    /// </summary>
    public void Open(Proto_SC_Street info)
    {
        m_Info = info;
        isOpen = true;
        Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "摊位查看";
        storeItemDict = new Dictionary<int, Com_StoreItem>();
        itemDataList = new List<Proto_CommodityInfo>();
        m_Btn_Close.onClick.AddListener(() => { OnClickClose(); });
        m_GRoll_itemList.OnCellValid = OnCellCallback;

        m_Btn_Buy.onClick.AddListener(() => { BuyCommodity(); });
        m_Btn_GMCloseStall.onClick.AddListener(OnClickGMCloseStallCallback);
        m_Btn_BossName.onClick.AddListener(OnClickBossName);
        m_EventHandle = Manager<StallManager>.Instance.OnEvent.Add(OnEvent);

        // Registers OnUidChange as the character-switch callback; if Init fires it immediately,
        // isOpen keeps it from refreshing the empty grid.
        m_Com_Mulit.Init(OnUidChange, "", true);
        RefreshUI(m_Info);
        isOpen = false;
    }

    /// <summary>
    /// Disposes every cached cell wrapper and unhooks the grid callback and the StallManager event
    /// handle added in OnShow.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var item in storeItemDict)
        {
            item.Value.ClearGeneralObjects();
        }
        storeItemDict = null;
        itemDataList = null;
        m_GRoll_itemList.OnCellValid = null;
        Manager<StallManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
        m_Uid = null;
        isOpen = false;
    }

    /// <summary>
    /// Rejects a character unless mapId is 0 and floor is 1000; on rejection the selector reverts
    /// to its previous choice. The same uid is ignored, so the GM button, currency widget and grid
    /// refresh only run on a real change.
    /// </summary>
    private void OnUidChange(string uid)
    {
        var player = PlayerDataHolder.GetPlayerFromUid(uid);
        if(player.mapId != 0 || player.floor != 1000)
        {
            Manager<NotifyManager>.Instance.Tip("该角色不在法兰城，不能查看摊位");
            m_Com_Mulit.ReturnLastSelect();
            return;
        }
        if (m_Uid == uid)
            return;
        m_Btn_GMCloseStall.gameObject.SetActive(player.gmMode == 0);
        m_Uid = uid;
        m_Currency.SetUid(uid);
        if (!isOpen)
        {
            m_GRoll_itemList.Refresh();
        }
    }

    /// <summary>
    /// Called by the loop grid whenever a cell is bound to a list index; cells are reused, so every
    /// binding resets state and listeners.
    /// </summary>
    private void OnCellCallback(int index, GameObject _obj)
    {
        var id = _obj.GetInstanceID();
        if (!storeItemDict.ContainsKey(id))
        {
            var storeItem = new Com_StoreItem();
            storeItem.InitGeneralObjects(_obj);
            var toggleGroup = m_GRoll_itemList.GetComponent<ToggleGroup>();
            storeItem.toggle.group = toggleGroup;
            storeItemDict.Add(id, storeItem);
        }

        // If this recycled cell was on, turning it off runs the old listener with false, which
        // clears selectedIndex and shows the empty pane before the new data is bound.
        storeItemDict[id].toggle.isOn = false;
        storeItemDict[id].SetData(itemDataList[index], true, false);
        // Drops the listener from the cell's previous binding, whose closure captured an old
        // index.
        storeItemDict[id].toggle.onValueChanged.RemoveAllListeners();
        // All cells share the grid's ToggleGroup, so at most one is on. Turning one on stores its
        // price and type, resets the quantity to 1 and shows the item or pet detail view by
        // commodity Type.
        storeItemDict[id].toggle.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                selectedIndex = index;
                if (m_Obj_rightEmpty.activeSelf)
                {
                    m_Obj_rightEmpty.SetActive(false);
                    m_Obj_right.SetActive(true);
                }
                var commodityInfo = itemDataList[index];
                price = commodityInfo.Pric;
                priceType = commodityInfo.PricType;
                RefreshCurr(1);
                if (commodityInfo.Type == 1)
                {
                    m_Com_PetInfoInStore.collector.gameObject.SetActive(false);
                    m_Com_ItemInfoInStore.collector.gameObject.SetActive(true);
                    // RefreshCurr is passed as the quantity callback, so changing the amount in
                    // the item view updates itemNum and the shown total.
                    m_Com_ItemInfoInStore.SetData(commodityInfo.Item, RefreshCurr, commodityInfo.Item.Pile, true, 1, true);
                }
                else
                {
                    m_Com_PetInfoInStore.collector.gameObject.SetActive(true);
                    m_Com_ItemInfoInStore.collector.gameObject.SetActive(false);
                    m_Com_PetInfoInStore.SetData(commodityInfo.Pet);
                }
            }
            else
            {
                selectedIndex = -1;
                m_Obj_rightEmpty.SetActive(true);
                m_Obj_right.SetActive(false);
            }
            storeItemDict[id].SetNameColor(ison);
        });
    }

    /// <summary>
    /// Rebuilds the list from the street data, starting the grid at index 0 and resetting the right
    /// pane to its empty state, so any earlier selection is visually cleared.
    /// </summary>
    private void RefreshUI(Proto_SC_Street info)
    {
        m_Txt_Title.text = "摊位查看";
        m_Txt_Name.text = info.Name;
        m_Txt_storeName.text = info.Owner;
        itemDataList = info.Info.List.ToList<Proto_CommodityInfo>();
        masterId = info.Info.Id;
        m_GRoll_itemList.Load(itemDataList.Count, 0);
        m_Obj_rightEmpty.SetActive(true);
        m_Obj_right.SetActive(false);

        //看过摊位的发个协议告诉老板已经看过摊位（每次上线发一次）
        if (info.Info.Id != PlayerDataHolder.MainPlayerUid && PlayerDataHolder.playerData.etcFlag.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_LOOKEDSTREET))
        {
            EntityContainer.StallVisit(info.Info.Id);
            VenderEntity entity;
            if (EntityContainer.TryGetStall(info.Info.ObjIndex, out entity))
            {
                entity.SetVisitEnable(true);
            }
        }
    }

    /// <summary>
    /// priceType 0 shows coins; any other value shows crystal. The total is quantity times unit
    /// price: price 50 with num 3 shows 150. itemNum set here is the quantity BuyCommodity and
    /// BuyCommoditySure use.
    /// </summary>
    private void RefreshCurr(int num)
    {
        PROTO_CURRENCY type;
        if (priceType == 0)
        {
            type = PROTO_CURRENCY.PROTO_CURRENCY_COINS;
        }
        else
        {
            type = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
        }

        itemNum = num;
        m_Com_Money.SetData(m_Uid, type, itemNum * price, true, "#77C200", "#FF7E56");
    }

    /// <summary>
    /// When StallManager asks for it, reopens the stall search for the current character before
    /// closing this panel.
    /// </summary>
    public void OnClickClose()
    {
        m_Obj_rightEmpty.SetActive(true);
        m_Obj_right.SetActive(false);
        
        if (Manager<StallManager>.Instance.needShowStallSearch)
        {
            Manager<StallManager>.Instance.OpenStall(m_Uid);
        }

        Close();
    }

    // 购买
    private void BuyCommodity()
    {
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要购买的商品");
            return;
        }

        if (Manager<RoleManager>.Instance.CurrSecurityCodeFlag != SecurityCodeFlag.None)
        {
            Manager<RoleManager>.Instance.OpenSecurityCode();
            return;
        }

        var myPlayer = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        // For priceType 0 the balance checked is unBindGold; otherwise crystal.
        int currNum = priceType == 0 ? myPlayer.unBindGold : myPlayer.crystal;
        PROTO_CURRENCY currType = priceType == 0 ? PROTO_CURRENCY.PROTO_CURRENCY_BOUND_GOLD : PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
        var totalPrice = itemNum * price;
        if (totalPrice > currNum)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(currType, totalPrice, m_Uid);
            return;
        }
        var commodityInfo = itemDataList[selectedIndex];
        PROTO_CURRENCY reqUseEntityType = (priceType == 0 ? PROTO_CURRENCY.PROTO_CURRENCY_BOUND_GOLD : PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL);
        if (commodityInfo.Type == 1)
        {
            Manager<NotifyManager>.Instance.ShowBuyItemPanel("购买商品", reqUseEntityType, totalPrice, itemNum, BuyCommoditySure,
                    commodityInfo.Item);
        }
        else
        {
            // Blocks pets more than five levels above the character: pet 36 against player 30
            // gives 6 and is refused, while pet 35 is allowed.
            if (commodityInfo.Pet.Level - myPlayer.level > 5)
            {
                Manager<NotifyManager>.Instance.Tip("您的等级过低，无法照顾这只宠物。");
                return;
            }
            Manager<NotifyManager>.Instance.ShowBuyItemPanel("购买商品", reqUseEntityType, totalPrice, itemNum, BuyCommoditySure,
                    pet: commodityInfo.Pet);
        }
    }

    /// <summary>
    /// Runs from the confirm dialog, so the selection is checked again in case it was cleared while
    /// the dialog was open.
    /// </summary>
    private void BuyCommoditySure()
    {
        if (selectedIndex == -1)
            return;
        Manager<StallManager>.Instance.BuyItem(m_Uid, masterId, itemDataList[selectedIndex].Id, itemNum, itemDataList[selectedIndex].Type);

    }

    /// <summary>
    /// Only CKeck events are handled. Their payload becomes the new m_Info, and the list is rebuilt
    /// from it.
    /// </summary>
    private void OnEvent(STALLTYPE type, object obj)
    {
        if (type == STALLTYPE.CKeck)
        {
            var info = obj as Proto_SC_Street;
            m_Info = info;
            RefreshUI(info);
        }
    }

    /// <summary>
    /// Compares the stall owner id with the selected character's uid. For another owner it queries
    /// that character's info and opens the player info panel with the result.
    /// </summary>
    private void OnClickBossName()
    {
        if(masterId == PlayerDataHolder.SelectPlayerUid)
        {
            Manager<NotifyManager>.Instance.Tip("这是您自己的摊位");
            return;
        }
        PlayerDataHolder.initQueryCharacterInfo(masterId, null, ShowPlayerInfo);
    }

    private void ShowPlayerInfo(Proto_PlayerInfo info)
    {
        PlayerInfoData data = new PlayerInfoData();
        data.info = info;
        data.ismid = true;
        UIManager.GetUIPanel<PlayerInfoPanel>().Open(data);
    }

    /// <summary>
    /// Sends a GM-channel chat command naming this stall's id, from the current character.
    /// </summary>
    private void OnClickGMCloseStallCallback()
    {
        Manager<ChatManager>.Instance.SendChatMessage($"delstreet {m_Info.Info.Id}", PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, m_Uid);
    }
}
