/*
 * Routes three trade protocols between client and server: direct player trades, the trade bank and
 * offline trade. Each send method builds one request holding only the fields that request uses.
 * Each handler decodes a reply, then either opens the matching panel if it is closed or dispatches
 * the reply on OnEvent under the matching TradeEvent if it is open. Trade type configs are grouped
 * by main type on first access, and offline list replies accumulate in m_OfflineTradeInfo across
 * messages.
 */
using cfg.Trade;
using Hotfix.Core;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 交易事件
/// </summary>
public enum TradeEvent
{
    Player_Trade,//玩家交易
    Trade_Store,//商行
    Offline_Trade,//离线交易
}

public class TradeManager : Manager<TradeManager>
{

    /// <summary>
    /// Panels that are already open receive replies through this event; it is created in OnInit.
    /// </summary>
    public MEvent<TradeEvent, object> OnEvent;

    /// <summary>
    /// 商行类型数据
    /// </summary>
    private Dictionary<int, List<TradeSubTypeConfig>> tradeTypeData;

    /// <summary>
    /// 玩家交易分类数据
    /// </summary>
    public Dictionary<int, List<TradeSubTypeConfig>> m_TradeTypeData
    {
        // Built on first read and reused after that. OnDestroy nulls the backing field, so the
        // next read rebuilds it.
        get
        {
            if (tradeTypeData == null)
            {
                InitTradeTypeData();
            }
            return tradeTypeData;
        }
    }

    /// <summary>
    /// Nothing in this class sets it, apart from the reset to empty in OnDestroy.
    /// </summary>
    public string OfflineTradeErrorMsg;//离线交易的错误信息

    /// <summary>
    /// Accumulated offline order list: a list reply with OrderId 1 replaces it, and later list
    /// replies append to it.
    /// </summary>
    private Proto_SC_OfflineTrade m_OfflineTradeInfo;//离线交易信息，记录

