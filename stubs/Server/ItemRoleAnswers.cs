// Stand-in for the game server (not the game server): the items and role side. It keeps, per
// character, the bag, the bank and the titles and cosmetics owned that the host or a test puts in, the skills a
// teacher offers, each character's skills, skins and halos, the recipes, and the repair price (and each account's bank, the
// exchange rate and each character's on-hook rewards), and answers the requests of the backpack, bank, skill learning,
// title/cosmetics, skins, halos, BP, making, repair, exchange and on-hook screens from them (making and the
// bank's money spend or give the character's coins, kept in its Players entry).
using System;
using System.Collections.Generic;
using System.Linq;
using Bian;
using Proto;

public partial class GameServerStandIn
{
    /// <summary>Each character's bag, the items by their slot index.</summary>
    public readonly Dictionary<string, List<Proto_ItemData>> Bags = new Dictionary<string, List<Proto_ItemData>>();
    /// <summary>Each character's bank: its items ("更新道具") and money ("更新魔币").</summary>
    public readonly Dictionary<string, List<Proto_ItemData>> BankItems = new Dictionary<string, List<Proto_ItemData>>();
    public readonly Dictionary<string, long> BankGold = new Dictionary<string, long>();
    /// <summary>Each account's bank (by the account's name, its role being role_&lt;name&gt;), kept as a role's own.</summary>
    public readonly Dictionary<string, List<Proto_ItemData>> AccountBankItems = new Dictionary<string, List<Proto_ItemData>>();
    public readonly Dictionary<string, long> AccountBankGold = new Dictionary<string, long>();
    /// <summary>The server's currency exchange rate: the gold one crystal is worth (0: no exchange).</summary>
    public int CrystalRate;
    /// <summary>Each role's fight on hook: its rewards and start time ("奖励查看"); stopping it ends it.</summary>
    public readonly Dictionary<string, Proto_SC_AutoBattle> OnHooks = new Dictionary<string, Proto_SC_AutoBattle>();
    /// <summary>The skills a teacher offers; a learnt one leaves the list.</summary>
    public readonly List<Proto_SkillItem> SkillsForSale = new List<Proto_SkillItem>();
    /// <summary>Each character's skills by slot (a learnt skill's id is its offer's Icon).</summary>
    public readonly Dictionary<string, List<Proto_SC_PlayerMagic.Types.Magics>> Magics = new Dictionary<string, List<Proto_SC_PlayerMagic.Types.Magics>>();
    /// <summary>Each character's titles owned (instance id, title id), and the one in use.</summary>
    public readonly Dictionary<string, List<Proto_SC_TitleEx.Types.Data>> Titles = new Dictionary<string, List<Proto_SC_TitleEx.Types.Data>>();
    public readonly Dictionary<string, int> TitleInUse = new Dictionary<string, int>();
    /// <summary>Each character's cosmetics owned by kind (the list reply's type), and the one in use of each kind.</summary>
    public readonly Dictionary<string, Dictionary<string, List<int>>> Cosmetics = new Dictionary<string, Dictionary<string, List<int>>>();
    public readonly Dictionary<string, Dictionary<string, int>> CosmeticInUse = new Dictionary<string, Dictionary<string, int>>();
    public int RepairPrice;
    /// <summary>The recipes the making screen asks for, by recipe id (the recipe table's Id): what it makes and needs.</summary>
    public readonly Dictionary<int, Proto_RecipeOne> Recipes = new Dictionary<int, Proto_RecipeOne>();
    /// <summary>What a gem upgrade (keyed by the gem it uses up) or a jewelry merge (by the jewelry it makes) takes from
    /// the bag (Needitem: id and count) and gives (Item).</summary>
    public readonly Dictionary<int, Proto_RecipeOne> Merges = new Dictionary<int, Proto_RecipeOne>();
    /// <summary>Each character's skins ("获取皮肤数据": Flg owned; the one worn is its Players entry's SkinId).</summary>
    public readonly Dictionary<string, List<Proto_SkinData>> Skins = new Dictionary<string, List<Proto_SkinData>>();
    /// <summary>Each character's halos ("发送角色光环列表": level 0 not active yet), and the one shown.</summary>
    public readonly Dictionary<string, List<Proto_RoleHaloData>> Halos = new Dictionary<string, List<Proto_RoleHaloData>>();
    public readonly Dictionary<string, int> HaloInUse = new Dictionary<string, int>();

