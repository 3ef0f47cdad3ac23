// Stand-in for the game server (not the game server): its stores. It keeps the goods that the host
// or a test puts in and answers the store requests from them: the store's tabs and goods, buying
// (the goods' bought count grows, up to their limit), the score store, an NPC's store window (its goods carry their
// equip data; a buy there puts the goods in the bag) or, from a teacher, the skills for sale, the stalls (goods put up on one's own), and the trade bank (its pages of goods, buying and each role's record).
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Proto;

public partial class GameServerStandIn
{
    /// <summary>The store's tabs (one, priced in crystal, to start with), and the goods of each tab by its index.</summary>
    public readonly List<Proto_ShopTabData> ShopTabs = new List<Proto_ShopTabData> { new Proto_ShopTabData { Index = 1, Name = "商城", Curr = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL } };
    public readonly Dictionary<int, List<Proto_ShopItemData>> ShopGoods = new Dictionary<int, List<Proto_ShopItemData>>();

    /// <summary>The score store: its tabs and the goods of each tab by the tab's id.</summary>
    public readonly List<Proto_ShopTabScore> ScoreTabs = new List<Proto_ShopTabScore>();
    public readonly Dictionary<int, List<Proto_ShopCfgScore>> ScoreGoods = new Dictionary<int, List<Proto_ShopCfgScore>>();

    /// <summary>The store window each NPC (by objindex) opens when talked to.</summary>
    public readonly Dictionary<int, Proto_Shop> NpcStores = new Dictionary<int, Proto_Shop>();
    /// <summary>The NPCs (by objindex) that teach: talked to, they offer the skills for sale.</summary>
    public readonly List<int> Teachers = new List<int>();
    /// <summary>Each equipment item's equip data, by item id, which the store goods of that item carry (other goods an empty one).</summary>
    public readonly Dictionary<int, Proto_EquipData> ItemEquips = new Dictionary<int, Proto_EquipData>();

    /// <summary>The trade bank's goods on sale (type 1 an item, else a pet; id the order id), and each role's trade record.</summary>
    public readonly List<Proto_CommodityInfo> TradeGoods = new List<Proto_CommodityInfo>();
    public readonly Dictionary<string, List<Proto_LogInfo>> TradeLogs = new Dictionary<string, List<Proto_LogInfo>>();
    const int TradePage = 10;

    /// <summary>The stalls by their owner's id, and each one's sales log.</summary>
    public readonly Dictionary<string, Proto_SC_Street> Stalls = new Dictionary<string, Proto_SC_Street>();
    public readonly Dictionary<string, List<Proto_LogInfo>> StallLogs = new Dictionary<string, List<Proto_LogInfo>>();

    const int StallLogPage = 6;

    /// <summary>The pay platforms a recharge may use (code, shown name); orders are numbered from 1.</summary>
    public readonly Dictionary<string, string> PayPlats = new Dictionary<string, string> { ["ALI_SCAN_PAY"] = "支付宝", ["WECHAT_SCAN_PAY"] = "微信" };
    int m_LastOrder;

