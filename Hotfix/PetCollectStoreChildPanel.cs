/*
 * Runs the store tab of the pet collection window as a child panel. Open reads the page-name map
 * from ShopManager, requests the first page's goods and attaches the panel. Up to four page
 * toggles are built from that map, and each requests its store's list. Server replies arrive as
 * ShopManager events that replace or patch commodityList and reload the grid with the selection
 * cleared. Selecting a cell sets selectedIndex, price, priceType and itemNum. BuyCommodity then
 * opens a confirmation dialog chosen by the first item's Tp, and BuyCommoditySure sends the
 * purchase built from that shared state.
 */
using Hotfix;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;


public class PetCollectStoreChildPanel : UIChild,IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petcollectstorechildpanel.prefab";
    public ReferenceCollector collector;
    public CustomToggle m_Tog_Class1;
    public CustomToggle m_Tog_Class2;
    public CustomToggle m_Tog_Class3;
    public CustomToggle m_Tog_Class4;
    public LoopGridScroll m_GRoll_itemList;
    public Com_StoreItem m_Com_StoreItem;
    public GameObject m_Obj_Right;
    public Com_PetInfoInStore m_Com_PetInfoInStore;
    public Com_ItemInfoInStore m_Com_ItemInfoInStore;
    public CustomButton m_Btn_Buy;
    public GameObject m_Obj_Price;
    public Com_Money m_Com_Money;
    public GameObject m_Obj_Empty;
    public TextMeshProUGUI m_Txt_Msg;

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
    /// Fields are read by ReferenceMap position and must follow the prefab's order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs= collector.ReferenceMap;
        m_Tog_Class1 = objs[0] as CustomToggle;
        m_Tog_Class2 = objs[1] as CustomToggle;
        m_Tog_Class3 = objs[2] as CustomToggle;
        m_Tog_Class4 = objs[3] as CustomToggle;
        m_GRoll_itemList = objs[4] as LoopGridScroll;
        m_Com_StoreItem = new Com_StoreItem();
        m_Com_StoreItem.InitGeneralObjects(objs[5] as ExportUI);
        m_Obj_Right = objs[6] as GameObject;
        m_Com_PetInfoInStore = new Com_PetInfoInStore();
        m_Com_PetInfoInStore.InitGeneralObjects(objs[7] as ExportUI);
        m_Com_ItemInfoInStore = new Com_ItemInfoInStore();
        m_Com_ItemInfoInStore.InitGeneralObjects(objs[8] as ExportUI);
        m_Btn_Buy = objs[9] as CustomButton;
        m_Obj_Price = objs[10] as GameObject;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[11] as ExportUI);
        m_Obj_Empty = objs[12] as GameObject;
        m_Txt_Msg = objs[13] as TextMeshProUGUI;

    }


    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Tog_Class1 = null;
        m_Tog_Class2 = null;
        m_Tog_Class3 = null;
        m_Tog_Class4 = null;
        m_GRoll_itemList = null;
        m_Com_StoreItem.ClearGeneralObjects();
        m_Com_StoreItem = null;
        m_Obj_Right = null;
        m_Com_PetInfoInStore.ClearGeneralObjects();
        m_Com_PetInfoInStore = null;
        m_Com_ItemInfoInStore.ClearGeneralObjects();
        m_Com_ItemInfoInStore = null;
        m_Btn_Buy = null;
        m_Obj_Price = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Obj_Empty = null;
        m_Txt_Msg = null;
    }

    /// <summary>
    /// -1 means no goods are selected. BuyCommodity and BuyCommoditySure both check for it.
    /// </summary>
    private int selectedIndex = -1;
    private string m_Uid;
    /// <summary>
    /// Must run before OnShow, because InitPageBtn walks mStorePageInfo. If the map is empty,
    /// FirstOrDefault gives a default pair and the request is sent with key 0.
    /// </summary>
    public void Open(UIBase ui,Transform trans,string uid)
    {
        m_Uid = uid;
        mStorePageInfo = Manager<ShopManager>.Instance.mPetCollectStore;
        Manager<ShopManager>.Instance.SendGetStoreList("商品列表",m_Uid, mStorePageInfo.FirstOrDefault().Key);
        base.Open( ui, trans);
    }

    protected override void OnShow()
    {
        base.TrustEventHandle(Manager<ShopManager>.Instance.OnEvent.Add(OnEvent));
        storeItemDict = new Dictionary<int, Com_StoreItem>();
        InitPageBtn();
        m_GRoll_itemList.OnCellValid = OnCellCallback;
        m_Btn_Buy.onClick.AddListener(BuyCommodity);
    }

    protected override void OnDestroy()
    {
        foreach (var kv in storeItemDict)
        {
            kv.Value.ClearGeneralObjects();
        }
        storeItemDict.Clear();
        storeItemDict= null;
        commodityList?.Clear();
        commodityList = null;
        m_Info= null;
        selectedIndex = -1;
        mStorePageInfo = null;
    }

    /// <summary>
    /// Drops the selection, so when cells are rebound the sync step in OnCellCallback turns their
    /// toggles off. The detail side goes back to the empty view.
    /// </summary>
    public void OnChangeUid(string uid)
    {
        m_Uid = uid;
        selectedIndex = -1;
        m_GRoll_itemList.Refresh();
        m_Obj_Right.SetActive(false);
        m_Obj_Empty.SetActive(true);
    }
    private CustomToggle[] mTypePageBtn;
    /// <summary>
    /// All four toggles are hidden first, then one is enabled per map entry in enumeration order.
    /// Entries past the fourth get no toggle. Example: a map with two pages shows Class1 and
    /// Class2. Each listener captures its own kv, because the foreach variable is per iteration.
    /// </summary>
    private void InitPageBtn()
    {
        mTypePageBtn = new CustomToggle[] { m_Tog_Class1,m_Tog_Class2,m_Tog_Class3,m_Tog_Class4};
        for (int i = 0; i < mTypePageBtn.Length; i++)
        {
            mTypePageBtn[i].gameObject.SetActive(false);
        }
        int index = 0;
        foreach (var kv in mStorePageInfo)
        {
            if (index<mTypePageBtn.Length)
            {
                mTypePageBtn[index].SetTitle(kv.Value);
                mTypePageBtn[index].onValueChanged.AddListener((ison) =>
                {
                    OnClickPageBtn(ison, kv.Key);
                });
                mTypePageBtn[index].gameObject.SetActive(true);
                index++;
            }
        }
    }

    /// <summary>
    /// The selection is cleared before the request, since the reply will load a different goods
    /// list.
    /// </summary>
    private void OnClickPageBtn(bool ison,int storeIndex)
    {
        if (ison)
        {
            selectedIndex = -1;
            Manager<ShopManager>.Instance.SendGetStoreList("商店列表", m_Uid, storeIndex);
        }
    }
    private Dictionary<int, Com_StoreItem> storeItemDict;
    private Dictionary<int, string> mStorePageInfo;
    /// <summary>
    /// Wrappers are cached per cell object and joined to the grid's ToggleGroup, so only one cell
    /// stays selected. Listeners are removed and re-added on every bind. Without that, a reused
    /// cell would keep a closure holding an old index and goods entry. Goods whose first item has
    /// Tp 2 or 4 use the pet display; all others use the item display.
    /// </summary>
    private void OnCellCallback(int index, GameObject _obj)
    {
        var instanceId = _obj.GetInstanceID();
        if (!storeItemDict.ContainsKey(instanceId))
        {
            var com = new Com_StoreItem();
            com.InitGeneralObjects(_obj);
            var group = m_GRoll_itemList.GetComponent<ToggleGroup>();
            com.toggle.group = group;
            storeItemDict.Add(instanceId, com);
        }
        var goods = commodityList[index];
        if (goods.Item[0].Tp==2||goods.Item[0].Tp == 4)
        {
            storeItemDict[instanceId].SetShopPetData(goods);
        }
        else
        {
            storeItemDict[instanceId].SetShoRideCardData(goods);
        }
        storeItemDict[instanceId].toggle.onValueChanged.RemoveAllListeners();
        storeItemDict[instanceId].toggle.onValueChanged.AddListener((ison) =>
        {
            storeItemDict[instanceId].SetNameColor(ison);
            if (ison)
            {
                selectedIndex = index;
                if (m_Obj_Empty.activeSelf)
                {
                    m_Obj_Empty.SetActive(false);
                    m_Obj_Right.SetActive(true);
                }
                // RefreshPetCurr must run before GetMaxNum, which divides by the price it sets.
                var cfg = goods;
                RefreshPetCurr(cfg);
                if (cfg.Item[0].Tp == 2 || cfg.Item[0].Tp == 4)
                {
                    m_Com_PetInfoInStore.collector.gameObject.SetActive(true);
                    m_Com_ItemInfoInStore.collector.gameObject.SetActive(false);
                    m_Com_PetInfoInStore.SetData(cfg);
                }
                else
                {
                    var maxNum = GetMaxNum();
                    m_Com_ItemInfoInStore.SetData(cfg, RefreshCurr, maxNum);
                    m_Com_ItemInfoInStore.collector.gameObject.SetActive(true);
                    m_Com_PetInfoInStore.collector.gameObject.SetActive(false);
                }
            }
            else
            {
                m_Obj_Empty.SetActive(true);
                m_Obj_Right.SetActive(false);
                return;
            }
        });
        // Syncs the reused cell to selectedIndex without notifying, so the detail view is not
        // rebuilt during scrolling.
        if (selectedIndex == index && !storeItemDict[instanceId].toggle.isOn)
        {
            storeItemDict[instanceId].toggle.SetIsOnWithoutNotify(true);
            storeItemDict[instanceId].SetNameColor(true);
        }
        if (selectedIndex != index && storeItemDict[instanceId].toggle.isOn)
        {
            storeItemDict[instanceId].toggle.SetIsOnWithoutNotify(false);
            storeItemDict[instanceId].SetNameColor(false);
        }
    }

    /// <summary>
    /// With price 0, goods with Type &gt; 0 return the remaining limit LimitMax - LimitNum; other
    /// goods return 999. Otherwise the result is how many the role can afford, using integer
    /// division, capped by the remaining limit when Type &gt; 0. Example: 1000 currency at price
    /// 300 gives 3. With LimitMax 5 and LimitNum 4 the result is 1.
    /// </summary>
    private int GetMaxNum()
    {
        var currencyType = priceType;
        var currencyNum = Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, currencyType);
        var cfg = commodityList[selectedIndex];
        if (price == 0)
        {
            if (cfg.Type > 0)
            {
                return cfg.LimitMax - cfg.LimitNum;
            }
            return 999;
        }
        var count = currencyNum / price;
        if (cfg.Type > 0)
        {
            if (count >= cfg.LimitMax - cfg.LimitNum)
            {
                return cfg.LimitMax - cfg.LimitNum;
            }
            return count;
        }
        return count;
    }
    /// <summary>
    /// Each PetPrice entry with Tp 3 sets the price. When PetSpecial is non-empty, any PetSpecial
    /// entry with Tp 3 overrides the id, and overrides the count only if its count is above 0; the
    /// last match wins. Example: price {Tp 3, Id 5, Count 100} with special {Tp 3, Id 6, Count 0}
    /// gives num 100 and id 6. If nothing matches, num stays -1 and the price row is hidden.
    /// </summary>
    private void RefreshPetCurr(Proto_ShopItemData info)
    {
        var num = -1;
        int id = 0;
        foreach (var p in info.PetPrice)
        {
            if (p.Tp == 3)
            {
                num = p.Count;
                id = p.Id;
                if (info.PetSpecial != null && info.PetSpecial.Count > 0)
                {
                    foreach (var s in info.PetSpecial)
                    {

                        if (s.Tp == 3)
                        {
                            num = s.Count > 0 ? s.Count : p.Count;
                            id = s.Id;
                        }
                    }
                }
                else
                {
                    num = p.Count;
                    id =p.Id;
                }
            }
        }
        itemNum = 1;
        price = num;
        if (num >= 0)
        {
            priceType = (PROTO_CURRENCY)id;
            m_Com_Money.SetData(m_Uid, priceType, price);
            m_Obj_Price.SetActive(true);
        }
        else
        {
            m_Obj_Price.SetActive(false);
        }
    }

    /// <summary>
    /// Quantity callback from the item detail view. The total shown is quantity times unit price,
    /// for example 3 × 100 = 300. It does nothing while no price was found (-1).
    /// </summary>
    private void RefreshCurr(int num)
    {
        if (price < 0)
        {
            return ;
        }
        itemNum = num;
        m_Com_Money.SetData(m_Uid, priceType, itemNum*price);
    }

    /// <summary>
    /// Unit price from RefreshPetCurr; -1 when the goods have no price entry with Tp 3.
    /// </summary>
    private int price;
    private PROTO_CURRENCY priceType;
    private int itemNum;
    /// <summary>
    /// The dialog is chosen by the first item's Tp. Tp 1 uses the item detail's data and Tp 2 or 4
    /// uses the pet detail's, both in ShowBuyPetAndRideCard. Tp 3 uses ShowBuyItemPanel with
    /// itemNum. Any other Tp opens nothing. The total passed is the amount currently shown in
    /// m_Com_Money.
    /// </summary>
    private void BuyCommodity()
    {
        if (selectedIndex ==-1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要购买的商品");
            return ;
        }

        var awardData = commodityList[selectedIndex].Item[0];
        if (awardData.Tp == 1)
        {
            Manager<NotifyManager>.Instance.ShowBuyPetAndRideCard(priceType,
               m_Com_Money.m_Num,
               m_Com_ItemInfoInStore.m_ItemData,
              m_Com_ItemInfoInStore.m_ItemNum,
               BuyCommoditySure
              );
            return;
        }
        if (awardData.Tp == 3)
        {
            Manager<NotifyManager>.Instance.ShowBuyItemPanel(priceType,
               m_Com_Money.m_Num,
               itemNum,
                BuyCommoditySure,
                awardData,
                isSetInfo:true
               );
            return;
        }
        if (awardData.Tp == 2 || awardData.Tp == 4)
        {
            Manager<NotifyManager>.Instance.ShowBuyPetAndRideCard(priceType,
              m_Com_Money.m_Num,
              m_Com_PetInfoInStore.m_ItemData,
             m_Com_PetInfoInStore.m_ItemNum,
              BuyCommoditySure
             );
        }
    }

    /// <summary>
    /// Checks the selection again, because a shop reply arriving while the dialog is open resets it
    /// to -1. TabIndex comes from the most recent shop reply.
    /// </summary>
    private void BuyCommoditySure()
    {
        if (selectedIndex == -1)
        {
            return;
        }
        var shopItemData = commodityList[selectedIndex];
        Manager<ShopManager>.Instance.SendBuy("购买商品",m_Info.TabIndex, shopItemData.Index, itemNum, m_Uid,priceType);
    }

    private Proto_SC_Shop m_Info;
    /// <summary>
    /// Every event type overwrites m_Info and m_Uid from the payload. REFRESH replaces the whole
    /// list. REFRESH_ONE replaces the entry with the same Index, or appends it if none matches.
    /// Every path ends in RefreshUI, which drops the selection.
    /// </summary>
    private void OnEvent(SHOP_TYPE_EVENT type, object arg2)
    {
        m_Info = arg2 as Proto_SC_Shop;
        m_Uid= m_Info.KUid;
        if (type == SHOP_TYPE_EVENT.REFRESH)
        {
            commodityList = m_Info.Items.ToList();
        }
        else
        if (type == SHOP_TYPE_EVENT.REFRESH_ONE)
        {
            var index = commodityList.FindIndex(p=>p.Index== m_Info.Items[0].Index);
            if (index!= -1)
            {
                commodityList[index] = m_Info.Items[0];
            }
            else
            {
                commodityList.Add(m_Info.Items[0]);
            }
        }
        RefreshUI();
    }

    private void RefreshUI()
    {
        selectedIndex = -1;
        m_GRoll_itemList.Load(commodityList.Count);
        m_Obj_Right.SetActive(false);
        m_Obj_Empty.SetActive(true);
    }

    /// <summary>
    /// Source for the grid's cells and for lookups by selectedIndex; replaced or patched only in
    /// OnEvent.
    /// </summary>
    private List<Proto_ShopItemData> commodityList;
}
