/*
 * An NPC shop window built from a Proto_Shop message carried in the opening data bundle. It runs
 * in one of five modes: buy, sell-back, repair, appraisal or exchange. In buy, repair, appraisal
 * and exchange modes the left list comes from the loop grid's cell callback; in sell mode it is
 * built from copies of a template item. Turning an entry on sets selectedIndex and fills the
 * matching right-hand pane through ShowRight. Quantity changes come back through RefreshCurr,
 * which updates itemNum, the price text and the sell counts. The action buttons then send the
 * selection with NpcManager.SendWindows. m_Data must be set by Open(bundle) before the panel
 * shows, because RefreshUI parses it.
 */
using cfg;
using DG.Tweening;
using Hotfix.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A full-screen window panel whose UI references are bound by position from a ReferenceCollector.
/// It keeps the selected entry, currency, unit price and quantity as shared state for all shop
/// modes.
/// </summary>
public class NPCStorePanel : UIPanel, IUIGeneral
{
    #region 基础
    /// <summary>
    /// Prefab asset path; GetResPath returns it so the panel's prefab can be located.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/store/npcstorepanel.prefab";
        public ReferenceCollector collector;
        public Button m_Btn_Background;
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
        public GameObject m_Obj_StoreBox;
        public LoopGridScroll m_GRoll_itemList;
        public Com_StoreItem m_Com_StoreItem;
        public GameObject m_Obj_SellBox;
        public Com_StoreItem m_Com_StoreSellItem;
        public ScrollRect m_URollv_SellitemList;
        public GameObject m_Obj_Buy;
        public Com_ItemInfoInStore m_Com_BuyItemInfo;
        public Com_Money m_Com_BuyMoney;
        public GameObject m_Obj_ChoseCoin;
        public Toggle m_UTog_BindCoin;
        public Toggle m_UTog_Coin;
        public CustomButton m_Btn_Buy;
        public GameObject m_Obj_Selling;
        public Com_ItemInfoInStore m_Com_SellItemInfo;
        public Com_Money m_Com_OneMoney;
        public TextMeshProUGUI m_Txt_SellTips;
        public Com_Money m_Com_TotleMoney;
        public CustomButton m_Btn_More;
        public CustomButton m_Btn_Selling;
        public Button m_Btn_SellBtnMore;
        public CustomButton m_Btn_All;
        public CustomButton m_Btn_SameType;
        public CustomButton m_Btn_SameId;
        public GameObject m_Obj_Right_Empty;
        public TextMeshProUGUI m_Txt_Msg;
        public GameObject m_Obj_AppraisalOrRepair;
        public Com_ItemInfoInStore m_Com_ApprItemInfo;
        public Com_Money m_Com_Money;
        public CustomButton m_Btn_Appraisal;
        public CustomButton m_Btn_Repair;
        public GameObject m_Obj_Convertibility;
        public Com_ItemInfoInStore m_Com_ConvertItemInfo;
        public Com_Item m_Com_ItemNeed;
        public TextMeshProUGUI m_Txt_Name;
        public TextMeshProUGUI m_Txt_Existing;
        public TextMeshProUGUI m_Txt_Required;
        public CustomButton m_Btn_Convertibility;
        public Com_Currency m_Currency;

        public string GetResPath()
        {
            return RESPATH;
        }

        /// <summary>
        /// Finds the ReferenceCollector on the given object and binds through the overload below.
        /// If the object has none, nothing is bound and every field keeps its previous value.
        /// </summary>
        public void InitGeneralObjects(GameObject collectorObj)
        {
            ReferenceCollector c = collectorObj.GetComponent<ReferenceCollector>();
            if (c != null)
            {
                InitGeneralObjects(c);
            }
        }