    void AnswerShop()
    {
        Answer(LSSPROTO.LSSPROTO_SHOP_FUNC, body => ShopReply(Proto_CS_Shop.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_SCORE_SHOP_FUNC, body => ScoreShopReply(Proto_CS_ScoreShop.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_LOOK_NPC_FUNC, body =>
        {
            var look = Proto_CS_LookNpc.Parser.ParseFrom(body);
            lock (NpcStores)
            {
                if (Teachers.Contains(look.Objindex)) return null;
                if (!NpcStores.TryGetValue(look.Objindex, out var store))
                    return new Proto_SC_Windows { Objindex = look.Objindex, Close = true };
                store = store.Clone();
                foreach (var goods in store.Buys) goods.Equips ??= EquipOf(goods.Itemid);
                return new Proto_SC_Windows { WindowType = 1 /* NpcManager.WINDOW_SHOP */, Objindex = look.Objindex, Extensions = store.ToByteString() };
            }
        }, LSSPROTO.LSSPROTO_WINDOWS_FUNC);
        Answer(LSSPROTO.LSSPROTO_LOOK_NPC_FUNC, body =>
        {
            lock (NpcStores) if (!Teachers.Contains(Proto_CS_LookNpc.Parser.ParseFrom(body).Objindex)) return null;
            lock (SkillsForSale) return new Proto_SC_Skill { Type = "人物学习技能", Skills = { SkillsForSale } };
        }, LSSPROTO.LSSPROTO_SKILL_FUNC);
        // A buy in an NPC's store window ("index|count" of its goods): the goods go to the buyer's first free bag slot.
        Answer(LSSPROTO.LSSPROTO_WINDOWS_FUNC, body =>
        {
            var ask = Proto_CS_Windows.Parser.ParseFrom(body);
            var part = ask.Data.Split('|');
            lock (NpcStores) lock (Bags)
            {
                if (ask.WindowType != 1 || !NpcStores.TryGetValue(ask.Objindex, out var store) || part.Length < 2 || !int.TryParse(part[0], out var i)
                    || i < 0 || i >= store.Buys.Count || !int.TryParse(part[1], out var num) || num < 1) return null;
                var bag = Bag(ask.KUid);
                var item = new Proto_ItemData { Index = FreeSlot(bag), Id = store.Buys[i].Itemid, Name = store.Buys[i].Name, Pile = num, Equip = EquipOf(store.Buys[i].Itemid), UseFlag = true };
                bag.Add(item);
                return new Proto_SC_Item { Items = { item }, KUid = ask.KUid };
            }
        }, LSSPROTO.LSSPROTO_ITEM_FUNC);
        Answer(LSSPROTO.LSSPROTO_STREET_FUNC, body => StreetReply(Proto_CS_Street.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_TRADE_BANK, body => TradeBankReply(Proto_CS_TradeBank.Parser.ParseFrom(body)));
        // Recharge: the platforms of a recharge, and an order number for the web billing service to
        // take; the payment itself is the billing service's (AccountServiceStandIn.Paid).
        Answer(LSSPROTO.LSSPROTO_PAY_LUA, body =>
        {
            var ask = Proto_CS_PayLua.Parser.ParseFrom(body);
            var reply = new Proto_SC_PayLua { Type = ask.Type, Id = ask.Id, KUid = ask.KUid };
            if (ask.Type == "获取配置" || ask.Type == "自定配置") reply.CanPlats.Add(PayPlats);
            if (ask.Type == "自定配置") reply.Min = 1;
            if (ask.Type == "创建订单" || ask.Type == "自定订单")
            {
                reply.Type = "创建订单";
                reply.Orderid = $"{ask.KUid}-{System.Threading.Interlocked.Increment(ref m_LastOrder)}";
            }
            return reply;
        });
    }

    Proto_SC_Shop ShopReply(Proto_CS_Shop ask)
    {
        var reply = new Proto_SC_Shop { Type = ask.Type, TabIndex = ask.TabIndex, KUid = ask.KUid };
        lock (ShopGoods)
        {
            ShopGoods.TryGetValue(ask.TabIndex, out var goods);
            switch (ask.Type)
            {
                case "商店列表":
                    reply.Tabs.AddRange(ShopTabs);
                    break;
                case "商品列表":
                    if (goods == null) break;
                    foreach (var award in goods.SelectMany(g => g.Item).Where(a => a.Item != null)) award.Item.Equip ??= EquipOf(award.Item.Id);
                    reply.Items.AddRange(goods);
                    break;
                case "购买商品":
                    var bought = goods?.FirstOrDefault(g => g.Index == ask.Infos.Index);
                    // Limited goods (LimitMax above 0) are not sold past their limit.
                    if (bought != null && (bought.LimitMax <= 0 || bought.LimitNum + ask.Infos.Num <= bought.LimitMax))
                    {
                        bought.LimitNum += ask.Infos.Num;
                        reply.Items.Add(bought);
                    }
                    break;
            }
        }
        return reply;
    }

    /// <summary>The equip data that a store's goods of an item carry: the item's own, else an empty one.</summary>
    Proto_EquipData EquipOf(int itemId) { lock (ItemEquips) return ItemEquips.GetValueOrDefault(itemId)?.Clone() ?? new Proto_EquipData(); }

    Proto_SC_ScoreShop ScoreShopReply(Proto_CS_ScoreShop ask)
    {
        var reply = new Proto_SC_ScoreShop { KUid = ask.KUid };
        lock (ScoreGoods)
        {
            reply.Tabs.AddRange(ScoreTabs);
            int tab = ask.TabId != 0 || ScoreTabs.Count == 0 ? ask.TabId : ScoreTabs[0].Id;
            if (ScoreGoods.TryGetValue(tab, out var goods)) reply.Cfgs.AddRange(goods);
        }
        return reply;
    }

    /// <summary>
    /// "摊位状态" and "摊位管理" answer with the asker's own stall, "查看摊位" with the stall of the id
    /// asked for, a search with the stalls selling goods of that name, the logs with a page of six entries;
    /// "上架摊位" puts goods up on the own stall.
    /// </summary>
    Proto_SC_Street StreetReply(Proto_CS_Street ask)
    {
        lock (Stalls)
        {
            switch (ask.Type)
            {
                case "摊位状态":
                case "摊位管理":
                case "查看摊位":
                    var owner = ask.Type == "查看摊位" ? ask.Id : ask.KUid;
                    var stall = Stalls.TryGetValue(owner ?? "", out var s) ? s.Clone() : new Proto_SC_Street { Info = new Proto_commodityInfoArr { Id = owner ?? "" } };
                    stall.Type = ask.Type;
                    stall.KUid = ask.KUid;
                    return stall;
                case "摊位日志":
                case "全量日志":
                    StallLogs.TryGetValue(ask.KUid, out var logs);
                    logs ??= new List<Proto_LogInfo>();
                    var reply = new Proto_SC_Street { Type = ask.Type, Page = ask.Page, Pages = (logs.Count + StallLogPage - 1) / StallLogPage, KUid = ask.KUid };
                    reply.Loginfo.AddRange(logs.Skip((ask.Page - 1) * StallLogPage).Take(StallLogPage));
                    return reply;
                case "搜索摆摊":
                    // Every other stall selling goods whose name holds the text (the stand-in places no
                    // stalls, so none is left out for its distance).
                    var found = new Proto_SC_Street { Type = ask.Type, KUid = ask.KUid };
                    foreach (var pair in Stalls)
                        if (pair.Key != ask.KUid && !string.IsNullOrEmpty(ask.Id) && pair.Value.Info.List.Any(c => (c.Item?.Name ?? c.Pet?.Name ?? "").Contains(ask.Id)))
                            found.SearchList.Add(new Proto_SearchStreetInfo { Name = pair.Value.Name, Cdkey = pair.Key, ObjIndex = pair.Value.Info.ObjIndex });
                    return found;
                case "上架摊位":
                    // The goods go up on the asker's stall under the name given (an item from its bag slot, a pet
                    // from its slot + 1), and its goods are answered again.
                    if (!Stalls.TryGetValue(ask.KUid, out var own)) Stalls[ask.KUid] = own = new Proto_SC_Street { Info = new Proto_commodityInfoArr { Id = ask.KUid } };
                    own.Name = ask.Id;
                    lock (Bags) lock (Pets.Pets)
                        foreach (var c in ask.List.List)
                            own.Info.List.Add(new Proto_CommodityInfo(c) { Status = 1, Item = c.Type == 1 ? Bag(ask.KUid).FirstOrDefault(i => i.Index.ToString() == c.Id)?.Clone() : null,
                                Pet = c.Type == 2 ? Pets.Pets.GetValueOrDefault(ask.KUid)?.Values.FirstOrDefault(p => (p.Index + 1).ToString() == c.Id)?.Clone() : null });
                    return StreetReply(new Proto_CS_Street { Type = "摊位管理", KUid = ask.KUid });
                case "购买商品":
                    // The goods leave the stall (an item by the count bought), the owner's log gets
                    // the sale, and the buyer sees the stall again.
                    if (Stalls.TryGetValue(ask.Buylist.Id, out var sold))
                    {
                        var goods = sold.Info.List.FirstOrDefault(c => c.Id == ask.Buylist.Buyid);
                        if (goods != null)
                        {
                            if (goods.Type == 1 && goods.Item.Pile > ask.Buylist.Num) goods.Item.Pile -= ask.Buylist.Num;
                            else sold.Info.List.Remove(goods);
                            if (!StallLogs.TryGetValue(ask.Buylist.Id, out var log)) StallLogs[ask.Buylist.Id] = log = new List<Proto_LogInfo>();
                            log.Add(new Proto_LogInfo { Id = log.Count + 1, ItemType = goods.Type, Item = goods.Item, Pet = goods.Pet, Pric = goods.Pric * ask.Buylist.Num, PricType = goods.PricType });
                        }
                    }
                    return StreetReply(new Proto_CS_Street { Type = "查看摊位", Id = ask.Buylist.Id, KUid = ask.KUid });
                default:
                    return new Proto_SC_Street { Type = ask.Type, KUid = ask.KUid };
            }
        }
    }

    /// <summary>
    /// "道具统计" answers with a page of the items on sale; "购买商品" sells one of the order (an item by one of its pile),
    /// puts it in the buyer's record and answers with the first page again; "交易记录" answers with the asker's record.
    /// </summary>
    Proto_SC_TradeBank TradeBankReply(Proto_CS_TradeBank ask)
    {
        lock (TradeGoods)
        {
            var reply = new Proto_SC_TradeBank { Type = ask.Type, KUid = ask.KUid, Page = System.Math.Max(ask.Page, 1) };
            if (!TradeLogs.TryGetValue(ask.KUid, out var logs)) TradeLogs[ask.KUid] = logs = new List<Proto_LogInfo>();
            switch (ask.Type)
            {
                case "交易记录":
                    reply.Logs.AddRange(logs);
                    reply.Pages = 1;
                    return reply;
                case "购买商品":
                    var bought = TradeGoods.FirstOrDefault(g => g.Id == ask.Orderid.ToString());
                    if (bought == null) return null;
                    if (bought.Type == 1 && bought.Item.Pile > 1) bought.Item.Pile--;
                    else TradeGoods.Remove(bought);
                    logs.Add(new Proto_LogInfo { Id = logs.Count + 1, ItemType = bought.Type, Item = bought.Item, Pet = bought.Pet, Pric = bought.Pric, PricType = bought.PricType,
                        Time = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
                    reply.Page = 1;
                    break;
                case "道具统计":
                    break;
                default:
                    return null;
            }
            var items = TradeGoods.Where(g => g.Type == 1).ToList();
            reply.Pages = System.Math.Max((items.Count + TradePage - 1) / TradePage, 1);
            reply.List.AddRange(items.Skip((reply.Page - 1) * TradePage).Take(TradePage));
            return reply;
        }
    }
}
