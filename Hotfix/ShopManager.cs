/*
 * Handles the client side of the shop, score-shop and limited-sale protocols: it registers their
 * reply handlers, sends shop requests, and turns each reply into either a newly opened panel or a
 * REFRESH event for a panel that is already showing. Opening a shop takes two round trips. Open or
 * OpenShop stores the wanted tab and item and asks for "商店列表". The reply handler then asks for
 * "商品列表" on that tab, and that reply opens StoreMainPanel. Several config tables are loaded on
 * first access and cached, and mPetCollectStore decides which goods-list replies go to the pet
 * collect store panel.
 */
using System.Collections.Generic;
using Hotfix.Core;
using cfg;
using System.Linq;
using cfg.Active;

/// <summary>
/// Event keys raised on OnEvent: REFRESH and REFRESH_ONE carry a Proto_SC_Shop, and
/// SCORESHOP_REFRESH carries a Proto_SC_ScoreShop.
/// </summary>
public enum SHOP_TYPE_EVENT
{
    REFRESH,
    REFRESH_ONE,
    SCORESHOP_REFRESH
}

public class ShopManager : Manager<ShopManager>
{
    /// <summary>
    /// Tabs from the latest "商店列表" reply, replaced as a whole each time and empty until the first
    /// reply arrives.
    /// </summary>
    public List<Proto_ShopTabData> shopType;

    public MEvent<SHOP_TYPE_EVENT, object> OnEvent;

    private List<EasterEggShopConfig> m_eggShopConfig;

    /// <summary>
    /// Each config list below is read from ConfigManager on its first get, and later gets return
    /// the cached list until the field is cleared.
    /// </summary>
    public List<EasterEggShopConfig> EggShopConfig
    {
        get
        {
            if (m_eggShopConfig == null)
            {
                m_eggShopConfig = ConfigManager.Instance.GetTbEasterEggShopConfig().DataList;
            }
            return m_eggShopConfig;
        }
    }

    private List<FruityBoxShopConfig> m_fruityBoxShopConfig;
    public List<FruityBoxShopConfig> FruityBoxShopConfig{
        get {
            if (m_fruityBoxShopConfig == null) {
                m_fruityBoxShopConfig = ConfigManager.Instance.GetTbFruityBoxShopConfig().DataList;
            }
            return m_fruityBoxShopConfig;
        }
    }

    private List<ApexShopConfig> m_PVPSkyShopConfig;
    public List<ApexShopConfig> PVPSkyShopConfig{
        get {
            if (m_PVPSkyShopConfig == null) {
                m_PVPSkyShopConfig = ConfigManager.Instance.GetTbApexShopConfig().DataList;
            }
            return m_PVPSkyShopConfig;
        }
    }

    private List<CivilianShopConfig> m_CivilianShopConfig;
    public List<CivilianShopConfig> CivilianShopConfig{
        get {
            if (m_CivilianShopConfig == null) {
                m_CivilianShopConfig = ConfigManager.Instance.GetTbCivilianShopConfig().DataList;
            }
            return m_CivilianShopConfig;
        }
    }
    