    protected override void OnInit()
    {
        base.OnInit();

        OnEvent = MEvent<TradeEvent, object>.Create();

        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TRADE_FUNC, OnTradeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TRADE_BANK, OnExchangeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_OFFLINE_TRADE, OnOfflineTradeCallback);
    }

    protected override void OnDisConnect()
    {

    }

    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TRADE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TRADE_BANK);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_OFFLINE_TRADE);
        tradeTypeData = null;
        OfflineTradeErrorMsg = "";
        m_OfflineTradeInfo = null;
    }

    /// <summary>
    /// A trade request aimed at another role is dropped. For the main player it becomes a TRADE
    /// apply whose accept action sends the start message with the requester's Cdkey.
    /// </summary>
    private void OnTradeCallback(byte[] data)
    {
        Proto_SC_Trade msg = NetManager.ReadMsg<Proto_SC_Trade>(data);
        if (msg.Type == "请求交易")
        {
            if (msg.KUid != PlayerDataHolder.MainPlayerUid)
                return;
            ApplyInfo apply = new ApplyInfo(msg.Role,
            APPLY_TYPE.TRADE,
            () =>
            {
                SendTradeMessage("开始交易", msg.Cdkey);
            },
            null);
            Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.APPLY_INFO, apply);
        }
        else
        {
            // While the trade panel is closed, only a start message for the main player opens it
            // and other types are dropped. While it is open, every reply is dispatched without a
            // KUid check.
            var panel = UIManager.GetUIPanel<PlayerTradePanel>();
            if (panel.eUIState != EUIState.Open)
            {
                if (msg.Type == "开始交易" && msg.KUid == PlayerDataHolder.MainPlayerUid)
                {
                    panel.Open(msg);
                }
            }
            else
            {
                OnEvent.Dispatch(TradeEvent.Player_Trade, msg);
            }
        }
    }

    public void Open(string id)
    {
        Proto_CS_Trade data = new Proto_CS_Trade();
        data.Type = "请求交易";
        data.Id = id;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_FUNC, data);
    }

    public void SendTradeMessage(string type, string cdKey)
    {
        Proto_CS_Trade data = new Proto_CS_Trade();
        data.Type = type;
        data.Id = cdKey;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_FUNC, data);
    }

    /// <summary>
    /// Creates one empty list per main type Id, then files each sub type under its MainType. A
    /// duplicate main type Id makes Add throw, and a sub type whose MainType has no entry throws
    /// KeyNotFoundException. Example: main types 1 and 2 with sub types a(1), b(1) and c(2) give
    /// {1:[a,b], 2:[c]}.
    /// </summary>
    private void InitTradeTypeData()
    {
        if (tradeTypeData == null)
        {
            tradeTypeData = new Dictionary<int, List<TradeSubTypeConfig>>();

            List<TradeTypeConfig> tradeTypeCfgs = Manager<cfg.ConfigManager>.Instance.GetTbTradeTypeConfig().DataList;
            for (int i = 0; i < tradeTypeCfgs.Count; i++)
            {
                List<TradeSubTypeConfig> typeData = new List<TradeSubTypeConfig>();
                tradeTypeData.Add(tradeTypeCfgs[i].Id, typeData);
            }

            //将数据进行分类
            foreach (TradeSubTypeConfig data in Manager<cfg.ConfigManager>.Instance.GetTbTradeSubTypeConfig().DataMap.Values)
            {
                tradeTypeData[data.MainType].Add(data);
            }
        }
    }

    public void SendExchangeItemMsg(string type, int mainType, int subType, string kuid, int page, int sort)
    {
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.ItemMainType = mainType;
        msg.ItemSubType = subType;
        msg.Page = page;
        msg.SortPrice = sort;
        msg.KUid = kuid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }

    public void SendExchangePetMsg(string type, int petMainType, int petSubType, string uid, int page, int sort)
    {
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.PetMainType = petMainType;
        msg.PetSubType = petSubType;
        msg.Page = page;
        msg.SortPrice = sort;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }

    public void SendExchangeSearch(string type, string uid, int page, int itemId, int petId, int sort)
    {
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.ItemId = itemId;
        msg.PetId = petId;
        msg.SortPrice = sort;
        msg.Page = page;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }

    public void SendExchangeBuyMsg(string type, string uid, long id, int num, int price)
    {
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.Orderid = id;
        msg.BuyNum = num;
        msg.KUid = uid;
        msg.Price = price;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }

    /// <summary>
    /// The caller passes the item grid or the pet grid; the one left out is sent as -1.
    /// </summary>
    public void SendExchangeSellMsg(string type, string uid, int num, int price, int curr, int itemIndex = -1, int petIndex = -1)
    {
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.Count = num;
        msg.Price = price;
        msg.ItemGrid = itemIndex;
        msg.PetGrid = petIndex;
        msg.Tcost = curr;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }


    public void SendExchangeReSell(string type, string uid, long orderId, int price, int curr)
    {
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.Price = price;
        msg.Orderid = orderId;
        msg.Tcost = curr;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }

    public void SendExchangeNormalMsg(string type, string uid)
    {
        Proto_CS_TradeBank msg = new Proto_CS_TradeBank();
        msg.Type = type;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_BANK, msg);
    }


    private void OnExchangeCallback(byte[] data)
    {
        Proto_SC_TradeBank msg = NetManager.ReadMsg<Proto_SC_TradeBank>(data);
        // Record replies go to the record panel, which is opened or refreshed. All other types
        // open the exchange panel, or go to Trade_Store listeners if it is already open.
        if (msg.Type == "交易记录")
        {
            var panel = UIManager.GetUIPanel<ExchangeRecordPanel>();
            if (panel.eUIState != EUIState.Open)
            {
                panel.Open(msg);
            }
            else
            {
                panel.Refresh(msg);
            }
        }
        else
        {
            var panel = UIManager.GetUIPanel<ExchangePanel>();
            if (panel.eUIState != EUIState.Open)
            {
                panel.Open(msg);
            }
            else
            {
                OnEvent.Dispatch(TradeEvent.Trade_Store, msg);
            }
        }
    }

    public void OpenExchange()
    {
        // Asks for the item listing with main type 1, sub type 0, page 1 and sort 0 for the
        // selected player; the panel opens when the reply reaches OnExchangeCallback.
        SendExchangeItemMsg("道具统计", 1, 0, PlayerDataHolder.SelectPlayerUid, 1, 0);
    }

    public void SendOfflineTradeMsg(Proto_CS_OfflineTrade info)
    {
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_OFFLINE_TRADE, info);
    }

    public void SendOfflineTradeMsg(string type, string uid, string token = "", long orderid = 0)
    {
        Proto_CS_OfflineTrade info = new Proto_CS_OfflineTrade();
        info.Type = type;
        info.Token = token;
        info.OrderId = orderid;
        info.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_OFFLINE_TRADE, info);
    }


    private void OnOfflineTradeCallback(byte[] data)
    {
        Proto_SC_OfflineTrade msg = NetManager.ReadMsg<Proto_SC_OfflineTrade>(data);
        // Only the first entry of Orders is used, so an update reply must carry at least one
        // order.
        if (msg.Type == "更新订单")
        {
            OfflineTradeBuyPanel panel = UIManager.GetUIPanel<OfflineTradeBuyPanel>();
            if (panel.eUIState != EUIState.Open)
            {
                panel.Open(msg.Orders[0], msg.KUid);
            }
            else
            {
                OnEvent.Dispatch(TradeEvent.Offline_Trade, msg.Orders[0]);
            }
        }
        else if (msg.Type == "出售列表" || msg.Type == "购买列表")
        {
            // OrderId 1 starts a new list and any other value appends to the stored one, so a
            // first message must arrive before the ones that follow. Example: 10 orders with
            // OrderId 1, then 10 more, leave 20 stored. Replies of other types are ignored.
            if (msg.OrderId == 1)
            {
                m_OfflineTradeInfo = msg;
            }
            else
            {
                m_OfflineTradeInfo.Orders.AddRange(msg.Orders);
            }
            OfflineTradeRecordPanel panel = UIManager.GetUIPanel<OfflineTradeRecordPanel>();

            if (panel.eUIState != EUIState.Open)
            {
                // The panel receives the accumulated list, not just the latest message.
                panel.Open(m_OfflineTradeInfo);
            }
            else
            {
                OnEvent.Dispatch(TradeEvent.Offline_Trade, m_OfflineTradeInfo);
            }
        }
    }
}
