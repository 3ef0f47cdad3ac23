// Stand-in for the game server (not the game server): its stores. It keeps the goods that the host
// or a test puts in and answers the store requests from them: the store's tabs and goods, buying
// (the goods' bought count grows, up to their limit), the score store, an NPC's store window (its goods carry their
// equip data) or, from a teacher, the skills for sale, the stalls (goods put up on one's own, and taken off), and the trade bank (its pages of goods, buying and each role's record).
// Each buy takes the price from the buyer's money (Players) and puts the goods in its bag; a stall's or trade's seller is paid.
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
    /// <summary>The role selling each of the trade bank's orders (by its id), which a buy pays.</summary>
    public readonly Dictionary<string, string> TradeSellers = new Dictionary<string, string>();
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
        AnswerBuy(LSSPROTO.LSSPROTO_SHOP_FUNC, body => StoreBuy(Proto_CS_Shop.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_SHOP_FUNC, body => ShopReply(Proto_CS_Shop.Parser.ParseFrom(body)));
        AnswerBuy(LSSPROTO.LSSPROTO_SCORE_SHOP_FUNC, body => ScoreBuy(Proto_CS_ScoreShop.Parser.ParseFrom(body)));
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
        // A buy in an NPC's store window ("index|count" of its goods), paid in the currency the buyer chose.
        AnswerBuy(LSSPROTO.LSSPROTO_WINDOWS_FUNC, body =>
        {
            var ask = Proto_CS_Windows.Parser.ParseFrom(body);
            var part = ask.Data.Split('|');
            Proto_Shop.Types.Buys goods;
            lock (NpcStores)
            {
                if (ask.WindowType != 1 || !NpcStores.TryGetValue(ask.Objindex, out var store) || part.Length < 2 || !int.TryParse(part[0], out var i)
                    || i < 0 || i >= store.Buys.Count) return null;
                goods = store.Buys[i];
            }
            if (!int.TryParse(part[1], out var num) || num < 1) return null;
            return Sell(ask.KUid, ask.Curr, (long)goods.Price * num, new[] { new Proto_ItemData { Id = goods.Itemid, Name = goods.Name, Pile = num, Equip = EquipOf(goods.Itemid) } });
        });
        Answer(LSSPROTO.LSSPROTO_STREET_FUNC, body => PutUp(Proto_CS_Street.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_ITEM_FUNC);
        Answer(LSSPROTO.LSSPROTO_STREET_FUNC, body => TakeOff(Proto_CS_Street.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_ITEM_FUNC);
        AnswerBuy(LSSPROTO.LSSPROTO_STREET_FUNC, body => StallBuy(Proto_CS_Street.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_STREET_FUNC, body => StreetReply(Proto_CS_Street.Parser.ParseFrom(body)));
        AnswerBuy(LSSPROTO.LSSPROTO_TRADE_BANK, body => TradeBuy(Proto_CS_TradeBank.Parser.ParseFrom(body)));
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
                    // A buy that went through (the buyer's money update before) comes back as the goods' new count.
                    if (s_Before != null) reply.Items.Add(goods.First(g => g.Index == ask.Infos.Index));
                    break;
            }
        }
        return reply;
    }

    // A store buy: num of the tab's goods, paid in the tab's currency; limited goods (LimitMax above 0) are not sold
    // past their limit.
    Proto_SC_Item StoreBuy(Proto_CS_Shop ask)
    {
        if (ask.Type != "购买商品" || ask.Infos == null || ask.Infos.Num < 1) return null;
        lock (ShopGoods)
        {
            var bought = ShopGoods.GetValueOrDefault(ask.TabIndex)?.FirstOrDefault(g => g.Index == ask.Infos.Index);
            var tab = ShopTabs.Find(t => t.Index == ask.TabIndex);
            if (bought == null || tab == null || bought.LimitMax > 0 && bought.LimitNum + ask.Infos.Num > bought.LimitMax) return null;
            var given = Sell(ask.KUid, tab.Curr, (long)bought.Price * ask.Infos.Num, bought.Item.Where(a => a.Tp == 1).Select(a => Goods(a, ask.Infos.Num)));
            if (given != null) bought.LimitNum += ask.Infos.Num;
            return given;
        }
    }

    // A score store buy: num of the tab's goods, paid in the tab's currency (Tcost).
    Proto_SC_Item ScoreBuy(Proto_CS_ScoreShop ask)
    {
        if (ask.Type != "购买商品" || ask.Num < 1) return null;
        Proto_ShopTabScore tab;
        Proto_ShopCfgScore goods;
        lock (ScoreGoods)
        {
            tab = ScoreTabs.Find(t => t.Id == ask.TabId);
            goods = ScoreGoods.GetValueOrDefault(ask.TabId)?.Find(g => g.Id == ask.Id);
        }
        if (tab == null || goods == null) return null;
        return Sell(ask.KUid, (PROTO_CURRENCY)tab.Tcost, (long)goods.Price * ask.Num, goods.Shop.Where(a => a.Tp == 1).Select(a => Goods(a, ask.Num)));
    }

    // The items an item award gives, num times over: its item data, else its item id and count as a table's award's item.
    static Proto_ItemData Goods(Proto_AwardData award, int num)
    {
        var item = award.Item?.Clone() ?? AwardItem(award.Id, award.Count);
        item.Pile = System.Math.Max(item.Pile, 1) * num;
        return item;
    }

    // The player field that keeps each currency, as the client reads the role's money.
    static readonly Dictionary<PROTO_CURRENCY, string> s_Purses = new Dictionary<PROTO_CURRENCY, string>
    {
        [PROTO_CURRENCY.PROTO_CURRENCY_GOLD] = "gold", [PROTO_CURRENCY.PROTO_CURRENCY_COINS] = "unbindMagicCoin", [PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL] = "crystal",
        [PROTO_CURRENCY.PROTO_CURRENCY_BIND_CRYSTAL] = "lockCrystal", [PROTO_CURRENCY.PROTO_CURRENCY_CARD] = "vigor", [PROTO_CURRENCY.PROTO_CURRENCY_FAME] = "fame",
        [PROTO_CURRENCY.PROTO_CURRENCY_SHARE_POINT] = "sharePoint",
    };

    // The buyer's money after the buy of the request being answered (AnswerBuy sends it after the goods).
    [System.ThreadStatic] static Proto_SC_UpdatePlayer s_Paid;

    /// <summary>Answers a buy: buy gives the goods' bag slots (null: refused), and the buyer's money update follows.</summary>
    void AnswerBuy(LSSPROTO id, System.Func<byte[], Proto_SC_Item> buy)
    {
        Answer(id, buy, LSSPROTO.LSSPROTO_ITEM_FUNC);
        Answer(id, _ => s_Before is Proto_SC_Item ? s_Paid : null, LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
    }

    /// <summary>
    /// Takes price from a role's money in the currency (a negative price gives it) and gives the money's player update;
    /// null, taking nothing, when the role has too little, or is not kept, or the currency is none of s_Purses.
    /// </summary>
    internal Proto_SC_UpdatePlayer Pay(string uid, PROTO_CURRENCY curr, long price)
    {
        if (!s_Purses.TryGetValue(curr, out var name)) return null;
        var field = Proto_PlayerInfo.Descriptor.FindFieldByName(name);
        var money = new Proto_PlayerInfo { Type = s_PlayerTypes[name.ToUpperInvariant()] };
        lock (Players)
        {
            if (!Players.TryGetValue(uid, out var player) || (int)field.Accessor.GetValue(player) < price) return null;
            field.Accessor.SetValue(player, (int)((int)field.Accessor.GetValue(player) - price));
            field.Accessor.SetValue(money, field.Accessor.GetValue(player));
        }
        return new Proto_SC_UpdatePlayer { KUid = uid, Players = { money } };
    }

    /// <summary>
    /// Sells goods to a role (the shared "take money / give items"): takes the price (Pay; refused: null) and puts each
    /// in the bag's first free slot; gives those slots as the item update.
    /// </summary>
    internal Proto_SC_Item Sell(string uid, PROTO_CURRENCY curr, long price, IEnumerable<Proto_ItemData> goods)
    {
        if ((s_Paid = Pay(uid, curr, price)) == null) return null;
        lock (Bags)
        {
            var bag = Bag(uid);
            var given = new Proto_SC_Item { KUid = uid };
            foreach (var item in goods)
            {
                var slot = new Proto_ItemData(item) { Index = FreeSlot(bag), UseFlag = true };
                bag.Add(slot);
                given.Items.Add(slot);
            }
            return given;
        }
    }

    // The currency of a stall's or the trade bank's price type, as they show it: 0 coins, else crystal.
    static PROTO_CURRENCY PriceCurrency(int pricType) => pricType == 0 ? PROTO_CURRENCY.PROTO_CURRENCY_COINS : PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;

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
    /// "上架摊位" (goods put up) with the own stall's goods, "购买商品" with the stall bought at, "下架商品" with the goods' Id.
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
                    return StreetReply(new Proto_CS_Street { Type = "摊位管理", KUid = ask.KUid });
                case "购买商品":
                    return StreetReply(new Proto_CS_Street { Type = "查看摊位", Id = ask.Buylist.Id, KUid = ask.KUid });
                case "下架商品":
                    return new Proto_SC_Street { Type = ask.Type, Id = ask.List?.List.FirstOrDefault()?.Id ?? "", KUid = ask.KUid };
                default:
                    return new Proto_SC_Street { Type = ask.Type, KUid = ask.KUid };
            }
        }
    }

    // Goods put up on the asker's stall under the name given: an item leaves its bag slot for the stall (the emptied
    // slots are the answer), a pet (from its slot + 1) goes up once; goods the role does not hold are not put up.
    Proto_SC_Item PutUp(Proto_CS_Street ask)
    {
        if (ask.Type != "上架摊位") return null;
        lock (Stalls) lock (Bags) lock (Pets.Pets)
        {
            if (!Stalls.TryGetValue(ask.KUid, out var own)) Stalls[ask.KUid] = own = new Proto_SC_Street { Info = new Proto_commodityInfoArr { Id = ask.KUid } };
            own.Name = ask.Id;
            var bag = Bag(ask.KUid);
            var emptied = new Proto_SC_Item { KUid = ask.KUid };
            foreach (var c in ask.List.List)
            {
                var item = c.Type == 1 ? bag.FirstOrDefault(i => i.Index.ToString() == c.Id) : null;
                var pet = c.Type == 2 && !own.Info.List.Any(g => g.Type == 2 && g.Id == c.Id)
                    ? Pets.Pets.GetValueOrDefault(ask.KUid)?.Values.FirstOrDefault(p => (p.Index + 1).ToString() == c.Id)?.Clone() : null;
                if (item == null && pet == null) continue;
                if (bag.Remove(item)) emptied.Items.Add(new Proto_ItemData { Index = item.Index });
                own.Info.List.Add(new Proto_CommodityInfo(c) { Status = 1, Item = item, Pet = pet });
            }
            return emptied.Items.Count > 0 ? emptied : null;
        }
    }

    // Goods taken off the asker's stall: an item goes back to the bag (its own slot, or the first free one if that is
    // taken; the filled slot is the answer), a pet (never out of its slot) only leaves the stall.
    Proto_SC_Item TakeOff(Proto_CS_Street ask)
    {
        if (ask.Type != "下架商品") return null;
        lock (Stalls) lock (Bags)
        {
            var list = Stalls.GetValueOrDefault(ask.KUid)?.Info.List;
            var goods = list?.FirstOrDefault(g => g.Id == ask.List?.List.FirstOrDefault()?.Id);
            if (goods == null || !list.Remove(goods) || goods.Item == null) return null;
            var bag = Bag(ask.KUid);
            var slot = new Proto_ItemData(goods.Item) { Index = bag.Exists(i => i.Index == goods.Item.Index) ? FreeSlot(bag) : goods.Item.Index, UseFlag = true };
            bag.Add(slot);
            return new Proto_SC_Item { Items = { slot }, KUid = ask.KUid };
        }
    }

    // A buy at a stall (an item by the count bought, a pet whole), paid by the piece (PriceCurrency): the goods leave the
    // stall for the buyer's bag (a pet, the owner's pets for the buyer's first free slot), the owner is paid and his log
    // gets the sale.
    Proto_SC_Item StallBuy(Proto_CS_Street ask)
    {
        if (ask.Type != "购买商品") return null;
        lock (Stalls)
        {
            var stall = Stalls.GetValueOrDefault(ask.Buylist.Id);
            var goods = stall?.Info.List.FirstOrDefault(c => c.Id == ask.Buylist.Buyid);
            int num = goods?.Type == 1 ? ask.Buylist.Num : 1, petSlot;
            lock (Pets.Pets) petSlot = Enumerable.Range(0, 5).Where(i => Pets.Pets.GetValueOrDefault(ask.KUid)?.ContainsKey(i) != true).DefaultIfEmpty(-1).First();
            if (goods == null || num < 1 || (goods.Type == 1 ? num > goods.Item.Pile : goods.Pet == null || petSlot < 0)) return null;
            var curr = PriceCurrency(goods.PricType);
            var given = Sell(ask.KUid, curr, (long)goods.Pric * num, goods.Type == 1 ? new[] { new Proto_ItemData(goods.Item) { Pile = num } } : new Proto_ItemData[0]);
            if (given == null) return null;
            Pay(ask.Buylist.Id, curr, -(long)goods.Pric * num);
            if (goods.Type != 1)
            {
                lock (Pets.Pets) Pets.Pets.GetValueOrDefault(ask.Buylist.Id)?.Remove(goods.Pet.Index);
                Pets.SendPet(ask.KUid, new Proto_PetInfo(goods.Pet) { Index = petSlot });
            }
            if (goods.Type == 1 && goods.Item.Pile > num) goods.Item.Pile -= num;
            else stall.Info.List.Remove(goods);
            if (!StallLogs.TryGetValue(ask.Buylist.Id, out var log)) StallLogs[ask.Buylist.Id] = log = new List<Proto_LogInfo>();
            log.Add(new Proto_LogInfo { Id = log.Count + 1, ItemType = goods.Type, Item = goods.Item, Pet = goods.Pet, Pric = goods.Pric * num, PricType = goods.PricType });
            return given;
        }
    }

    // A buy at the trade bank: one of the order's item pile, paid at its price (PriceCurrency) to its seller
    // (TradeSellers), and put in the buyer's record.
    Proto_SC_Item TradeBuy(Proto_CS_TradeBank ask)
    {
        if (ask.Type != "购买商品") return null;
        lock (TradeGoods)
        {
            var bought = TradeGoods.FirstOrDefault(g => g.Id == ask.Orderid.ToString() && g.Type == 1);
            if (bought == null) return null;
            var curr = PriceCurrency(bought.PricType);
            var given = Sell(ask.KUid, curr, bought.Pric, new[] { new Proto_ItemData(bought.Item) { Pile = 1 } });
            if (given == null) return null;
            if (TradeSellers.TryGetValue(bought.Id, out var seller)) Pay(seller, curr, -bought.Pric);
            if (bought.Item.Pile > 1) bought.Item.Pile--;
            else TradeGoods.Remove(bought);
            if (!TradeLogs.TryGetValue(ask.KUid, out var logs)) TradeLogs[ask.KUid] = logs = new List<Proto_LogInfo>();
            logs.Add(new Proto_LogInfo { Id = logs.Count + 1, ItemType = bought.Type, Item = bought.Item, Pet = bought.Pet, Pric = bought.Pric, PricType = bought.PricType,
                Time = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
            return given;
        }
    }

    /// <summary>
    /// "道具统计" answers with a page of the items on sale; "购买商品", when the buy went through (TradeBuy), with the first
    /// page again; "交易记录" answers with the asker's record.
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
                    if (s_Before == null) return null;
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