    protected override void OnInit()
    {
        base.OnInit();
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_SHOP_FUNC, OnShopCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_NEWYEARSDAY2025, OnNewYearsDay2025Callback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_SCORE_SHOP_FUNC, OnScoreShopCallback);
        // OnEvent, shopType and mPetCollectStore are created here, so the callbacks that use them
        // depend on OnInit having run first.
        OnEvent = MEvent< SHOP_TYPE_EVENT, object>.Create();
        shopType = new List<Proto_ShopTabData>();
        mPetCollectStore = new Dictionary<int, string>();
    }

    protected override void OnDisConnect()
    {
        
    }

    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_SHOP_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_SCORE_SHOP_FUNC);
        // Dropping the cached lists makes the lazy getters reload them from ConfigManager if they
        // are read again.
        if (m_eggShopConfig != null)
        {
            m_eggShopConfig = null;
        }
        if (m_fruityBoxShopConfig != null)
        {
            m_fruityBoxShopConfig = null;
        }
        //限时特卖
        m_LimitSaleInfo = null;
        //宠物商店
        mPetCollectStore.Clear();
        mPetCollectStore = null;
    }

    /// <summary>
    /// Branches on the reply Type. A "商店列表" reply stores the tabs and at once requests goods for
    /// the tab remembered by Open/OpenShop, or for the first tab when none matches. For example,
    /// with tabs indexed 1, 2 and 5 and m_OpenShopId 3, goods for tab 1 are requested.
    /// </summary>
    void OnShopCallback(byte[] data)
    {
        var info = NetManager.ReadMsg<Proto_SC_Shop>(data);
        if (info.Type == "商店列表")
        {
            shopType = info.Tabs.ToList();
            var indexType = shopType[0].Index;
            var shop = shopType.Find(x => x.Index == m_OpenShopId);
            if (shop != null) 
            {
                indexType = shop.Index;
            }
            SendGetStoreList("商品列表", info.KUid, indexType);
            return;
        }
        else if (info.Type == "购买商品")
        {
            // Purchase replies only raise REFRESH_ONE and never open a panel.
            OnEvent.Dispatch(SHOP_TYPE_EVENT.REFRESH_ONE, info);
            return;
        }
        else if (info.Type == "商品列表") 
        {
            // Goods lists for tab index 7, or for a tab listed in mPetCollectStore, go only to
            // their child panel and are dropped when that panel is not open; they never reach
            // StoreMainPanel.
            if (info.TabIndex == 7)
            {
                if (UIManager.GetChildPanel<FamilyStoreChildPanel>().eUIState == EUIState.Opening)
                {
                    OnEvent.Dispatch(SHOP_TYPE_EVENT.REFRESH, info);
                }
                return;
            }
            else if(mPetCollectStore.ContainsKey(info.TabIndex))
            {
                if (UIManager.GetChildPanel<PetCollectStoreChildPanel>().eUIState == EUIState.Opening)
                {
                    OnEvent.Dispatch(SHOP_TYPE_EVENT.REFRESH, info);
                }
                return;
            }
        }
        // Any other reply, including ordinary goods lists and unknown Types, opens StoreMainPanel
        // with the pending tab and target item, or refreshes it when it is already open.
        var panel = UIManager.GetUIPanel<StoreMainPanel>();
        if (panel.eUIState != EUIState.Opening)
        {
            panel.Open(info, m_OpenShopId, m_TargetItemId);
            // After the reset, later "商店列表" replies fall back to the first tab unless Open or
            // OpenShop is called again; m_TargetItemId is kept.
            m_OpenShopId = 0;
        }
        else
        {
            OnEvent.Dispatch(SHOP_TYPE_EVENT.REFRESH, info);
        }
    }

    /// <summary>
    /// Tab and item for the next StoreMainPanel opening, set by Open and OpenShop.
    /// </summary>
    private int m_OpenShopId;
    private int m_TargetItemId;

    /// <summary>
    /// Open always requests the shop list with tab index 1, while OpenShop sends the wanted index.
    /// Both remember shopIndex for the goods request that follows the reply.
    /// </summary>
    public void Open(string uid, int shopIndex = 1,int itemId = -1)
    {
        m_OpenShopId = shopIndex;
        m_TargetItemId = itemId;
        SendGetStoreList("商店列表", uid, 1);
    }
    
    public void OpenShop(string uid, int shopIndex, int itemId = -1)
    {
        m_OpenShopId = shopIndex;
        m_TargetItemId = itemId;
        SendGetStoreList("商店列表", uid, shopIndex);
    }

    /// <summary>
    /// Requests itemcount units of the good at itemindex on tab index, paid in curr; the reply
    /// comes back as "购买商品" through OnShopCallback if the server echoes that Type.
    /// </summary>
    public void SendBuy(string type, int index, int itemindex, int itemcount, string uid, PROTO_CURRENCY curr)
    {
        Proto_CS_Shop info = new Proto_CS_Shop();
        info.Type = type;
        info.TabIndex = index;
        info.Infos = new Proto_BuyShopData();
        info.Infos.Index = itemindex;
        info.Infos.Num = itemcount;
        info.Curr = curr;
        info.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_SHOP_FUNC, info);
    }
    
    /// <summary>
    /// One request serves both the tab list and a tab's goods: type selects which, and
    /// OnShopCallback handles the reply.
    /// </summary>
    public void SendGetStoreList(string type,string uid, int tabIndex = 1)
    {
        Proto_CS_Shop info = new Proto_CS_Shop();
        info.Type = type;
        info.TabIndex = tabIndex;
        info.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_SHOP_FUNC, info);
    }

    /// <summary>
    /// A score store's tabs and goods: the first one opens the score store on its first tab, later
    /// ones refresh the open store.
    /// </summary>
    void OnScoreShopCallback(byte[] data)
    {
        var info = NetManager.ReadMsg<Proto_SC_ScoreShop>(data);
        if (!UIManager.IsPanleOpen<ScoreStorePanel>())
        {
            UIManager.GetUIPanel<ScoreStorePanel>().Open(info.KUid, info, 0);
        }
        else
        {
            OnEvent.Dispatch(SHOP_TYPE_EVENT.SCORESHOP_REFRESH, info);
        }
    }

    /// <summary>
    /// type is "获取配置" (a tab's goods) or "购买商品" (num of goods id on tab tabId).
    /// </summary>
    public void SendScoreStore(string type, int tabId, int id, int num, string uid)
    {
        Proto_CS_ScoreShop info = new Proto_CS_ScoreShop();
        info.Type = type;
        info.TabId = tabId;
        info.Id = id;
        info.Num = num;
        info.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_SCORE_SHOP_FUNC, info);
    }

    /// <summary>
    /// Set only when a limited-sale message arrives inside its own time window. Messages outside
    /// the window leave the previous value in place, and OnDestroy clears it.
    /// </summary>
    public Proto_SC_NewYearsDay2025 m_LimitSaleInfo;

    void OnNewYearsDay2025Callback(byte[] data)
    {
        var info = NetManager.ReadMsg<Proto_SC_NewYearsDay2025>(data);
        int servertime = TimeManager.GetServerTime();
        // Both bounds are inclusive: with Btime 100 and Etime 200, server times from 100 through
        // 200 accept the message.
        if (info.Btime <= servertime && info.Etime >= servertime)
        {
            m_LimitSaleInfo = info; 
        }
    }

    public void OpenLimitSale()
    {
    }

    /// <summary>
    /// Keys are tab indexes whose goods-list replies OnShopCallback routes to
    /// PetCollectStoreChildPanel.
    /// </summary>
    public Dictionary<int, string> mPetCollectStore;

    /// <summary>
    /// Replaces the whole map with PetShopHashs, so tabs missing from info stop being routed to the
    /// pet collect store.
    /// </summary>
    public void RefreshPetCollectStoreData(Proto_SC_PetRecycleExchange info)
    {
        mPetCollectStore.Clear();
        foreach (var item in info.PetShopHashs)
        {
            mPetCollectStore.Add(item.Key, item.Value);
        }
    }



}