        /// <summary>
        /// Binds each field by its position in ReferenceMap, so the indices must match the order of
        /// entries in the prefab's collector. An `as` cast gives null on a type mismatch instead of
        /// throwing. The Com_* sub-widgets are created here and bind their own ExportUI entries.
        /// </summary>
        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;
            var objs = collector.ReferenceMap;
            {
                m_Btn_Background = objs[0] as Button;
                m_Btn_Close = objs[1] as CustomButton;
                m_Txt_Title = objs[2] as TextMeshProUGUI;
                m_Obj_TabList = objs[3] as GameObject;
                m_Tog_Tab_1 = objs[4] as CustomToggle;
                m_Tog_Tab_2 = objs[5] as CustomToggle;
                m_Tog_Tab_3 = objs[6] as CustomToggle;
                m_Tog_Tab_4 = objs[7] as CustomToggle;
                m_Tog_Tab_5 = objs[8] as CustomToggle;
                m_Com_Mulit = new Com_Mulit();
                m_Com_Mulit.InitGeneralObjects(objs[9] as ExportUI);
                m_Obj_Default = objs[10] as GameObject;
                m_Obj_StoreBox = objs[11] as GameObject;
                m_GRoll_itemList = objs[12] as LoopGridScroll;
                m_Com_StoreItem = new Com_StoreItem();
                m_Com_StoreItem.InitGeneralObjects(objs[13] as ExportUI);
                m_Obj_SellBox = objs[14] as GameObject;
                m_Com_StoreSellItem = new Com_StoreItem();
                m_Com_StoreSellItem.InitGeneralObjects(objs[15] as ExportUI);
                m_URollv_SellitemList = objs[16] as ScrollRect;
                m_Obj_Buy = objs[17] as GameObject;
                m_Com_BuyItemInfo = new Com_ItemInfoInStore();
                m_Com_BuyItemInfo.InitGeneralObjects(objs[18] as ExportUI);
                m_Com_BuyMoney = new Com_Money();
                m_Com_BuyMoney.InitGeneralObjects(objs[19] as ExportUI);
                m_Obj_ChoseCoin = objs[20] as GameObject;
                m_UTog_BindCoin = objs[21] as Toggle;
                m_UTog_Coin = objs[22] as Toggle;
                m_Btn_Buy = objs[23] as CustomButton;
                m_Obj_Selling = objs[24] as GameObject;
                m_Com_SellItemInfo = new Com_ItemInfoInStore();
                m_Com_SellItemInfo.InitGeneralObjects(objs[25] as ExportUI);
                m_Com_OneMoney = new Com_Money();
                m_Com_OneMoney.InitGeneralObjects(objs[26] as ExportUI);
                m_Txt_SellTips = objs[27] as TextMeshProUGUI;
                m_Com_TotleMoney = new Com_Money();
                m_Com_TotleMoney.InitGeneralObjects(objs[28] as ExportUI);
                m_Btn_More = objs[29] as CustomButton;
                m_Btn_Selling = objs[30] as CustomButton;
                m_Btn_SellBtnMore = objs[31] as Button;
                m_Btn_All = objs[32] as CustomButton;
                m_Btn_SameType = objs[33] as CustomButton;
                m_Btn_SameId = objs[34] as CustomButton;
                m_Obj_Right_Empty = objs[35] as GameObject;
                m_Txt_Msg = objs[36] as TextMeshProUGUI;
                m_Obj_AppraisalOrRepair = objs[37] as GameObject;
                m_Com_ApprItemInfo = new Com_ItemInfoInStore();
                m_Com_ApprItemInfo.InitGeneralObjects(objs[38] as ExportUI);
                m_Com_Money = new Com_Money();
                m_Com_Money.InitGeneralObjects(objs[39] as ExportUI);
                m_Btn_Appraisal = objs[40] as CustomButton;
                m_Btn_Repair = objs[41] as CustomButton;
                m_Obj_Convertibility = objs[42] as GameObject;
                m_Com_ConvertItemInfo = new Com_ItemInfoInStore();
                m_Com_ConvertItemInfo.InitGeneralObjects(objs[43] as ExportUI);
                m_Com_ItemNeed = new Com_Item();
                m_Com_ItemNeed.InitGeneralObjects(objs[44] as ExportUI);
                m_Txt_Name = objs[45] as TextMeshProUGUI;
                m_Txt_Existing = objs[46] as TextMeshProUGUI;
                m_Txt_Required = objs[47] as TextMeshProUGUI;
                m_Btn_Convertibility = objs[48] as CustomButton;
                m_Currency = new Com_Currency();
                m_Currency.InitGeneralObjects(objs[49] as ExportUI);
            }
        }

        /// <summary>
        /// Undoes InitGeneralObjects. Each sub-widget is cleared before its reference is dropped.
        /// It must run only after binding, because the Com_* fields are dereferenced without null
        /// checks.
        /// </summary>
        public void ClearGeneralObjects()
        {
            collector = null;
            m_Btn_Background = null;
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
            m_Obj_StoreBox = null;
            m_GRoll_itemList = null;
            m_Com_StoreItem.ClearGeneralObjects();
            m_Com_StoreItem = null;
            m_Obj_SellBox = null;
            m_Com_StoreSellItem.ClearGeneralObjects();
            m_Com_StoreSellItem = null;
            m_URollv_SellitemList = null;
            m_Obj_Buy = null;
            m_Com_BuyItemInfo.ClearGeneralObjects();
            m_Com_BuyItemInfo = null;
            m_Com_BuyMoney.ClearGeneralObjects();
            m_Com_BuyMoney = null;
            m_Obj_ChoseCoin = null;
            m_UTog_BindCoin = null;
            m_UTog_Coin = null;
            m_Btn_Buy = null;
            m_Obj_Selling = null;
            m_Com_SellItemInfo.ClearGeneralObjects();
            m_Com_SellItemInfo = null;
            m_Com_OneMoney.ClearGeneralObjects();
            m_Com_OneMoney = null;
            m_Txt_SellTips = null;
            m_Com_TotleMoney.ClearGeneralObjects();
            m_Com_TotleMoney = null;
            m_Btn_More = null;
            m_Btn_Selling = null;
            m_Btn_SellBtnMore = null;
            m_Btn_All = null;
            m_Btn_SameType = null;
            m_Btn_SameId = null;
            m_Obj_Right_Empty = null;
            m_Txt_Msg = null;
            m_Obj_AppraisalOrRepair = null;
            m_Com_ApprItemInfo.ClearGeneralObjects();
            m_Com_ApprItemInfo = null;
            m_Com_Money.ClearGeneralObjects();
            m_Com_Money = null;
            m_Btn_Appraisal = null;
            m_Btn_Repair = null;
            m_Obj_Convertibility = null;
            m_Com_ConvertItemInfo.ClearGeneralObjects();
            m_Com_ConvertItemInfo = null;
            m_Com_ItemNeed.ClearGeneralObjects();
            m_Com_ItemNeed = null;
            m_Txt_Name = null;
            m_Txt_Existing = null;
            m_Txt_Required = null;
            m_Btn_Convertibility = null;
            m_Currency.ClearGeneralObjects();
            m_Currency = null;
        }
    #endregion

    /// <summary>
    /// Position in the list for the current shop type (Buys, Sells, Repairs, Appraisals or
    /// Exchanges); -1 means nothing is selected. ShowRight, RefreshCurr and every action method
    /// index with it.
    /// </summary>
    private int selectedIndex = -1; //当前选中下标
    /// <summary>
    /// Keyed by GameObject instance ID because the loop grid reuses cell objects; each pooled cell
    /// gets one wrapper, which is rebound to new indices as the list scrolls.
    /// </summary>
    private Dictionary<int, Com_StoreItem> storeItemDict; //item
    /// <summary>
    /// Set to false while a bulk selection turns many sell entries on, so each toggle does not
    /// redraw the right pane; the bulk method draws it once at the end.
    /// </summary>
    private bool isNeedShowRight = true;
    /// <summary>
    /// Set to false while RefreshSellItem turns every sell entry off, so the off handler does not
    /// jump to another entry that is still on.
    /// </summary>
    private bool isNeedSelectNew = true;

    /// <summary>
    /// Sell-list wrappers keyed by position in m_Info.Sells. Entries are created once and reused;
    /// extras are only hidden.
    /// </summary>
    private Dictionary<int, Com_StoreItem> storeSellItemDict;//回购item
    /// <summary>
    /// Unit price of the shown entry; in exchange mode it holds NeedTotal. RefreshCurr multiplies
    /// it by itemNum, and GetBuyMaxNum divides money by it.
    /// </summary>
    private int price = 0;
    private PROTO_CURRENCY priceType;//货币类型
    /// <summary>
    /// Quantity last reported by a detail widget through RefreshCurr; sent with buy and exchange
    /// requests.
    /// </summary>
    private int itemNum = 1;

    /// <summary>
    /// Sell position mapped to the chosen count. An entry turned off is set to 0 rather than
    /// removed, so it adds nothing to GetSellTotalMoney and SellItem skips it.
    /// </summary>
    private Dictionary<int, int> sellItemNumDict; //回购item数量
    private Proto_Shop m_Info;
    private Proto_ItemData buyItem;
    private string m_Uid;
    /// <summary>
    /// Item id mapped to a flag; a true flag makes that buy item use COINS regardless of the
    /// currency toggle. Loaded from global config in buy mode only.
    /// </summary>
    private Dictionary<int, bool> m_ExceptItem;

    /// <summary>
    /// Subscription handle returned by NpcManager's event list; OnDestroy removes it with this
    /// handle.
    /// </summary>
    MEventHandle mEvent;

    private UI_WMDataBundle m_Data;
    public NPCStorePanel() : base(EUILayer.WindowLayer, EUIRepelType.Full, EUIRepelType.FullScreen, 0)
        {
            customRepelGroupId = 511;
        }

        /// <summary>
        /// m_Data is stored before Open because OnShow calls RefreshUI, which parses
        /// m_Data.Extensions.
        /// </summary>
        public void Open(UI_WMDataBundle info)
        {
            m_Data = info;
            Open();
        }

        /// <summary>
        /// Wires the buttons and toggles, creates the per-show dictionaries, subscribes to NPC
        /// events, and then builds the UI for the current bundle.
        /// </summary>
        protected override void OnShow()
        {
            m_Btn_Background.onClick.AddListener(Close);
            m_Btn_Close.onClick.AddListener(Close);

            // Created on each show and cleared and released in OnDestroy, so they exist only while
            // the panel is live.
            storeItemDict = new Dictionary<int, Com_StoreItem>();
            storeSellItemDict = new Dictionary<int, Com_StoreItem>();
            sellItemNumDict = new Dictionary<int, int>();


            // The grid calls OnCellCallback for each cell that becomes valid after Load(count),
            // passing the data index and the pooled object.
            m_GRoll_itemList.OnCellValid = OnCellCallback;

            m_Btn_Buy.onClick.AddListener(() => BuyCommodity());
            m_Btn_Selling.onClick.AddListener(() => SellItem());

            m_Btn_Repair.onClick.AddListener(() => RepairItem());
            m_Btn_Appraisal.onClick.AddListener(() => AppraisalItem());
            m_Btn_Convertibility.onClick.AddListener(() => ExchangeItem());

            m_Btn_More.onClick.AddListener(() => m_Btn_SellBtnMore.gameObject.SetActive(true));
            m_Btn_SellBtnMore.onClick.AddListener(() => m_Btn_SellBtnMore.gameObject.SetActive(false));
            m_Btn_All.onClick.AddListener(() => SelectAllSellItem());
            m_Btn_SameType.onClick.AddListener(() => SelectSameSellItem(true));
            m_Btn_SameId.onClick.AddListener(() => SelectSameSellItem(false));
            // On a currency switch, priceType is set first because GetBuyMaxNum reads it to look
            // up the player's balance. The quantity is then reset to 1 and the price is
            // recalculated from that text.
            m_UTog_BindCoin.onValueChanged.AddListener(delegate (bool ison) {
                if (ison)
                {
                    priceType = PROTO_CURRENCY.PROTO_CURRENCY_GOLD;
                    m_Com_BuyItemInfo.MaxNum = GetBuyMaxNum();
                    m_Com_BuyItemInfo.m_ITxt_buyNum.text = "1";
                    RefreshCurrByNowNum();
                }
            });
            m_UTog_Coin.onValueChanged.AddListener(delegate (bool ison) {
                if (ison)
                {
                    priceType = PROTO_CURRENCY.PROTO_CURRENCY_COINS;
                    m_Com_BuyItemInfo.MaxNum = GetBuyMaxNum();
                    m_Com_BuyItemInfo.m_ITxt_buyNum.text = "1";
                    RefreshCurrByNowNum();
                }
            });

            // Keeps this panel listening for REFRESH_NPC_SHOP and CLOSE_NPC_SHOP for as long as it
            // is open.
            mEvent = Manager<NpcManager>.Instance.OnEvent.Add(OnEvent);

            // The multi-character widget calls OnChangeUid whenever the active uid changes.
            m_Com_Mulit.Init(OnChangeUid, "", true);
            
            RefreshUI();

            // Sent after this panel has subscribed; OnEvent below has no case for CLOSE, so this
            // panel ignores the event.
            Manager<NpcManager>.Instance.OnEvent.Dispatch(NPC_TYPE_EVENT.CLOSE, null);
        }

        /// <summary>
        /// Switching character updates the currency display and rebuilds the whole panel, because
        /// capacity and balances depend on m_Uid.
        /// </summary>
        private void OnChangeUid(string uid)
    {
            m_Uid = uid;
            m_Currency.SetUid(uid);
            RefreshUI();
    }

        /// <summary>
        /// Releases every wrapper created for grid cells and sell entries, detaches the grid
        /// callback and unsubscribes. selectedIndex is reset so the next open starts with no
        /// selection.
        /// </summary>
        protected override void OnDestroy()
        {
            foreach (var item in storeItemDict)
            {
                item.Value.ClearGeneralObjects();
            }
            storeItemDict.Clear();
            storeItemDict = null;

            foreach (var item in storeSellItemDict)
            {
                item.Value.ClearGeneralObjects();
            }
            storeSellItemDict.Clear();
            storeSellItemDict = null;

            sellItemNumDict.Clear();
            sellItemNumDict = null;

            m_GRoll_itemList.OnCellValid = null;
            m_Info = null;
            Manager<NpcManager>.Instance.OnEvent.Remove(mEvent);

            selectedIndex = -1;
            m_ExceptItem = null;
        }

        #region UI面板显示
        /// <summary>
        /// 刷新UI
        /// </summary>
        private void RefreshUI()
        {
            // The shop message is parsed fresh from the bundle's extension bytes each time.
            // Passing null makes ReadMsg produce a new Proto_Shop instead of filling the old one.
            var byte1 = m_Data.Extensions.ToByteArray();
            m_Info = null;
            m_Info = NetManager.ReadMsg<Proto_Shop>(byte1, m_Info);
            // The right pane goes back to its empty view; selectedIndex is not reset here.
            ShowEmpty();

            // The server text carries literal backslash-n pairs, and they are turned into real
            // line breaks for the label.
            string welcomeMsg = m_Info.WelcomeMsg.Replace("\\n", "\n");
            m_Txt_Msg.text = welcomeMsg;

            // The shop's own currency is the default; buy mode overrides it below, and sell,
            // repair and appraisal modes use it as it stands.
            priceType = (PROTO_CURRENCY)m_Info.Currency;
            // The grid is the default list; only sell mode swaps it for the sell list.
            m_Obj_StoreBox.SetActive(true);
            m_Obj_SellBox.SetActive(false);
            switch (m_Info.Type)
            {
                case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_BUY:
                    m_Txt_Title.text = "商  店";
                    if (m_Info.Currency == (int)PROTO_CURRENCY.PROTO_CURRENCY_GOLD ||
                        m_Info.Currency == (int)PROTO_CURRENCY.PROTO_CURRENCY_BIND_COIN)
                    {
                        // For a gold or bind-coin shop, the toggle picks the currency. BindCoin on
                        // maps to GOLD, and off maps to COINS. Any other shop currency is
                        // shown as CRYSTAL.
                        priceType = m_UTog_BindCoin.isOn ? PROTO_CURRENCY.PROTO_CURRENCY_GOLD : PROTO_CURRENCY.PROTO_CURRENCY_COINS;
                    }
                    else
                    {
                        priceType = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
                    }

                    // Only buy mode reads the exception list, so in other modes m_ExceptItem keeps
                    // whatever value it had before.
                    m_ExceptItem = Manager<ConfigManager>.Instance.GetTbGlobConfig().NpcShopUnGoldItem;

                    // Loading the count makes the grid call OnCellCallback for the visible cells.
                    m_GRoll_itemList.Load(m_Info.Buys.Count);
                    break;
                case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_SELL:
                    m_Txt_Title.text = "商  店";
                    m_Obj_StoreBox.SetActive(false);
                    m_Obj_SellBox.SetActive(true);
                    // Sell mode does not use the grid; RefreshSellItem builds or reuses one list
                    // entry per Sells element.
                    RefreshSellItem();
                    break;
                case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_REPIR:
                    m_Txt_Title.text = "修  理";
                    // Repair and appraisal share one detail pane; only the action button differs.
                    m_Btn_Repair.gameObject.SetActive(true);
                    m_Btn_Appraisal.gameObject.SetActive(false);
                    m_GRoll_itemList.Load(m_Info.Repairs.Count);
                    break;
                case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_APPRAISAL:
                    m_Txt_Title.text = "鉴  定";
                    m_Btn_Repair.gameObject.SetActive(false);
                    m_Btn_Appraisal.gameObject.SetActive(true);
                    m_GRoll_itemList.Load(m_Info.Appraisals.Count);
                    break;
                case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_EXCHANGE:
                    m_Txt_Title.text = "兑  换";
                    m_GRoll_itemList.Load(m_Info.Exchanges.Count);
                    break;
            }
        }
        #endregion

        #region 按钮操作
        /// <summary>
        /// 道具显示
        /// </summary>
        private void OnCellCallback(int index, GameObject _obj)
        {
            // Wrappers are made lazily, once per pooled object, and all join the grid's
            // ToggleGroup so only one grid entry can be on at a time.
            int id = _obj.GetInstanceID();
            if (!storeItemDict.ContainsKey(id))
            {
                Com_StoreItem item = new Com_StoreItem();
                item.InitGeneralObjects(_obj);
                var group = m_GRoll_itemList.GetComponent<ToggleGroup>();
                item.toggle.group = group;
                storeItemDict.Add(id, item);
            }
            storeItemDict[id].toggle.isOn = false;
            ShowCommodityList(id, index);
            // The cell may have shown another index before, so its old listener is dropped and
            // replaced by one that captures this index.
            storeItemDict[id].toggle.onValueChanged.RemoveAllListeners();
            storeItemDict[id].toggle.onValueChanged.AddListener(ison => {
                storeItemDict[id].SetNameColor(ison);
                if (ison)
                {
                    selectedIndex = index;
                    ShowRight(index);
                }
                else
                {
                    ShowEmpty();
                    selectedIndex = -1;
                }
            });

            // Restores the highlight to match selectedIndex without firing the listener, because a
            // reused cell may now show the selected index or may still look selected from an
            // earlier one.
            if (selectedIndex == index && !storeItemDict[id].toggle.isOn)
            {
                storeItemDict[id].toggle.SetIsOnWithoutNotify(true);
                storeItemDict[id].SetNameColor(true);
            }
            if (selectedIndex != index && storeItemDict[id].toggle.isOn)
            {
                storeItemDict[id].toggle.SetIsOnWithoutNotify(false);
                storeItemDict[id].SetNameColor(false);
            }
        }

        //出售按钮
        private void RefreshSellItem()
        {
            // Counts are cleared, and every old entry is hidden and turned off while
            // isNeedSelectNew is false, so the off handlers only zero counts and blank the pane.
            sellItemNumDict.Clear();
            isNeedSelectNew = false;
            foreach (var item in storeSellItemDict)
            {
                item.Value.collector.gameObject.SetActive(false);
                item.Value.toggle.isOn = false;
            }
            isNeedSelectNew = true;

            // Entries are reused by position; new ones are made only for positions beyond the ones
            // already created. Entries past Sells.Count stay hidden from the loop above.
            for (int i = 0; i < m_Info.Sells.Count; ++i)
            {
                int index = i;
                if (!storeSellItemDict.ContainsKey(index))
                {
                    // Each entry is a copy of the template sell item, placed in the scroll view's
                    // content.
                    GameObject itemObj = GameObject.Instantiate(m_Com_StoreSellItem.collector.gameObject, m_URollv_SellitemList.content);
                    Com_StoreItem comSellItem = new Com_StoreItem();
                    comSellItem.InitGeneralObjects(itemObj);

                    // Sell entries have no ToggleGroup, so several can be on at once. Turning one
                    // on sets its count to the full GetSellMaxNum amount and makes it the selected
                    // entry. The pane is drawn only outside bulk selection.
                    comSellItem.toggle.onValueChanged.AddListener(ison => {
                        storeSellItemDict[index].SetNameColor(ison);
                        if (ison)
                        {
                            int maxNum = GetSellMaxNum(index);

                            if (!sellItemNumDict.ContainsKey(index))
                            {
                                sellItemNumDict.Add(index, maxNum);
                            }
                            else
                            {
                                sellItemNumDict[index] = maxNum;
                            }
                            selectedIndex = index;
                            if (isNeedShowRight)
                            {
                                ShowRight(index);
                            }
                        }
                        else
                        {
                            // Turning an entry off zeroes its count so it drops out of the total
                            // and the sell request.
                            if (sellItemNumDict.ContainsKey(index))
                            {
                                sellItemNumDict[index] = 0;
                            }

                            // If another entry is still on, its on-handler runs again to make it
                            // the shown selection, which also resets that entry's count to its
                            // maximum. The return skips the empty view.
                            if (isNeedSelectNew)
                            {
                                foreach (var item in storeSellItemDict)
                                {
                                    if (item.Value.toggle.isOn)
                                    {
                                        item.Value.toggle.onValueChanged.Invoke(true);
                                        return;
                                    }
                                }
                            }
                            ShowEmpty();
                            selectedIndex = -1;
                        }
                    });
                    storeSellItemDict.Add(index,comSellItem);
                }

                var sellItem = m_Info.Sells[index];

                // The entry shows the player's item at sellItem.Index together with its sell price
                // in the current currency.
                storeSellItemDict[index].SetData(sellItem.Index, sellItem.Price, priceType);

            storeSellItemDict[index].collector.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// Turns on every visible sell entry with pane redraws suppressed. Entries that are already
        /// on get their handler invoked anyway, so each count is reset to its maximum. The first
        /// visible key seen becomes the shown selection, and the total is recalculated once at the
        /// end.
        /// </summary>
        private void SelectAllSellItem()
        {
            m_Obj_Selling.SetActive(false);

            isNeedShowRight = false;
            int showIndex = -1;
            foreach (var item in storeSellItemDict)
            {
                if (item.Value.collector.gameObject.activeSelf)
                {
                    if (!item.Value.toggle.isOn)
                    {
                        item.Value.toggle.isOn = true;
                    }
                    else
                    {
                        item.Value.toggle.onValueChanged.Invoke(true);
                    }
                    if (showIndex == -1)
                        showIndex = item.Key;
                }
            }
            isNeedShowRight = true;

            if (showIndex != -1)
            {
                selectedIndex = showIndex;
                ShowRight(showIndex);
            }
            // The total is recomputed after the bulk change, because the suppressed handlers did
            // not refresh it.
            int totleMoney = GetSellTotalMoney();
            m_Com_TotleMoney.SetData(PlayerDataHolder.MainPlayerUid, priceType, totleMoney, false);
            m_Btn_SellBtnMore.gameObject.SetActive(false);

        }
        /// <summary>
        /// Adds to the selection every visible entry whose player item has the same Type (sameType)
        /// or the same Id as the currently selected entry's item. With no selection (selectedIndex
        /// -1) no entry changes, and only the total and menu are refreshed.
        /// </summary>
        private void SelectSameSellItem(bool sameType)
        {
            m_Obj_Selling.SetActive(false);

            isNeedShowRight = false;
            List<ItemData> datas = PlayerDataHolder.GetItemDatasFromUid(PlayerDataHolder.MainPlayerUid);
            foreach (var item in storeSellItemDict)
            {
                if (item.Value.collector.gameObject.activeSelf&&selectedIndex!=-1)
                {
                    // m_ItemIndex is the position in the player's item list, so datas must be
                    // indexed the same way the sell entries were set up.
                    ItemData data = datas[item.Value.m_ItemIndex];
                    if (sameType)
                    {
                        int type = datas[storeSellItemDict[selectedIndex].m_ItemIndex].data.Type;
                        if (data.data.Type == type)
                        {
                            if (!item.Value.toggle.isOn)
                            {
                                item.Value.toggle.isOn = true;
                            }
                            else
                            {
                                item.Value.toggle.onValueChanged.Invoke(true);
                            }
                        }
                    }
                    else
                    {
                        int id = datas[storeSellItemDict[selectedIndex].m_ItemIndex].data.Id;
                        if (data.data.Id == id)
                        {
                            if (!item.Value.toggle.isOn)
                            {
                                item.Value.toggle.isOn = true;
                            }
                            else
                            {
                                item.Value.toggle.onValueChanged.Invoke(true);
                            }
                        }
                    }
                }
            }
            isNeedShowRight = true;
            if (selectedIndex != -1)
            {
                ShowRight(selectedIndex);
            }

            int totleMoney = GetSellTotalMoney();
            m_Com_TotleMoney.SetData(PlayerDataHolder.MainPlayerUid, priceType, totleMoney, false);
            m_Btn_SellBtnMore.gameObject.SetActive(false);

        }
    #endregion

    #region 右边操作
    /// <summary>
    /// Hides every detail pane and shows the placeholder; used when nothing is selected.
    /// </summary>
    private void ShowEmpty()
    {
        m_Obj_Right_Empty.SetActive(true);
        m_Obj_Buy.SetActive(false);
        m_Obj_Selling.SetActive(false);
        m_Obj_AppraisalOrRepair.SetActive(false);
        m_Obj_Convertibility.SetActive(false);
    }
    /// <summary>
    /// Shows the one detail pane that matches the shop type and fills it from the list element at
    /// index. In buy mode it also decides the currency and the unit price.
    /// </summary>
    private void ShowRight(int index)
    {
        switch (m_Info.Type)
        {
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_BUY:
                m_Obj_Right_Empty.SetActive(false);
                m_Obj_Buy.SetActive(true);
                m_Obj_Selling.SetActive(false);
                m_Obj_AppraisalOrRepair.SetActive(false);
                m_Obj_Convertibility.SetActive(false);
                var buyItemData = m_Info.Buys[index];
                bool isShowChoseCoin = false;
                // Per-item currency: items flagged in the exception list always use COINS and hide
                // the currency chooser; gold or bind-coin shops follow the toggle and show the
                // chooser; any other shop uses CRYSTAL.
                if (m_ExceptItem != null && m_ExceptItem.ContainsKey(buyItemData.Itemid) && m_ExceptItem[buyItemData.Itemid])
                {
                    priceType = PROTO_CURRENCY.PROTO_CURRENCY_COINS;
                }
                else if (m_Info.Currency == (int)PROTO_CURRENCY.PROTO_CURRENCY_GOLD ||
                         m_Info.Currency == (int)PROTO_CURRENCY.PROTO_CURRENCY_BIND_COIN)
                {
                    priceType = m_UTog_BindCoin.isOn ? PROTO_CURRENCY.PROTO_CURRENCY_GOLD : PROTO_CURRENCY.PROTO_CURRENCY_COINS;
                    isShowChoseCoin = true;
                }
                else
                {
                    priceType = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
                }
                m_Obj_ChoseCoin.SetActive(isShowChoseCoin);

                // price must be set before GetBuyMaxNum and RefreshCurr, which divide and multiply
                // by it.
                price = buyItemData.Price;

                // Builds an item record from the shop row for the info widget and for the purchase
                // confirmation panel.
                buyItem = new Proto_ItemData();
                buyItem.Id = buyItemData.Itemid;
                buyItem.Name = buyItemData.Name;
                buyItem.Grano = buyItemData.Grano;
                buyItem.Equip = buyItemData.Equips;
                buyItem.Memo2 = buyItemData.Memo;
                buyItem.Pile = buyItemData.Pile;
                buyItem.TypeName = buyItemData.Type;
                buyItem.Level = buyItemData.Level;
                buyItem.UseFlag = true;
                // Durable is read as "current/max"; for example, "30/50" gives MinDurable 30 and
                // MaxDurable 50. A value without a slash would fail at dura[1].
                var dura = buyItemData.Durable.Split("/");

                    buyItem.MinDurable = dura[0].ToInt();
                    buyItem.MaxDurable = dura[1].ToInt();

                // GetBuyMaxNum reads m_Info.Buys[selectedIndex], which the toggle handler sets
                // before it calls ShowRight.
                int maxNum  = GetBuyMaxNum();

                // Shows the total for one unit before the widget is set to a quantity of 1.
                RefreshCurr(1);
                m_Com_BuyItemInfo.SetData(buyItem, RefreshCurr, maxNum, false, 1,false);

                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_SELL:
                m_Obj_Right_Empty.SetActive(false);
                m_Obj_Buy.SetActive(false);
                m_Obj_Selling.SetActive(true);
                m_Obj_AppraisalOrRepair.SetActive(false);
                m_Obj_Convertibility.SetActive(false);
                // Each sell row holds Index, a position in the main player's item list, which is
                // used here to fetch the real item.
                List<ItemData> sellItemDatas = PlayerDataHolder.GetItemDatasFromUid(PlayerDataHolder.MainPlayerUid);
                var sellItemData = m_Info.Sells[index];
                ItemData data = sellItemDatas[sellItemData.Index];

                m_Com_OneMoney.SetData(PlayerDataHolder.MainPlayerUid, priceType, sellItemData.Price, false);

                // The pane starts at the full sellable amount; when MinNum is more than 1 a tip
                // says the item is taken back in groups of MinNum.
                int sellMaxNum = GetSellMaxNum(index);

                if (sellItemData.MinNum == 1)
                {
                    m_Txt_SellTips.text = "";
                }
                else
                {
                    m_Txt_SellTips.text = $"PS：该道具按{sellItemData.MinNum}个一组回收";
                }

                price = sellItemData.Price;

                // RefreshCurr writes this count into sellItemNumDict[selectedIndex] and updates
                // the running total.
                RefreshCurr(sellMaxNum);
                m_Com_SellItemInfo.SetData(data.data, RefreshCurr, sellMaxNum, true, sellMaxNum);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_REPIR:
                m_Obj_Right_Empty.SetActive(false);
                m_Obj_Buy.SetActive(false);
                m_Obj_Selling.SetActive(false);
                m_Obj_AppraisalOrRepair.SetActive(true);
                m_Obj_Convertibility.SetActive(false);
                List<ItemData> datas = PlayerDataHolder.GetItemDatasFromUid(PlayerDataHolder.MainPlayerUid);
                var repairItemData = m_Info.Repairs[index];
                ItemData data1 = datas[repairItemData.Index];

                // No quantity callback is passed, because repair and appraisal act on a single
                // item.
                m_Com_ApprItemInfo.SetData(data1.data,null);
                m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, priceType, repairItemData.Price, true);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_APPRAISAL:
                m_Obj_Right_Empty.SetActive(false);
                m_Obj_Buy.SetActive(false);
                m_Obj_Selling.SetActive(false);
                m_Obj_AppraisalOrRepair.SetActive(true);
                m_Obj_Convertibility.SetActive(false);
                List<ItemData> appDatas = PlayerDataHolder.GetItemDatasFromUid(PlayerDataHolder.MainPlayerUid);
                var appraisalItemData = m_Info.Appraisals[index];
                ItemData data2 = appDatas[appraisalItemData.Index];

                m_Com_ApprItemInfo.SetData(data2.data,null);
                m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, priceType, appraisalItemData.Price, true);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_EXCHANGE:
                m_Obj_Right_Empty.SetActive(false);
                m_Obj_Buy.SetActive(false);
                m_Obj_Selling.SetActive(false);
                m_Obj_AppraisalOrRepair.SetActive(false);
                m_Obj_Convertibility.SetActive(true);
                var exchangeItemData = m_Info.Exchanges[index];

                price = exchangeItemData.NeedTotal;

                Proto_ItemData itemData = new Proto_ItemData();
                itemData.Name = exchangeItemData.Name;
                itemData.Grano = exchangeItemData.Grano;
                itemData.Equip = exchangeItemData.Equips;
                itemData.Memo2 = exchangeItemData.Memo;
                itemData.Pile = exchangeItemData.Pile;
                itemData.TypeName = exchangeItemData.Type;
                itemData.Level = exchangeItemData.Level;
                itemData.UseFlag = true;


                // Integer division gives the number of exchanges the player can afford; for
                // example, NeedNow 7 and NeedTotal 3 give 2. With NeedNow 2 the result 0 is raised
                // to 1, so the widget still offers one and ExchangeItem rejects it. NeedTotal must
                // be nonzero here.
                int exMaxNum = exchangeItemData.NeedNow / exchangeItemData.NeedTotal;
                if (exMaxNum == 0)
                {
                    exMaxNum = 1;
                }

                m_Com_ConvertItemInfo.SetData(itemData, RefreshCurr, exMaxNum,false,1,false);

                // The needed-item icon is built from its graphic number alone.
                Proto_Bank_UpdateItem updateItem = new Proto_Bank_UpdateItem();
                updateItem.GraNo = exchangeItemData.NeedGrano;
                m_Com_ItemNeed.SetData(updateItem, false);
                m_Txt_Name.text = exchangeItemData.NeedName;
                m_Txt_Existing.text = exchangeItemData.NeedNow.ToString();
                m_Txt_Required.text = exchangeItemData.NeedTotal.ToString();
                break;
        }
    }
    /// <summary>
    /// Fills one grid cell for the given data index. Sell mode does nothing here because its list
    /// is built in RefreshSellItem.
    /// </summary>
    private void ShowCommodityList(int id,int index)
    {
        switch (m_Info.Type)
        {
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_BUY:
                var buyItemData = m_Info.Buys[index];

                // A local copy is used so the shared priceType is not changed. Exception items
                // show COINS only when the current currency is GOLD.
                var pt = priceType;
                if (pt == PROTO_CURRENCY.PROTO_CURRENCY_GOLD 
                    && m_ExceptItem != null 
                    && m_ExceptItem.ContainsKey(buyItemData.Itemid) 
                    && m_ExceptItem[buyItemData.Itemid])
                    {
                    pt = PROTO_CURRENCY.PROTO_CURRENCY_COINS;
                    }

                storeItemDict[id].SetSimpleData(buyItemData.Grano, buyItemData.Price, pt, buyItemData.Name);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_SELL:
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_REPIR:
                var repairItemData = m_Info.Repairs[index];

                storeItemDict[id].SetData(repairItemData.Index, repairItemData.Price, priceType);
            break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_APPRAISAL:
                var appraisalItemData = m_Info.Appraisals[index];

                storeItemDict[id].SetData(appraisalItemData.Index, appraisalItemData.Price, priceType);
            break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_EXCHANGE:
                var exchangeItemData = m_Info.Exchanges[index];
                storeItemDict[id].SetData(exchangeItemData);
                break;

        }
    }

    /// <summary>
    /// Called by the detail widgets when the quantity changes. Buy shows itemNum * price; for
    /// example, 3 * 20 = 60. Sell records the count for the selected entry and shows the new total.
    /// Exchange shows itemNum * NeedTotal as the required amount. Repair and appraisal only store
    /// itemNum.
    /// </summary>
    private void RefreshCurr(int num)
    {
        itemNum = num;
        switch (m_Info.Type)
        {
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_BUY:
                m_Com_BuyMoney.SetData(PlayerDataHolder.MainPlayerUid, priceType, itemNum * price, true);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_SELL:
                sellItemNumDict[selectedIndex] = num;
                int totleMoney = GetSellTotalMoney();
                m_Com_TotleMoney.SetData(PlayerDataHolder.MainPlayerUid, priceType, totleMoney, false);
                break;
            case PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_EXCHANGE:
                m_Txt_Required.text = (itemNum * price).ToString();
                break;
        }
    }

    /// <summary>
    /// The largest quantity allowed for the selected buy item is the balance divided by price, at
    /// least 1, or 999 when the price is 0, and then capped by free bag capacity. For example,
    /// balance 250 and price 40 give 6; with room for 5 the result is 5. Balance 30 gives 0, which
    /// is raised to 1.
    /// </summary>
    private int GetBuyMaxNum()
    {
        int itemId = m_Info.Buys[selectedIndex].Itemid;

        int nowMoney = Manager<RoleManager>.Instance.GetCurrenyNum(PlayerDataHolder.MainPlayerUid, priceType);
        int maxBuyNum = 0;
        if (price == 0)
        {
            maxBuyNum = 999;
        }
        else
        {
            maxBuyNum = nowMoney / price;

            maxBuyNum = maxBuyNum == 0 ? 1 : maxBuyNum;
        }

        int canSaveNum = GetCanSaveNum(itemId);
        if (maxBuyNum > canSaveNum)
        {
            return canSaveNum;
        }


        return maxBuyNum;

    }

    /// <summary>
    /// Free capacity for itemId is the item's Maxremain added once for each pack slot from
    /// PACK_ITEM_START_INDEX up to itemGridNum that is null or has useFlag 0. For example, 3 empty
    /// slots with Maxremain 20 give 60. Partly filled stacks add nothing.
    /// </summary>
    public int GetCanSaveNum(int itemId)
        {
        List<ItemData> datas = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        int maxRemain = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(itemId).Maxremain;
        int canSaveNum = 0;
            for (int i = CharacterDefine.PACK_ITEM_START_INDEX; i < PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum; i++)
            {
                if (datas[i] == null || datas[i].useFlag == 0)
                {
                canSaveNum += maxRemain;
                }
            }

        return canSaveNum;
        }


    /// <summary>
    /// The sellable amount is the row's Pile; when MinNum is above 1 it is Pile divided by MinNum
    /// with integer division. For example, Pile 25 and MinNum 10 give 2.
    /// </summary>
    private int GetSellMaxNum(int index)
    {
        var sellItemData = m_Info.Sells[index];

        int num = sellItemData.Pile;
        int maxNum = num;
        int minNum = 1;
        if (sellItemData.MinNum > 1)
        {
            minNum = sellItemData.Pile / sellItemData.MinNum;
            maxNum = minNum;
        }

        return maxNum;
    }
    
    /// <summary>
    /// Sums Price * count over every recorded sell entry; for example, {0: 3, 2: 0} with price 10
    /// at position 0 gives 30. Zeroed entries add nothing.
    /// </summary>
    private int GetSellTotalMoney()
    {
        int sum = 0;

        // KV对列表求和
        foreach (var pair in sellItemNumDict)
        {
            // 根据键获取额外的整数并进行计算
            int additionalValue = m_Info.Sells[pair.Key].Price * pair.Value;

            // 求和
            sum += additionalValue;
        }

        return sum;
    }

    #endregion

    #region 协议           

    //购买物品
    private void BuyCommodity()
    {
        // Needs a selection; when the money widget's IsFlag is false, a currency tip is shown with
        // the widget's amount and the purchase stops.
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要购买的商品", false);
            return;
        }
        if (!m_Com_BuyMoney.IsFlag)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(priceType, m_Com_BuyMoney.m_Num, m_Uid);
            return;
        }

        var buyInfo = m_Info.Buys[selectedIndex];

        // Opens a confirmation panel with the currency, the amount, the quantity and the built
        // item; BuyCommoditySure runs if the player confirms.
        Manager<NotifyManager>.Instance.ShowBuyItemPanel("购买商品", priceType, m_Com_BuyMoney.m_Num, itemNum, BuyCommoditySure, buyItem,null);
    }
    //发包确认购买
    private void BuyCommoditySure()
    {
        // Checked again because the selection can be cleared while the confirmation panel is open.
        if (selectedIndex == -1)
        {
            return;
        }
        // The payload is "selectedIndex|itemNum"; for example, "4|3" buys 3 of list entry 4 in the
        // current priceType.
        Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x,
            PlayerDataHolder.location.y, m_Data.seqno, m_Data.objindex, 0,
            selectedIndex.ToString() + "|" + itemNum.ToString(), (int)m_Data.windowType, m_Uid, priceType);
    }

    //出售道具
    private void SellItem()
    {
        // The payload is "itemIndex|count|" for each entry with a positive count; for example,
        // "5|2|8|1|". With nothing selected, an empty string is sent.
        int defaultMoney = GetSellTotalMoney();

        string sendStr = "";
        foreach (var item in sellItemNumDict)
        {
            if (item.Value > 0)
            {
                sendStr += m_Info.Sells[item.Key].Index.ToString() + "|" + item.Value.ToString() + "|";
            }
        }
        Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x,
            PlayerDataHolder.location.y, m_Data.seqno, m_Data.objindex, 0,
            sendStr, (int)m_Data.windowType, m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);

        PlayerDataHolder.OnMachineVerifyCallback = null;
        // Stores a callback that resends the same payload; it replaces any earlier callback and
        // keeps this sell's sendStr.
        PlayerDataHolder.OnMachineVerifyCallback = () =>
        {
            Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x,
            PlayerDataHolder.location.y, m_Data.seqno, m_Data.objindex, 0,
            sendStr, (int)m_Data.windowType, m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
        };
    }
    //修理道具
    private void RepairItem()
    {
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要修理的道具", false);
            return;
        }
        if (!m_Com_Money.IsFlag)
        {
            string str = "";
            // The shortage tip names the currency that matches priceType: GOLD, COINS, or any
            // other currency.
            if (priceType == PROTO_CURRENCY.PROTO_CURRENCY_GOLD)
            {
                str = "绑定魔币";
            }
            else if (priceType == PROTO_CURRENCY.PROTO_CURRENCY_COINS)
            {
                str = "魔币";
            }
            else
            {
                str = "钻石";
            }
            Manager<NotifyManager>.Instance.Tip("您身上的" + str + "不足", false);
            return;
        }

        // The payload is the player's item index followed by a separator; for example, "12|".
        string sendStr = m_Info.Repairs[selectedIndex].Index.ToString() + "|";
        Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x,
            PlayerDataHolder.location.y, m_Data.seqno, m_Data.objindex, 0,
            sendStr, (int)m_Data.windowType, m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
    }
    //鉴定道具
    private void AppraisalItem()
    {
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要鉴定的道具", false);
            return;
        }
        if (!m_Com_Money.IsFlag)
        {
            string str = "";
            if (priceType == PROTO_CURRENCY.PROTO_CURRENCY_GOLD)
            {
                str = "绑定魔币";
            }
            else if (priceType == PROTO_CURRENCY.PROTO_CURRENCY_COINS)
            {
                str = "魔币";
            }
            else
            {
                str = "钻石";
            }
            Manager<NotifyManager>.Instance.Tip("您身上的" + str + "不足", false);
            return;
        }

        // Same payload format as repair, using the selected appraisal row's item index.
        string sendStr = m_Info.Appraisals[selectedIndex].Index.ToString() + "|";
        Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x,
            PlayerDataHolder.location.y, m_Data.seqno, m_Data.objindex, 0,
            sendStr, (int)m_Data.windowType, m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
    }
    //兑换道具
    private void ExchangeItem()
    {
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要兑换的道具", false);
            return;
        }
        var convertInfo = m_Info.Exchanges[selectedIndex];
        // The total needed is itemNum * NeedTotal; for example, itemNum 2 and NeedTotal 3 need 6,
        // so an exchange with NeedNow 5 is refused.
        if ((itemNum * convertInfo.NeedTotal) > convertInfo.NeedNow)
        {
            Manager<NotifyManager>.Instance.Tip("道具不足，无法兑换", false);
            return;
        }
        // The payload is "index|count|"; for example, "7|2|".
        string sendStr = convertInfo.Index.ToString() + "|" + itemNum.ToString()+"|";
        Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x,
            PlayerDataHolder.location.y, m_Data.seqno, m_Data.objindex, 0,
            sendStr, (int)m_Data.windowType, m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
    }
    #endregion

    /// <summary>
    /// A refresh event replaces the bundle with the event object and rebuilds the whole panel; a
    /// close event closes it.
    /// </summary>
    private void OnEvent(NPC_TYPE_EVENT type, object obj)
    {
        switch (type)
        {
            case NPC_TYPE_EVENT.REFRESH_NPC_SHOP:
                m_Data = (UI_WMDataBundle)obj;
                RefreshUI();
                break;
            case NPC_TYPE_EVENT.CLOSE_NPC_SHOP:
                Close();
                break;
        }
    }
    //刷新当前选中选项金额文本
    private void RefreshCurrByNowNum()
    {
        // Reads the quantity currently typed in the buy widget, so a currency switch reprices that
        // amount.
        int num = 1;
        num = m_Com_BuyItemInfo.m_ITxt_buyNum.text.ToInt();
        RefreshCurr(num);
    }
}
