/*
 * Client-side stall manager: it sends street and auction requests through NetManager and handles
 * street replies. Each street request is a Proto_CS_Street whose Type string picks the action, and
 * OnStreetCallback branches on the same strings when replies arrive. Log replies are cached per
 * page in a personal and a full dictionary, with total page counts kept per stall uid; GetLog and
 * GetLogPageByUid read these caches. Each reply either raises an event for a panel that is already
 * open or opens that panel. OnInit creates the caches and handlers that everything else relies on,
 * and OnDestroy unregisters the handlers and clears the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hotfix.Core;

/// <summary>
/// 摆摊系统
/// </summary>
public class StallManager : Manager<StallManager>
{
    /// <summary>
    /// StallManager 事件处理对象
    /// </summary>
    public MEvent<STALLTYPE, object> OnEvent;
    
    /// <summary>
    /// 摊位数据
    /// </summary>
    private Dictionary<string, Proto_SC_Street> stallData;

    /// <summary>
    /// 摊位日志数据 
    /// </summary>
    private Dictionary<int, List<Proto_LogInfo>> stallLogData;

    /// <summary>
    /// 摊位日志全量数据 
    /// </summary>
    private Dictionary<int, List<Proto_LogInfo>> stallLogAllData;
    
    /// <summary>
    /// 摊位日志页数数据
    /// </summary>
    private Dictionary<string, int> stallLogPageData;
    
    /// <summary>
    /// 摊位日志全量页数数据
    /// </summary>
    private Dictionary<string, int> stallLogAllPageData;
    
    /// <summary>
    /// 搜索的摊位结果
    /// </summary>
    public Proto_SC_Street m_SearchStallResult;
    
    /// <summary>
    /// 是否需要显示摊位搜索结果
    /// </summary>
    public bool needShowStallSearch = false;
    
    /// <summary>
    /// 摆摊搜索的信息
    /// </summary>
    public string m_SearchMsg = string.Empty;
    
    /// <summary>
    /// 摊位搜索结果显示否在第几行
    /// </summary>
    public int m_SearchViewIndex = 0;
    
    /// <summary>
    /// Sets up the event object, registers handlers for both the street and auction protocols, and
    /// creates the empty caches that the callback and the log readers use.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<STALLTYPE, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_STREET_FUNC, OnStreetCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_AUCTIONHOUSE_FUNC, StallMarketCallback);
        
        stallData = new Dictionary<string, Proto_SC_Street>();
        stallLogData = new Dictionary<int, List<Proto_LogInfo>>();
        stallLogAllData = new Dictionary<int, List<Proto_LogInfo>>();
        stallLogPageData = new Dictionary<string, int>();
        stallLogAllPageData = new Dictionary<string, int>();
    }

    protected override void OnDisConnect()
    {

    }

    /// <summary>
    /// Unregistering both protocols stops further callbacks. The stall data and the log caches are
    /// then cleared and set to null, and the search state goes back to its defaults.
    /// </summary>
    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_STREET_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_AUCTIONHOUSE_FUNC);

        stallData.Clear();
        stallData = null;
        
        CleanStallLogData();
        needShowStallSearch = false;
        m_SearchMsg = string.Empty;
        m_SearchViewIndex = 0;
    }



    #region 摊位相关接口

    /// <summary>
    /// 摊位相关协议回调
    /// </summary>
    private void OnStreetCallback(byte[] data)
    {
        // Every branch below follows one pattern: if the target panel is already open, the data is
        // dispatched as an event and the method returns, so the panel refreshes in place;
        // otherwise the panel is opened with the data.
        var msg = NetManager.ReadMsg<Proto_SC_Street>(data);
        if (msg.Type == "查看摊位")
        {
            var panel = UIManager.GetUIPanel<StallCheckPanel>();
            if (panel.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(STALLTYPE.CHECK_OTHER_STALL, msg);
                return;
            }
            panel.Open(msg);
        }
        else if (msg.Type == "摊位日志")
        {
            // The cache is keyed by page number only, so a reply replaces any earlier list for
            // that page. The page count changes only when Pages is not -1. For example, a stored
            // count of 5 is kept when a reply for page 3 carries -1.
            stallLogData[msg.Page] = msg.Loginfo.ToList();
            if (msg.Pages != -1) stallLogPageData[msg.KUid] = msg.Pages;

            var panel = UIManager.GetUIPanel<TradeRecordPanel>();
            if (panel.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(STALLTYPE.STALL_LOG, msg.Page);
                return;
            }
            // The panel receives only the stall uid; the log entries themselves are held only in
            // the caches filled above.
            panel.Open(msg.KUid);

        }
        else if (msg.Type == "全量日志")
        {
            stallLogAllData[msg.Page] = msg.Loginfo.ToList();
            if (msg.Pages != -1) stallLogAllPageData[msg.KUid] = msg.Pages;

            var panel = UIManager.GetUIPanel<TradeRecordPanel>();
            if (panel.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(STALLTYPE.STALL_ALL_LOG, msg.Page);
                return;
            }
            panel.Open(msg.KUid);
        }
        else if (msg.Type == "搜索摆摊")
        {
            // The result is stored even when StallPanel is closed. In that case nothing is
            // dispatched or opened, and the result stays in m_SearchStallResult.
            m_SearchStallResult = msg;
            var panel = UIManager.GetUIPanel<StallPanel>();
            if (panel.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(STALLTYPE.MANAGE_STALL, msg);
                return;
            }
        }
        else
        {
            // Any Type not matched above is treated as stall data and stored under its uid,
            // replacing the previous entry for that uid.
            stallData[msg.KUid] = msg;
            var panel = UIManager.GetUIPanel<StallPanel>();
            if (panel.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(STALLTYPE.MANAGE_STALL, msg);
                return;
            }
            panel.Open(msg);
        }
    }

    /// <summary>
    /// General street request: name goes into the Id field, and page defaults to 1.
    /// </summary>
    public void SendStallMessage(string uid, string type, string name = "", int page = 1)
    {
        var msg = new Proto_CS_Street();
        msg.KUid = uid;
        msg.Type = type;
        msg.Id = name;
        msg.Page = page;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, msg);
    }
    /// <summary>
    /// 打开摊位
    /// </summary>
    public void OpenStall(string uid)
    {
        var playerData = PlayerDataHolder.GetPlayerFromUid(uid);

        Proto_CS_Street msg = new Proto_CS_Street();
        msg.Type = "摊位状态";
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, msg);
    }
    
    /// <summary>
    /// 查看摊位
    /// </summary>
    public void lookStall(string id, string uid)
    {
        var msg = new Proto_CS_Street();
        msg.Id = id;
        msg.Type = "查看摊位";
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, msg);
    }
    
    /// <summary>
    /// 搜索摊位
    /// </summary>
    public void SearchStall(string searchMsg, string uid)
    {
        // The search text is kept before sending so that it is available alongside
        // m_SearchStallResult when the reply arrives.
        m_SearchMsg = searchMsg;
        var msg = new Proto_CS_Street();
        msg.Id = searchMsg;
        msg.Type = "搜索摆摊";
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, msg);
    }

    /// <summary>
    /// 购买摊位物品
    /// </summary>
    public void BuyItem(string uid, string playerId, string buyId, int num, int type)
    {
        // playerId goes into Buylist.Id and buyId into Buylist.Buyid; num and type are sent as
        // given.
        var msg = new Proto_CS_Street();
        msg.Buylist = new Proto_BuyList();
        msg.Buylist.Id = playerId;
        msg.Buylist.Buyid = buyId;
        msg.Buylist.Num = num;
        msg.Buylist.Type = type;
        msg.Type = "购买商品";
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, msg);
    }
   #endregion
    
    #region 摊位拍卖
    /// <summary>
    /// 打开摊位拍卖
    /// </summary>
    public void OpenStallMarket()
    {
        // Requests page 1 of main type 1 and sub type 1, with an empty keyword.
        SendStallMarketMessage("获取数据", 1, 1, 1);
    }

    private void StallMarketCallback(byte[] data)
    {
    }

    /// <summary>
    /// Auction requests use their own protocol, so their replies reach StallMarketCallback, not
    /// OnStreetCallback.
    /// </summary>
    public void SendStallMarketMessage(string type, int mainType, int subType, int page, string keyWord = "")
    {
        var msg = new Proto_CS_Auction();
        msg.Type = type;
        msg.MainType = mainType;
        msg.SubType = subType;
        msg.PageIndex = page;
        msg.KeyWord = keyWord;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_AUCTIONHOUSE_FUNC, msg);
    }
    
    /// <summary>
    /// 购买摊位市场物品
    /// </summary>
    public void SendStallMarketBuy(string owner, string itemUid, int num)
    {
        var msg = new Proto_CS_Auction();
        msg.Type = "购买商品";
        msg.OwnerCdKey = owner;
        msg.Num = num;
        msg.ItemUid = itemUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_AUCTIONHOUSE_FUNC, msg);
    }
   #endregion

    #region 摊位日志


    /// <summary>
    /// 获取当前操作摊位的日志信息
    /// </summary>
    /// <param name="type">日志类型：个人、全量</param>
    public void GetStallLogCurr(string type, int id, string uid, int page)
    {
        // id is sent as its decimal string in the Id field. The reply is cached only if its Type
        // is 摊位日志 or 全量日志, which fill the personal or the full cache.
        var msg = new Proto_CS_Street();
        msg.Type = type;
        msg.Id = id.ToString();
        msg.KUid = uid;
        msg.Page = page;

        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, msg);
    }
    
    /// <summary>
    /// 一键领取
    /// </summary>
    /// <param name="uid">摊位uid</param>
    public void GetAllStallLog(string uid)
    {
        var msg = new Proto_CS_Street();
        msg.Type = "一键领取";
        msg.KUid = uid;

        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, msg);
    }

    /// <summary>
    /// 获取摊位日志
    /// </summary>
    /// <param name="page">页数</param>
    /// <param name="all">是否查看全量日志</param>
    public List<Proto_LogInfo> GetLog(int page, bool all)
    {
        // Returns the cached list object itself, not a copy, or null if that page has not been
        // received. For example, GetLog(2, true) returns null until a 全量日志 reply for page 2 has
        // been handled.
        if (!all)
        {
            if (!stallLogData.ContainsKey(page)) return null;
            else return stallLogData[page];
        }
        else
        {
            if (!stallLogAllData.ContainsKey(page)) return null;
            else return stallLogAllData[page];
        }
    }

    /// <summary>
    /// 获取摊位日志总页数
    /// </summary>
    /// <param name="uid">摊位uid</param>
    /// <param name="all">是否查看全量日志</param>
    public int GetLogPageByUid(string uid, bool all)
    {
        if (string.IsNullOrEmpty(uid)) return 0;

        // A uid for which no log response has yet stored a page count returns 0, as does a null
        // or empty uid.
        int pages;
        if (!all) return stallLogPageData.TryGetValue(uid, out pages) ? pages : 0;
        else return stallLogAllPageData.TryGetValue(uid, out pages) ? pages : 0;
    }

    /// <summary>
    /// 清除摊位日志数据
    /// </summary>
    public void CleanStallLogData()
    {
        // Each list is emptied in place first, so any list a caller got from GetLog also becomes
        // empty. All four fields are then left null, and only OnInit assigns them new
        // dictionaries.
        foreach (var data in stallLogData.Values)
        {
            data.Clear();
        }
        stallLogData.Clear();
        stallLogData = null;

        foreach (var data in stallLogAllData.Values)
        {
            data.Clear();
        }
        stallLogAllData.Clear();
        stallLogAllData = null;

        stallLogPageData.Clear();
        stallLogPageData = null;

        stallLogAllPageData.Clear();
        stallLogAllPageData = null;
    }

    /// <summary>
    /// 清除摊位日志数据
    /// </summary>
    public void CleanStallLogData(bool all)
    {
        // Clears only one kind of log, either full or personal, together with its page counts. The
        // dictionaries are kept, so later replies can fill them again. Lists are emptied in place
        // here as well.
        if (all)
        {
            foreach (var data in stallLogAllData.Values)
            {
                data.Clear();
            }
            stallLogAllData.Clear();
            stallLogAllPageData.Clear();
        }
        else
        {
            foreach (var data in stallLogData.Values)
            {
                data.Clear();
            }
            stallLogData.Clear();
            stallLogPageData.Clear();
        }
    }
   #endregion
}