    // Each cosmetics list request, and each use request, with the type of the list reply.
    static readonly Dictionary<string, string> CosmeticLists = new Dictionary<string, string>
    {
        ["获取头像框数据"] = "发送头像框数据", ["使用头像框"] = "发送头像框数据",
        ["获取聊天框数据"] = "发送聊天框数据", ["使用聊天框"] = "发送聊天框数据",
        ["头饰列表"] = "发送头饰列表", ["使用头饰"] = "发送头饰列表",
        ["获取观战弹幕框"] = "发送观战弹幕列表", ["使用观战弹幕框"] = "发送观战弹幕列表",
    };

    void AnswerItemRole()
    {
        // Entering with a role: its bag and its skills follow the enter reply.
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body =>
        {
            var uid = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey;
            lock (Bags) return Bags.TryGetValue(uid, out var bag) && bag.Count > 0 ? new Proto_SC_Item { Items = { bag }, KUid = uid } : null;
        }, LSSPROTO.LSSPROTO_ITEM_FUNC);
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body =>
        {
            var uid = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey;
            lock (SkillsForSale) return Magics.TryGetValue(uid, out var magics) && magics.Count > 0 ? new Proto_SC_PlayerMagic { Magics = { magics }, KUid = uid } : null;
        }, LSSPROTO.LSSPROTO_PLAYER_MAGIC_FUNC);
        Answer(LSSPROTO.LSSPROTO_MOVE_ITEM_FUNC, body =>
        {
            var ask = Proto_CS_MoveItem.Parser.ParseFrom(body);
            lock (Bags)
            {
                var bag = Bag(ask.KUid);
                var from = bag.FirstOrDefault(i => i.Index == ask.Fromindex);
                if (from == null) return new Proto_SC_ItemMove { Fromindex = -1, Toindex = -1, KUid = ask.KUid };
                var to = bag.FirstOrDefault(i => i.Index == ask.Toindex);
                from.Index = ask.Toindex;
                if (to != null) to.Index = ask.Fromindex;
            }
            return new Proto_SC_ItemMove { Fromindex = ask.Fromindex, Toindex = ask.Toindex, KUid = ask.KUid };
        }, LSSPROTO.LSSPROTO_ITEM_MOVE_FUNC);
        Answer(LSSPROTO.LSSPROTO_BACKPACK_FUNC, body =>
        {
            var ask = Proto_CS_Backpack.Parser.ParseFrom(body);
            lock (Bags)
            {
                var bag = Bag(ask.KUid);
                if (ask.Type == "丢弃道具") return new Proto_SC_Item { Items = { Take(bag, ask.Haveitemindex, ask.Num) }, KUid = ask.KUid };
                // A split moves num of a pile to the first empty bag slot.
                var pile = bag.FirstOrDefault(i => i.Index == ask.Haveitemindex);
                if (ask.Type != "拆分道具" || pile == null || ask.Num < 1 || ask.Num >= pile.Pile) return null;
                var part = pile.Clone();
                part.Index = FreeSlot(bag);
                part.Pile = ask.Num;
                pile.Pile -= ask.Num;
                bag.Add(part);
                return new Proto_SC_Item { Items = { pile, part }, KUid = ask.KUid };
            }
        }, LSSPROTO.LSSPROTO_ITEM_FUNC);
        // Using an item: equipment goes to its worn slot (what was worn there takes its place), anything else is used up
        // by the count asked.
        Answer(LSSPROTO.LSSPROTO_USE_ITEM_FUNC, body =>
        {
            var ask = Proto_CS_UseItem.Parser.ParseFrom(body);
            lock (Bags)
            {
                var bag = Bag(ask.KUid);
                var item = bag.FirstOrDefault(i => i.Index == ask.Haveitemindex);
                if (item == null) return null;
                int worn = WornSlot(item.Type);
                if (worn < 0) return new Proto_SC_Item { Items = { Take(bag, ask.Haveitemindex, Math.Max(1, ask.Usecount)) }, KUid = ask.KUid };
                var old = bag.FirstOrDefault(i => i.Index == worn);
                item.Index = worn;
                if (old != null) old.Index = ask.Haveitemindex;
                return new Proto_SC_Item { Items = { item, old ?? new Proto_ItemData { Index = ask.Haveitemindex } }, KUid = ask.KUid };
            }
        }, LSSPROTO.LSSPROTO_ITEM_FUNC);
        // Identifying an item marks it identified; the answer follows its update.
        Answer(LSSPROTO.LSSPROTO_PRODUCTION_FUNC, body =>
        {
            var ask = Proto_CS_Production.Parser.ParseFrom(body);
            return Mend(ask.KUid, ask.Haveitemindex, ask.Type == "鉴定道具", item => item.Flg |= PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL);
        }, LSSPROTO.LSSPROTO_ITEM_FUNC);
        Answer(LSSPROTO.LSSPROTO_PRODUCTION_FUNC, body => s_Before == null ? null : new Proto_SC_Production());
        // Repairing one item gives it back its full durability.
        Answer(LSSPROTO.LSSPROTO_DUR_REPAIRE_FUNC, body =>
        {
            var ask = Proto_CS_DurRepaire.Parser.ParseFrom(body);
            return Mend(ask.KUid, ask.Gird, ask.Type == "单个修理", item => item.MinDurable = item.MaxDurable);
        }, LSSPROTO.LSSPROTO_ITEM_FUNC);
        // The backpack's warehouse tab opens the role's bank window: its money ("更新魔币"), then its items.
        foreach (var type in new[] { "更新魔币", "仓库信息" })
            Answer(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, body =>
            {
                var ask = Proto_CS_Activity.Parser.ParseFrom(body);
                return ask.Type == "远程个人道具仓库" ? BankReply(new Proto_CS_Bank { Type = type, KUid = ask.KUid }) : null;
            }, LSSPROTO.LSSPROTO_BANK_FUNC);
        // Gathering (CollectionManager): the role's gathering data opens its screen.
        Answer(LSSPROTO.LSSPROTO_AREA_FUNC, body =>
        {
            var ask = Proto_CS_Area.Parser.ParseFrom(body);
            return ask.Type == "获取数据" ? new Proto_SC_AREA { Type = ask.Type, KUid = ask.KUid } : null;
        });
        // An item taken out of the bank goes to the bag's first empty slot, one stored leaves its bag slot for the bank's
        // first free one; the bag slot's update goes first, then the bank's list.
        Answer(LSSPROTO.LSSPROTO_BANK_FUNC, body => BankMove(Proto_CS_Bank.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_ITEM_FUNC);
        // Saving or taking money moves it between the role's coins and the bank (a save past the coins or a take past the
        // bank's money moves nothing): the bank's money goes out, then the role's coins when they moved.
        Answer(LSSPROTO.LSSPROTO_BANK_FUNC, body => BankReply(Proto_CS_Bank.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_BANK_FUNC, body =>
        {
            var ask = Proto_CS_Bank.Parser.ParseFrom(body);
            return ask.Type == "存魔币" || ask.Type == "取魔币" ? s_Paid : null;
        }, LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        // The account's bank is answered as the role's own, from its account's store.
        Answer(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC, body => BankMove(Proto_CS_Bank.Parser.ParseFrom(body), true), LSSPROTO.LSSPROTO_ITEM_FUNC);
        Answer(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC, body => BankReply(Proto_CS_Bank.Parser.ParseFrom(body), true));
        Answer(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC, body => Proto_CS_Bank.Parser.ParseFrom(body).Type is "存魔币" or "取魔币" ? s_Paid : null, LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        // Currency exchange: gold buys whole crystals at CrystalRate a crystal, crystal buys CrystalRate gold a piece;
        // both balances go out as the player update, then the answer. Too little to give or no rate: no answer.
        Answer(LSSPROTO.LSSPROTO_CURRENCY_EXCHANGE_FUNC, body => Exchange(Proto_CS_CurrencyExchange.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        Answer(LSSPROTO.LSSPROTO_CURRENCY_EXCHANGE_FUNC, body => s_Before == null ? null : new Proto_SC_CurrencyExchange { KUid = Proto_CS_CurrencyExchange.Parser.ParseFrom(body).KUid });
        // On hook: "奖励查看" gives the role's rewards and start time, "停止挂机" ends it (the window closes).
        Answer(LSSPROTO.LSSPROTO_AUTOBATTLE_FUNC, body =>
        {
            var ask = Proto_CS_AutoBattle.Parser.ParseFrom(body);
            if (ask.Type != "奖励查看" && ask.Type != "停止挂机") return null;
            lock (OnHooks)
            {
                var kept = OnHooks.GetValueOrDefault(ask.KUid) ?? new Proto_SC_AutoBattle();
                if (ask.Type == "停止挂机") OnHooks.Remove(ask.KUid);
                return new Proto_SC_AutoBattle(kept) { Type = ask.Type, KUid = ask.KUid };
            }
        });
        // The backpack's extra slot (the pet exp potion): the stand-in keeps none, so it is asked for and stays empty.
        Answer(LSSPROTO.LSSPROTO_OTHER_EQUIP_FUNC, body =>
        {
            var ask = Proto_CS_OtherEquip.Parser.ParseFrom(body);
            return ask.Type == "获取数据" ? new Proto_SC_OtherEquip { Type = ask.Type, Gird = ask.Gird, KUid = ask.KUid } : null;
        });
        // Skills: a role learns the offered skill of the row it sends (it leaves the offer and takes the role's first
        // free slot) and forgets the skill of the slot it sends; the role's skill update goes first, then the answer.
        Answer(LSSPROTO.LSSPROTO_SKILL_FUNC, body => LearnOrForget(Proto_CS_Skill.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_PLAYER_MAGIC_FUNC);
        Answer(LSSPROTO.LSSPROTO_SKILL_FUNC, body =>
        {
            var ask = Proto_CS_Skill.Parser.ParseFrom(body);
            var reply = new Proto_SC_Skill { Type = ask.Type, KUid = s_Role ?? "" };
            lock (SkillsForSale) reply.Skills.AddRange(SkillsForSale);
            return reply;
        });
        Answer(LSSPROTO.LSSPROTO_TITLEEX_FUNC, body =>
        {
            var ask = Proto_CS_TitleEx.Parser.ParseFrom(body);
            lock (Titles)
            {
                if (ask.Type == "使用称号") TitleInUse[ask.KUid] = ask.Id;
                var reply = new Proto_SC_TitleEx { Type = ask.Type == "获取称号数据" ? ask.Type : "发送称号数据", KUid = ask.KUid };
                if (Titles.TryGetValue(ask.KUid, out var titles)) reply.Data.AddRange(titles);
                return reply;
            }
        });
        Answer(LSSPROTO.LSSPROTO_FRAME_FUNC, body =>
        {
            var ask = Proto_CS_Frame.Parser.ParseFrom(body);
            if (!CosmeticLists.TryGetValue(ask.Type, out var list)) return null;
            lock (Cosmetics)
            {
                List<int> owned = null;
                Cosmetics.GetValueOrDefault(ask.KUid)?.TryGetValue(list, out owned);
                if (!CosmeticInUse.TryGetValue(ask.KUid, out var inUse)) CosmeticInUse[ask.KUid] = inUse = new Dictionary<string, int>();
                if (ask.Type.StartsWith("使用") && owned != null && owned.Contains(ask.Id)) inUse[list] = ask.Id;
                var reply = new Proto_SC_Frame { Type = list, KUid = ask.KUid, UseId = inUse.TryGetValue(list, out var used) ? used : 0 };
                if (owned != null) reply.Ids.AddRange(owned);
                return reply;
            }
        });
        // Skins: wearing or taking one off changes the character (its update first), then the list comes back; a level
        // up raises an owned skin's level.
        Answer(LSSPROTO.LSSPROTO_FRAME_FUNC, body => WearSkin(Proto_CS_Frame.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        Answer(LSSPROTO.LSSPROTO_FRAME_FUNC, body => SkinOrHaloReply(Proto_CS_Frame.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_SKIN_LEVELUP, body =>
        {
            var ask = Proto_CS_SkinLevelUp.Parser.ParseFrom(body);
            lock (Skins)
            {
                var skin = Skins.GetValueOrDefault(ask.KUid)?.Find(s => s.Id == ask.Index && s.Flg);
                if (skin != null) skin.Level++;
                return SkinList(ask.KUid);
            }
        }, LSSPROTO.LSSPROTO_FRAME_FUNC);
        // Making: a recipe asked for comes back as "发送制造数据"; one made (when it can be and the role's coins pay its Gold
        // for each) puts its item, as many as asked (equipment a piece a slot), in the bag (its update first, then the
        // role's coins), and comes back with them; a gem inlaid in an equipment marks it inlaid with the
        // gem's name and uses the gem up. A gem upgrade and a jewelry merge take their pieces from the bag and give their
        // item (the bag's update first), then come back as done.
        Answer(LSSPROTO.LSSPROTO_RECIPE_FUNC, body => MakeOrInlay(Proto_CS_Recipe.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_ITEM_FUNC);
        Answer(LSSPROTO.LSSPROTO_RECIPE_FUNC, body =>
        {
            var ask = Proto_CS_Recipe.Parser.ParseFrom(body);
            return ask.Type == "制造道具" && s_Before != null ? s_Paid : null;
        }, LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        Answer(LSSPROTO.LSSPROTO_RECIPE_FUNC, body =>
        {
            var ask = Proto_CS_Recipe.Parser.ParseFrom(body);
            lock (Recipes)
            {
                Recipes.TryGetValue(ask.Id, out var recipe);
                switch (ask.Type)
                {
                    case "获取数据": return recipe == null ? null : new Proto_SC_Recipe { Type = "发送制造数据", Data2 = new Proto_RecipeOne(recipe) { Id = ask.Id } };
                    case "制造道具": return s_Before == null ? null : new Proto_SC_Recipe { Type = ask.Type, Item = { Made(recipe, ask.Num) } };
                    case "镶嵌宝石": return s_Before == null ? null : new Proto_SC_Recipe { Type = ask.Type };
                }
                return null;
            }
        });
        Answer(LSSPROTO.LSSPROTO_GEM_FUNCTION, body =>
        {
            var ask = Proto_CS_GemFunction.Parser.ParseFrom(body);
            return ask.Type == "宝石升阶" ? Merge(ask.KUid, ask.Id) : null;
        }, LSSPROTO.LSSPROTO_ITEM_FUNC);
        Answer(LSSPROTO.LSSPROTO_JEWELRY_MERGE_FUNC, body =>
        {
            var ask = Proto_CS_JewelryMerge.Parser.ParseFrom(body);
            return ask.Type == "合并首饰" ? Merge(ask.KUid, ask.Id) : null;
        }, LSSPROTO.LSSPROTO_ITEM_FUNC);
        Answer(LSSPROTO.LSSPROTO_GEM_FUNCTION, body => s_Before == null ? null : new Proto_SC_GemFunction { Type = "宝石更新" });
        Answer(LSSPROTO.LSSPROTO_JEWELRY_MERGE_FUNC, body =>
        {
            var ask = Proto_CS_JewelryMerge.Parser.ParseFrom(body);
            return s_Before == null ? null : new Proto_SC_JewelryMerge { Type = ask.Type, KUid = ask.KUid };
        });
        // The role's BP: "加点" spends its points on its five BP values (100 a point, as the client shows them); the
        // change goes out as the player update, then the answer. Points it does not have change nothing and get no answer.
        Answer(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, body => AddPoints(Proto_CS_PlayerPoint.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        Answer(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, body => s_Before == null ? null : new Proto_SC_PlayerPoint());
        // The role screen's row: the row asked for comes back as the role's.
        Answer(LSSPROTO.LSSPROTO_POS_FUNC, body =>
        {
            var ask = Proto_CS_Pos.Parser.ParseFrom(body);
            return new Proto_SC_Pos { Pos = ask.Pos, KUid = ask.KUid };
        });
        // Month-card healing of a role whose card is on sets its injury to 0; cancelling an item transformation ends it
        // (its expiry 0): each goes out as the role's player update.
        Answer(LSSPROTO.LSSPROTO_SELECTOBJ_FUNC, body =>
        {
            var ask = Proto_CS_SelectObj.Parser.ParseFrom(body);
            return Change(ask.KUid, p => ask.Type == "月卡治疗" && p.PrivilegeTime > DateTimeOffset.UtcNow.ToUnixTimeSeconds(), PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_INJURY, p => p.Injury = 0);
        }, LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        Answer(LSSPROTO.LSSPROTO_FRAME_FUNC, body =>
        {
            var ask = Proto_CS_Frame.Parser.ParseFrom(body);
            return Change(ask.KUid, _ => ask.Type == "取消道具变身", PROTO_PLAYER_TYPE.PROTO_PLAYER_ITEM_CHANGE_IMAGE_EXPIRE_TIME, p => p.ItemChangeImageExpireTime = 0);
        }, LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        Answer(LSSPROTO.LSSPROTO_DUR_REPAIRE_FUNC, body =>
        {
            var ask = Proto_CS_DurRepaire.Parser.ParseFrom(body);
            return ask.Type.EndsWith("价格") ? new Proto_SC_DurRepaire { Type = ask.Type, Gird = ask.Gird, Price = RepairPrice, KUid = ask.KUid } : null;
        });
    }

    // What making num of a recipe gives: equipment (a type with a worn slot) a piece each, with its equip data (the row's,
    // else the item's in ItemEquips, else an empty one), anything else one pile.
    IEnumerable<Proto_ItemData> Made(Proto_RecipeOne recipe, int num) => WornSlot(recipe.Item.Type) < 0
        ? new[] { new Proto_ItemData(recipe.Item) { Pile = Math.Max(1, num), UseFlag = true } }
        : Enumerable.Range(0, Math.Max(1, num)).Select(_ => new Proto_ItemData(recipe.Item) { Pile = 1, UseFlag = true, Equip = recipe.Item.Equip?.Clone() ?? EquipOf(recipe.Item.Id) }).ToArray();

    // The bag slots that making or inlaying changed; null when nothing changed.
    Proto_SC_Item MakeOrInlay(Proto_CS_Recipe ask)
    {
        lock (Bags)
        {
            var bag = Bag(ask.KUid);
            if (ask.Type == "制造道具")
            {
                Proto_RecipeOne recipe;
                lock (Recipes) if (!Recipes.TryGetValue(ask.Id, out recipe) || !recipe.Canmake) return null;
                return Sell(ask.KUid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, (long)recipe.Gold * Math.Max(1, ask.Num), Made(recipe, ask.Num));
            }
            var equip = bag.FirstOrDefault(i => i.Index == ask.Id);
            var gem = bag.FirstOrDefault(i => i.Index == ask.Haveitemindex);
            if (ask.Type != "镶嵌宝石" || equip == null || gem == null) return null;
            equip.Flg |= PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_IS_INLAY;
            equip.Jewelry = "【宝石】" + gem.Name;
            return new Proto_SC_Item { Items = { equip, Take(bag, gem.Index, 1) }, KUid = ask.KUid };
        }
    }

    // The bag slots a gem upgrade or a jewelry merge changed: the piles it took from and the item it gave; null when the
    // bag holds too few pieces.
    Proto_SC_Item Merge(string uid, int id)
    {
        Proto_RecipeOne merge;
        lock (Merges) if (!Merges.TryGetValue(id, out merge)) return null;
        lock (Bags)
        {
            var bag = Bag(uid);
            if (merge.Needitem.Any(n => bag.Where(i => i.Id == n.Data.Id && i.UseFlag).Sum(i => i.Pile) < n.Num)) return null;
            var reply = new Proto_SC_Item { KUid = uid };
            foreach (var need in merge.Needitem)
                TakePieces(bag, i => i.Id == need.Data.Id && i.UseFlag, need.Num, reply.Items);
            var made = Made(merge, 1).First();
            made.Index = FreeSlot(bag);
            bag.Add(made);
            reply.Items.Add(made);
            return reply;
        }
    }

    // The role's skill slot the request changed, as the skill update sends it; null when nothing changed.
    Proto_SC_PlayerMagic LearnOrForget(Proto_CS_Skill ask)
    {
        var uid = s_Role ?? "";
        lock (SkillsForSale)
        {
            if (!Magics.TryGetValue(uid, out var magics)) Magics[uid] = magics = new List<Proto_SC_PlayerMagic.Types.Magics>();
            Proto_SC_PlayerMagic.Types.Magics slot;
            if (ask.Type == "人物学习技能")
            {
                int index = 0;
                while (magics.Exists(m => m.Index == index)) index++;
                if (ask.Skillindex < 0 || ask.Skillindex >= SkillsForSale.Count || index >= 15) return null;
                var offer = SkillsForSale[ask.Skillindex];
                SkillsForSale.RemoveAt(ask.Skillindex);
                slot = new Proto_SC_PlayerMagic.Types.Magics { Index = index, Id = offer.Icon, Use = true, Name = offer.Name, Level = offer.Level, Maxlevel = 10, Fp = offer.Mp, Memo = offer.Info };
                magics.Add(slot);
            }
            else if (ask.Type == "人物技能遗忘")
            {
                var forgotten = magics.Find(m => m.Index == ask.Skillindex);
                if (forgotten == null) return null;
                magics.Remove(forgotten);
                slot = new Proto_SC_PlayerMagic.Types.Magics { Index = forgotten.Index };
            }
            else return null;
            return new Proto_SC_PlayerMagic { KUid = uid, Magics = { slot } };
        }
    }

    Proto_SC_UpdatePlayer WearSkin(Proto_CS_Frame ask)
    {
        if (ask.Type != "装备皮肤" && ask.Type != "卸下皮肤") return null;
        int id = ask.Type == "卸下皮肤" ? 0 : ask.Id;
        lock (Skins)
            if (id != 0 && Skins.GetValueOrDefault(ask.KUid)?.Find(s => s.Id == id && s.Flg) == null) return null;
        lock (Players)
        {
            if (!Players.TryGetValue(ask.KUid, out var player)) return null;
            player.SkinId = id;
        }
        return new Proto_SC_UpdatePlayer { KUid = ask.KUid, Players = { new Proto_PlayerInfo { Type = PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_SKINID, SkinId = id } } };
    }

    // The role's player update of one field after a change to its kept info, when the request asks for it; null otherwise.
    Proto_SC_UpdatePlayer Change(string uid, Func<Proto_PlayerInfo, bool> asked, PROTO_PLAYER_TYPE type, Action<Proto_PlayerInfo> change)
    {
        var entry = new Proto_PlayerInfo { Type = type };
        lock (Players)
        {
            if (!Players.TryGetValue(uid, out var p) || !asked(p)) return null;
            change(p);
        }
        change(entry);
        return new Proto_SC_UpdatePlayer { KUid = uid, Players = { entry } };
    }

    Proto_SC_Frame SkinOrHaloReply(Proto_CS_Frame ask)
    {
        switch (ask.Type)
        {
            case "获取皮肤数据":
            case "装备皮肤":
            case "卸下皮肤":
                lock (Skins) return SkinList(ask.KUid);
            case "角色光环列表":
            case "激活角色光环":
            case "升级角色光环":
            case "装备角色光环":
            case "卸下角色光环":
                lock (Halos)
                {
                    if (!Halos.TryGetValue(ask.KUid, out var halos)) Halos[ask.KUid] = halos = new List<Proto_RoleHaloData>();
                    var halo = halos.Find(h => h.Id == ask.Id);
                    if (halo != null && (ask.Type == "激活角色光环" ? halo.Level == 0 : ask.Type == "升级角色光环" && halo.Level > 0)) halo.Level++;
                    if (ask.Type == "装备角色光环" && halo != null && halo.Level > 0) HaloInUse[ask.KUid] = halo.Id;
                    if (ask.Type == "卸下角色光环") HaloInUse[ask.KUid] = 0;
                    return new Proto_SC_Frame { Type = "发送角色光环列表", KUid = ask.KUid, HaloUseIndex = HaloInUse.GetValueOrDefault(ask.KUid), RoleHalo = { halos } };
                }
        }
        return null;
    }

    Proto_SC_Frame SkinList(string uid) => new Proto_SC_Frame { Type = "获取皮肤数据", KUid = uid, Skin = { Skins.GetValueOrDefault(uid) ?? new List<Proto_SkinData>() } };

    Proto_SC_UpdatePlayer AddPoints(Proto_CS_PlayerPoint ask)
    {
        int sum = ask.Vital + ask.Str + ask.Tgh + ask.Quick + ask.Magic;
        lock (Players)
        {
            if (ask.Type != "加点" || !Players.TryGetValue(ask.KUid, out var p) || ask.Vital < 0 || ask.Str < 0 || ask.Tgh < 0 || ask.Quick < 0
                || ask.Magic < 0 || sum == 0 || sum > p.Pointvalue) return null;
            p.Vital += ask.Vital * 100;
            p.Str += ask.Str * 100;
            p.Tgh += ask.Tgh * 100;
            p.Dex += ask.Quick * 100;
            p.Magic += ask.Magic * 100;
            p.Pointvalue -= sum;
            return new Proto_SC_UpdatePlayer
            {
                KUid = ask.KUid,
                Players =
                {
                    new Proto_PlayerInfo { Type = PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_VITAL, Vital = p.Vital },
                    new Proto_PlayerInfo { Type = PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_STR, Str = p.Str },
                    new Proto_PlayerInfo { Type = PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_TGH, Tgh = p.Tgh },
                    new Proto_PlayerInfo { Type = PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DEX, Dex = p.Dex },
                    new Proto_PlayerInfo { Type = PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAGIC, Magic = p.Magic },
                    new Proto_PlayerInfo { Type = PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_POINTVALUE, Pointvalue = p.Pointvalue },
                },
            };
        }
    }

    // The worn slot of an equipment type, as the client's backpack reads it (-1: not equipment).
    static int WornSlot(int type) => type <= 7 ? 2 : type <= 9 ? 0 : type <= 12 ? 1 : type <= 14 ? 4 : type <= 21 ? 5 : -1;

    static int FreeSlot(List<Proto_ItemData> bag)
    {
        int index = 8;
        while (bag.Exists(i => i.Index == index)) index++;
        return index;
    }

    // The update of one bag slot after a change, when the request asks for it; null otherwise.
    Proto_SC_Item Mend(string uid, int index, bool asked, System.Action<Proto_ItemData> change)
    {
        lock (Bags)
        {
            var item = Bag(uid).FirstOrDefault(i => i.Index == index);
            if (!asked || item == null) return null;
            change(item);
            return new Proto_SC_Item { Items = { item }, KUid = uid };
        }
    }

    List<Proto_ItemData> Bag(string uid) => Bags.TryGetValue(uid, out var bag) ? bag : Bags[uid] = new List<Proto_ItemData>();

    /// <summary>
    /// Takes num (all when 0 or less) of the item in a slot out of a list; gives the slot as it is
    /// left: the rest of the pile, or an empty slot (UseFlag false).
    /// </summary>
    internal static Proto_ItemData Take(List<Proto_ItemData> items, int index, int num)
    {
        var item = items.FirstOrDefault(i => i.Index == index);
        if (item == null) return new Proto_ItemData { Index = index };
        if (num > 0 && num < item.Pile)
        {
            item.Pile -= num;
            return item;
        }
        items.Remove(item);
        return new Proto_ItemData { Index = index };
    }

    /// <summary>Takes num pieces from the bag's piles that match, pile after pile; each slot it changed goes to slots.</summary>
    static void TakePieces(List<Proto_ItemData> bag, Func<Proto_ItemData, bool> piece, int num, ICollection<Proto_ItemData> slots)
    {
        for (int left = num; left > 0;)
        {
            var pile = bag.First(piece);
            int taken = Math.Min(left, pile.Pile);
            slots.Add(Take(bag, pile.Index, taken));
            left -= taken;
        }
    }

    // A role's account (the name of AccountServiceStandIn.RoleOf), whose bank the account bank's requests are on.
    static string AccountOf(string uid) => uid.StartsWith("role_") ? uid.Substring(5) : uid;

    Proto_SC_Item BankMove(Proto_CS_Bank ask, bool account = false)
    {
        lock (Bags)
        {
            var (banks, key) = account ? (AccountBankItems, AccountOf(ask.KUid)) : (BankItems, ask.KUid);
            if (!banks.TryGetValue(key, out var bank)) banks[key] = bank = new List<Proto_ItemData>();
            var bag = Bag(ask.KUid);
            if (ask.Type == "取道具")
            {
                var taken = bank.FirstOrDefault(i => i.Index == ask.Index);
                if (taken == null) return null;
                bank.Remove(taken);
                taken.Index = FreeSlot(bag);
                bag.Add(taken);
                return new Proto_SC_Item { Items = { taken }, KUid = ask.KUid };
            }
            var stored = ask.Type == "存道具" ? bag.FirstOrDefault(i => i.Index == ask.Index) : null;
            if (stored == null) return null;
            bag.Remove(stored);
            int index = 0;
            while (bank.Exists(i => i.Index == index)) index++;
            var kept = stored.Clone();
            kept.Index = index;
            bank.Add(kept);
            return new Proto_SC_Item { Items = { new Proto_ItemData { Index = ask.Index } }, KUid = ask.KUid };
        }
    }

    Proto_SC_UpdatePlayer Exchange(Proto_CS_CurrencyExchange ask)
    {
        bool gold = ask.CurrencyType == PROTO_CURRENCY.PROTO_CURRENCY_GOLD;
        long got = CrystalRate <= 0 ? 0 : gold ? ask.ExchangeAmount / CrystalRate : (long)ask.ExchangeAmount * CrystalRate;
        if (ask.Type != "货币兑换" || got <= 0 || !gold && ask.CurrencyType != PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL) return null;
        var paid = Pay(ask.KUid, ask.CurrencyType, gold ? got * CrystalRate : ask.ExchangeAmount);
        paid?.Players.AddRange(Pay(ask.KUid, gold ? PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL : PROTO_CURRENCY.PROTO_CURRENCY_GOLD, -got).Players);
        return paid;
    }

    Proto_SC_Bank BankReply(Proto_CS_Bank ask, bool account = false)
    {
        lock (Bags)
        {
            var (banks, golds, key) = account ? (AccountBankItems, AccountBankGold, AccountOf(ask.KUid)) : (BankItems, BankGold, ask.KUid);
            if (!banks.TryGetValue(key, out var bank)) banks[key] = bank = new List<Proto_ItemData>();
            golds.TryGetValue(key, out var gold);
            switch (ask.Type)
            {
                case "存魔币": if ((s_Paid = ask.Num > 0 ? Pay(ask.KUid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, ask.Num) : null) != null) gold += ask.Num; break;
                case "取魔币": if ((s_Paid = ask.Num > 0 && ask.Num <= gold ? Pay(ask.KUid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, -ask.Num) : null) != null) gold -= ask.Num; break;
            }
            golds[key] = gold;
            bool money = ask.Type.Contains("魔币");
            var reply = new Proto_SC_Bank { Type = money ? "更新魔币" : "更新道具", KUid = ask.KUid, Gold = gold };
            if (!money) reply.Items.AddRange(bank);
            return reply;
        }
    }
}
