// Stand-in for the game server (not the game server): its activities. It keeps the activities, their
// pages and the blind box's goods that the host or a test puts in and answers from them: the
// activity list, an activity's page, a tier's claim (marked on the page), the month card's daily
// claim (once a day), the blind box's data and draws (each box the next goods in turn), the sky red packs (asked
// for, then opened once each for their award), the daily expansion's list, the peak duel's page and
// ranking, the diglett lottery (its state, winners and buy log; a ticket bought is logged under the
// role's name) and each role's hundred dojo (a star award reached is marked claimed, a sweep paid for its grade's awards); the boss challenges'
// count (bought, spent by a challenge), the honour rank's stars (raised one a request), each role's monster
// tower (its times bought and spent, a challenge answered with the layer entered) and ruby trial (the team
// made and shown, last week's award claimed once); national day's card exchange and New Year's (the cost taken from
// the bag, the award given, each role's exchanges counted; too few pieces refused). New Year's is the shipped table's row
// (active_tbnewyeardropexchangebaseconfig): a role's first FreeExchangeCnt exchanges cost CostExchangeFree's pieces, the
// later ones CostExchangeMagic (its currency, type 3, through Pay; too little refused), up to DayExchangeLimit.
// Each role's daily tasks go to it on entering; a daily task award claimed gives its row's award (active_tbdailyactivityawardconfig).
// The brave trial's times (bought for the trials table's BuyPrice, spent by a challenge) and each role's bounty (see BountyReply).
// Each role's lucky crystal warehouse and adventurer pass answer from the shipped tables (see CrystalHouseReply, PassReply).
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Proto;

public partial class GameServerStandIn
{
    /// <summary>The activity list's entries, and each activity's page by its id.</summary>
    public readonly List<Proto_ActivityTitleData> Activities = new List<Proto_ActivityTitleData>();
    public readonly Dictionary<int, Proto_SC_Activity> ActivityPages = new Dictionary<int, Proto_SC_Activity>();

    /// <summary>What the blind box gives, box after box.</summary>
    public readonly List<Proto_ItemData> BlindBoxGoods = new List<Proto_ItemData>();
    int m_BlindBoxNext;

    /// <summary>The sky red packs by id, and the award each one gives when opened.</summary>
    public readonly Dictionary<int, Proto_SkyRedPackStatus> RedPacks = new Dictionary<int, Proto_SkyRedPackStatus>();
    public readonly Dictionary<int, Proto_AwardData> RedPackAwards = new Dictionary<int, Proto_AwardData>();
    readonly HashSet<int> m_RedPacksOpened = new HashSet<int>();

    /// <summary>
    /// The family red packets by id (who got how much so far; My is the share each role that opens it gets), and the
    /// roles that opened each: a role gets its share once.
    /// </summary>
    public readonly Dictionary<int, Proto_RedPacket_Info> FamilyRedPackets = new Dictionary<int, Proto_RedPacket_Info>();
    readonly HashSet<string> m_FamilyRedPacketsOpened = new HashSet<string>();

    /// <summary>The month card's daily claims made, as role and day.</summary>
    readonly HashSet<string> m_MonthCardClaims = new HashSet<string>();

    /// <summary>The diglett lottery as its sync message tells it (state 0 buying, 1 showing the winners; the buy log), and each role's tickets.</summary>
    public Proto_SC_EarthMouseLottery DiglettLottery = new Proto_SC_EarthMouseLottery();
    public readonly Dictionary<string, int> DiglettTickets = new Dictionary<string, int>();

    /// <summary>Each role's hundred dojo: its layers, its stars by layer, day and week, and the star awards claimed.</summary>
    public readonly Dictionary<string, Proto_SC_HundredLayerBattle> Dojo = new Dictionary<string, Proto_SC_HundredLayerBattle>();

    /// <summary>Each role's monster tower (times and layer reached, as "界面信息" tells them) and ruby trial (as "同步数据" tells it).</summary>
    public readonly Dictionary<string, Proto_SC_MonsterTower> Towers = new Dictionary<string, Proto_SC_MonsterTower>();
    public readonly Dictionary<string, Proto_SC_LoopyTrial> RubyTrials = new Dictionary<string, Proto_SC_LoopyTrial>();
    /// <summary>Each role's bounty (悬赏: its tasks, stars and reward tiers), and the tiers a role's bounty is made with.</summary>
    public readonly Dictionary<string, Proto_SC_Trust> Bounties = new Dictionary<string, Proto_SC_Trust>();
    public readonly List<Proto_TrustReward> BountyRewards = new List<Proto_TrustReward>();

    /// <summary>
    /// National day's exchange (集字纳福), as the collect-card table's row: the cards it costs (item id, count), the items
    /// it gives, and each role's exchanges so far.
    /// </summary>
    public readonly Dictionary<int, int> CollectCardCost = new Dictionary<int, int>();
    public readonly List<Proto_ItemData> CollectCardAwards = new List<Proto_ItemData>();
    public readonly Dictionary<string, int> CollectCardExchanges = new Dictionary<string, int>();
    /// <summary>Each role's New Year exchanges (元旦快乐, GatherChildPanel).</summary>
    public readonly Dictionary<string, int> NewYearExchanges = new Dictionary<string, int>();
    /// <summary>Each role's daily tasks, points and award flags (LSSPROTO_DAILY_ACTIVITY_EX_FUNC's type 0), and a claim's flags answer.</summary>
    public readonly Dictionary<string, Proto_SC_DailyActivityEx> DailyTasks = new Dictionary<string, Proto_SC_DailyActivityEx>();
    [ThreadStatic] static Proto_SC_DailyActivityEx s_DailyFlags;
    /// <summary>Each role's lucky crystal warehouse (its draws by store index) and adventurer pass (as "战令冒险" tells it).</summary>
    public readonly Dictionary<string, List<Proto_CrystalHouseItem>> CrystalHouses = new Dictionary<string, List<Proto_CrystalHouseItem>>();
    public readonly Dictionary<string, Proto_SC_BattlePassAdventure> BattlePasses = new Dictionary<string, Proto_SC_BattlePassAdventure>();
    // The answer to the lucky crystal or pass request being answered, and the bag slots it gave (they and its money, s_Paid, go first).
    [ThreadStatic] static IMessage s_Answer;
    [ThreadStatic] static Proto_SC_Item s_Given;

    void AnswerActivity()
    {
        // The exchange's bag slots go out before the page that is answered again.
        Answer(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, body =>
        {
            var ask = Proto_CS_Activity.Parser.ParseFrom(body);
            return ask.Type == "领取集字纳福奖励" ? Exchange(ask.KUid, CollectCardCost, CollectCardAwards, CollectCardExchanges, int.MaxValue)
                : ask.Type == "兑换奖励" ? NewYearExchange(ask.KUid) : null;
        }, LSSPROTO.LSSPROTO_ITEM_FUNC);
        // A paid New Year exchange's money follows.
        Answer(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, body => s_Before is Proto_SC_Item && Proto_CS_Activity.Parser.ParseFrom(body).Type == "兑换奖励" ? s_Paid : null, LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        Answer(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, body => ActivityReply(Proto_CS_Activity.Parser.ParseFrom(body)));
        // The month card page comes with the card's state, which opens its child page.
        Answer(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, body => MonthCardState(Proto_CS_Activity.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_MONTH_CARD_PRIVILEGE_FUNC);
        Answer(LSSPROTO.LSSPROTO_FAMILY_FUNC, body => FamilyRedPacketReply(Proto_CS_Family.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_BLINDBOX_FUNC, body => BlindBoxReply(Proto_CS_BlindBox.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_SKY_DORP_RED_PACK, body => RedPackReply(Proto_CS_SkyDropRedPack.Parser.ParseFrom(body)));
        // The daily expansion's list; the peak duel's page, or its ranking ("ListInfo") under the rank id.
        Answer(LSSPROTO.LSSPROTO_DAILY_EXPAND_FUNC, body => Proto_CS_DailyExpand.Parser.ParseFrom(body).Type == "列表信息" ? new Proto_SC_DailyExpand() : null);
        Answer(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC, body => Proto_CS_Flurry.Parser.ParseFrom(body).Type == "FlurryInfo" ? new Proto_SC_Flurry() : null);
        Answer(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC, body => Proto_CS_Flurry.Parser.ParseFrom(body).Type == "ListInfo" ? new Proto_SC_FlurryPkRank() : null, LSSPROTO.LSSPROTO_FLURRYPK_RANK);
        Answer(LSSPROTO.LSSPROTO_EARCH_MOUSE_LOTTERY_FUNC, body => DiglettReply(Proto_CS_EarthMouseLottery.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_BOSS_SUPPRESS_TOKEN_FUNC, body => BossTokenReply(Proto_CS_BossSuppressToken.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        Answer(LSSPROTO.LSSPROTO_HERO_TRIALS_FUNC, body => TrialReply(Proto_CS_HeroTrials.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        // A bounty request's replies, made by the first: the bag's slots, the pet's, the money, then the info.
        AnswerEach(LSSPROTO.LSSPROTO_TRUST_FUNC, body => BountyReply(Proto_CS_Trust.Parser.ParseFrom(body)),
            LSSPROTO.LSSPROTO_ITEM_FUNC, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC, LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, LSSPROTO.LSSPROTO_TRUST_FUNC);
        Answer(LSSPROTO.LSSPROTO_SOLDIER_OF_HONOR_FUNC, body => HonourReply(Proto_CS_SoldierOfHonor.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        Answer(LSSPROTO.LSSPROTO_MONSTERTOWER_FUNC, body => TowerReply(Proto_CS_MonsterTower.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_LOOPY_TRIAL_FUNC, body => RubyReply(Proto_CS_LoopyTrial.Parser.ParseFrom(body)));
        // Daily tasks: the role's on entering (type 0); a claim's award (items, else money), then the role's award flags (type 2).
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body =>
        {
            var uid = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey;
            lock (DailyTasks) return DailyTasks.TryGetValue(uid, out var tasks) ? new Proto_SC_DailyActivityEx(tasks) { Type = 0, KUid = uid } : null;
        }, LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC);
        Answer(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC, body => DailyAward(Proto_CS_DailyActivityEx.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_ITEM_FUNC);
        Answer(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC, _ => s_Paid, LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        Answer(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC, _ => s_DailyFlags);
        foreach (var (id, reply) in new (LSSPROTO, Func<byte[], IMessage>)[] { (LSSPROTO.LSSPROTO_CRYSTAL_HOUSE_FUNC, b => CrystalHouseReply(Proto_CS_CrystalHouse.Parser.ParseFrom(b))),
            (LSSPROTO.LSSPROTO_BATTLE_PASS_ADVENTURE, b => PassReply(Proto_CS_BattlePassAdventure.Parser.ParseFrom(b))),
            (LSSPROTO.LSSPROTO_HUNDRED_LAYER_BATTLE, b => DojoReply(Proto_CS_HundredLayerBattle.Parser.ParseFrom(b))) })
        {
            Answer(id, body => { (s_Paid, s_Given) = (null, null); s_Answer = reply(body); return s_Given; }, LSSPROTO.LSSPROTO_ITEM_FUNC);
            Answer(id, _ => s_Paid, LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
            Answer(id, _ => s_Answer);
        }
        // An entering role gets its pass, which shows the HUD's pass button (the panel opens only when asked for).
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body => PassReply(new Proto_CS_BattlePassAdventure { Type = "战令冒险", KUid = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey }, false), LSSPROTO.LSSPROTO_BATTLE_PASS_ADVENTURE);
    }

    /// <summary>
    /// "抽奖" draws Times rows of the pool table by Weight into the role's warehouse, for the base row's Cost (a currency) a
    /// draw through Pay, and answers the drawn; "仓库取出" moves the store indexes asked for (none: all) into the bag (Sell at
    /// no price), "仓库删除" drops them; they and "仓库信息" answer the whole warehouse as "仓库信息".
    /// </summary>
    Proto_SC_CrystalHouse CrystalHouseReply(Proto_CS_CrystalHouse ask)
    {
        lock (CrystalHouses)
        {
            if (!CrystalHouses.TryGetValue(ask.KUid, out var store)) CrystalHouses[ask.KUid] = store = new List<Proto_CrystalHouseItem>();
            if (ask.Type == "抽奖")
            {
                var cost = PetStandIn.Table("active_tbcrystalhousebaseconfig", b => new cfg.Active.TbCrystalHouseBaseConfig(b)).Cost;
                var pool = PetStandIn.Table("active_tbcrystalhousepoolconfig", b => new cfg.Active.TbCrystalHousePoolConfig(b)).DataList;
                if (ask.Times < 1 || pool.Count == 0 || cost.Type != 3 || (s_Paid = Pay(ask.KUid, (PROTO_CURRENCY)cost.Id, (long)cost.Count * ask.Times)) == null) return null;
                var drawn = new Proto_SC_CrystalHouse { Type = ask.Type, KUid = ask.KUid };
                for (int i = 0; i < ask.Times; i++)
                {
                    int roll = Random.Shared.Next(pool.Sum(r => r.Weight));
                    var row = pool.First(r => (roll -= r.Weight) < 0);
                    drawn.Items.Add(new Proto_CrystalHouseItem { Item = AwardItem(row.Reward), Index = store.Count == 0 ? 1 : store.Max(s => s.Index) + 1 });
                    store.Add(drawn.Items[i]);
                }
                return drawn;
            }
            if (ask.Type == "仓库取出" || ask.Type == "仓库删除")
            {
                var picked = store.Where(s => ask.StoreIndexs.Contains(s.Index) || ask.StoreIndexs.Count == 0 && ask.Type == "仓库取出").ToList();
                if (picked.Count == 0 || ask.Type == "仓库取出" && (s_Given = Sell(ask.KUid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD, 0, picked.Select(s => s.Item))) == null) return null;
                s_Paid = null;
                store.RemoveAll(picked.Contains);
            }
            else if (ask.Type != "仓库信息") return null;
            return new Proto_SC_CrystalHouse { Type = "仓库信息", Clear = true, Items = { store }, KUid = ask.KUid };
        }
    }

    // The item of a table's award as the server gives it: the award's count of the item, with the item table's name and type,
    // in use (UseFlag) and appraised as the bag's items are.
    internal static Proto_ItemData AwardItem(cfg.Award_s award) => AwardItem(award.Id, award.Count);
    internal static Proto_ItemData AwardItem(int id, int count)
    {
        var row = PetStandIn.Item(id);
        return new Proto_ItemData { Id = id, Pile = count, Name = row?.Name ?? "", Type = row?.Type ?? 0, UseFlag = true,
            Flg = PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL };
    }

    // A table's awards given to a role: the items into the bag (Sell at no price, s_Given), the currencies through Pay, their
    // player update added to paid's (s_Paid).
    void Give(string uid, List<cfg.Award_s> awards, Proto_SC_UpdatePlayer paid = null)
    {
        if (awards.Any(a => a.Type == 1)) s_Given = Sell(uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD, 0, awards.Where(a => a.Type == 1).Select(AwardItem));
        s_Paid = paid;
        foreach (var a in awards.Where(a => a.Type == 3))
            if (Pay(uid, (PROTO_CURRENCY)a.Id, -a.Count) is { } got) (s_Paid ??= new Proto_SC_UpdatePlayer { KUid = uid }).Players.Add(got.Players);
    }

    /// <summary>
    /// The role's pass: "战令冒险" answers it (opening the panel, but on entering); "领取奖励" of a level reached gives its free
    /// prizes and, the explorer bought, its bought ones not yet claimed (items into the bag, currencies through Pay) and marks
    /// them claimed; "领取经验" of a task done and "全部经验" of the page's tasks done add their Exp (the level following the
    /// level table), answered as "领取经验"; "购买等级" of a higher level of the table pays the base row's BuyExpCost a level.
    /// </summary>
    Proto_SC_BattlePassAdventure PassReply(Proto_CS_BattlePassAdventure ask, bool top = true)
    {
        lock (BattlePasses)
        {
            if (!BattlePasses.TryGetValue(ask.KUid, out var pass)) return null;
            var levels = PetStandIn.Table("active_tbzladventruelevelconfig", b => new cfg.Active.TbZLAdventrueLevelConfig(b)).DataList;
            bool free = !pass.GetsFree.GetValueOrDefault(ask.Id), bought = pass.AdvBuy && !pass.GetsBuys.GetValueOrDefault(ask.Id);
            switch (ask.Type)
            {
                case "战令冒险":
                    return new Proto_SC_BattlePassAdventure(pass) { Type = ask.Type, TopPanel = top, KUid = ask.KUid };
                case "领取奖励" when ask.Id >= 1 && ask.Id <= pass.Level && (free || bought):
                    var prize = PetStandIn.Table("active_tbzladventrueprizeconfig", b => new cfg.Active.TbZLAdventruePrizeConfig(b)).Get(pass.GodId, ask.Id);
                    var awards = (free ? prize.PrizeFree : new List<cfg.Award_s>()).Concat(bought ? prize.PrizeBuy : new List<cfg.Award_s>()).ToList();
                    Give(ask.KUid, awards);
                    pass.GetsFree[ask.Id] = true;
                    if (pass.AdvBuy) pass.GetsBuys[ask.Id] = true;
                    return new Proto_SC_BattlePassAdventure { Type = ask.Type, GetsFree = { pass.GetsFree }, GetsBuys = { pass.GetsBuys }, KUid = ask.KUid };
                case "领取经验":
                case "全部经验":
                    var done = PetStandIn.Table("active_tbzladventruetaskconfig", b => new cfg.Active.TbZLAdventrueTaskConfig(b)).DataList.Where(t => (ask.Type == "领取经验" ? t.Id == ask.Id : t.Cls == ask.PageType)
                        && !pass.Tgstatus.ContainsKey(t.Id) && pass.Tprogres.GetValueOrDefault(t.Id) >= t.NeedNum).ToList();
                    if (done.Count == 0) return null;
                    foreach (var t in done) (pass.Tgstatus[t.Id], pass.Exp) = (1, pass.Exp + t.Exp);
                    pass.Level = Math.Max(pass.Level, levels.Where(l => l.Exp <= pass.Exp).Select(l => l.Id).DefaultIfEmpty().Max());
                    return new Proto_SC_BattlePassAdventure { Type = "领取经验", Level = pass.Level, Exp = pass.Exp, Tgstatus = { pass.Tgstatus }, KUid = ask.KUid };
                case "购买等级" when ask.Id > pass.Level && levels.Any(l => l.Id == ask.Id):
                    var cost = PetStandIn.Table("active_tbzladventruebaseconfig", b => new cfg.Active.TbZLAdventrueBaseConfig(b)).BuyExpCost[0];
                    if ((s_Paid = Pay(ask.KUid, (PROTO_CURRENCY)cost.Id, (long)cost.Count * (ask.Id - pass.Level))) == null) return null;
                    (pass.Level, pass.Exp) = (ask.Id, Math.Max(pass.Exp, levels.First(l => l.Id == ask.Id).Exp));
                    return new Proto_SC_BattlePassAdventure { Type = ask.Type, Level = pass.Level, Exp = pass.Exp, KUid = ask.KUid };
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// A daily task award (its row's Id; the table's last row is the week's) that the role's day's (week's) points reach
    /// and that it has not claimed: its bit is set in the role's AwardFlag, an item award goes to the bag (answered here),
    /// a money award through Pay (s_Paid); s_DailyFlags is the type 2 answer. Otherwise all three are null.
    /// </summary>
    Proto_SC_Item DailyAward(Proto_CS_DailyActivityEx ask)
    {
        var rows = PetStandIn.Table("active_tbdailyactivityawardconfig", b => new cfg.Active.TbDailyActivityAwardConfig(b)).DataList;
        (s_Paid, s_DailyFlags) = (null, null);
        lock (DailyTasks)
        {
            if (!DailyTasks.TryGetValue(ask.KUid, out var tasks) || rows.FirstOrDefault(r => r.Id == ask.AwardId) is not { } row || (tasks.AwardFlag >> (row.Id - 1) & 1) != 0
                || (row == rows[^1] ? tasks.WeekActivePoint : tasks.DayActivePoint) < row.ActivePointNeed) return null;
            var award = row.ActivePointAward;
            if (award.Type == 3 && (s_Paid = Pay(ask.KUid, (Proto.PROTO_CURRENCY)award.Id, -award.Count)) == null) return null;
            tasks.AwardFlag |= 1 << (row.Id - 1);
            s_DailyFlags = new Proto_SC_DailyActivityEx { Type = 2, AwardFlag = tasks.AwardFlag, KUid = ask.KUid };
            if (award.Type != 1) return null;
            var given = Sell(ask.KUid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD, 0, new[] { AwardItem(award) });
            s_Paid = null;
            return given;
        }
    }

    /// <summary>"购买次数" gives the role one boss challenge, "挑战BOSS" spends one (the fight is not played here).</summary>
    Proto_SC_UpdatePlayer BossTokenReply(Proto_CS_BossSuppressToken ask)
    {
        lock (Players)
        {
            if (!Players.TryGetValue(ask.KUid, out var p) || ask.Type == "挑战BOSS" && p.BossSuppressTokenExpireTime <= 0) return null;
            p.BossSuppressTokenExpireTime += ask.Type == "购买次数" ? 1 : ask.Type == "挑战BOSS" ? -1 : 0;
            return new Proto_SC_UpdatePlayer { KUid = ask.KUid, Players = { new Proto_PlayerInfo { Type = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_BOSS_SUPPRESS_TOKEN_EXPIRE_TIME, BossSuppressTokenExpireTime = p.BossSuppressTokenExpireTime } } };
        }
    }

    /// <summary>"购买次数" takes the trials table's BuyPrice (Pay) for one brave trial more, "挑战BOSS" spends one (the fight is not played here).</summary>
    Proto_SC_UpdatePlayer TrialReply(Proto_CS_HeroTrials ask)
    {
        var price = PetStandIn.Table("activity_tbherotrialsbaseconfig", b => new cfg.Activity.TbHeroTrialsBaseConfig(b)).BuyPrice;
        lock (Players)
        {
            Proto_SC_UpdatePlayer paid = null;
            if (!Players.TryGetValue(ask.KUid, out var p) || (ask.Type == "挑战BOSS" ? p.HeroTrials <= 0 : ask.Type != "购买次数" || (paid = Pay(ask.KUid, (Proto.PROTO_CURRENCY)price.Id, price.Count)) == null)) return null;
            p.HeroTrials += paid != null ? 1 : -1;
            (paid ??= new Proto_SC_UpdatePlayer { KUid = ask.KUid }).Players.Add(new Proto_PlayerInfo { Type = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HERO_TRIALS_TIMES, HeroTrials = p.HeroTrials });
            return paid;
        }
    }

    /// <summary>
    /// The role's bounty, made at its first ask from the trust tables' rows (a task a row, at its InitStart stars with that star's
    /// awards) and BountyRewards' tiers; each request is answered "显示信息" with it. "任务刷星" raises an open task's stars by one
    /// (to five) for the base row's ResetMJ; "提交任务" finishes an item task on a bag slot holding its CommitItem's count (taken)
    /// or a pet task on a pet of its CommitPet's id and levels (given up), "任务扫荡" one for FastCost, each giving the task's awards
    /// and stars; "领取奖励" gives a tier its stars reach, once. Refused (too little money, another item or pet): nothing.
    /// </summary>
    IMessage[] BountyReply(Proto_CS_Trust ask)
    {
        var rows = new System.Collections.IDictionary[] { PetStandIn.Table("trust_tbtrustranditemconfig", b => new cfg.Trust.TbTrustRandItemConfig(b)).DataMap,
            PetStandIn.Table("trust_tbtrustrandpetconfig", b => new cfg.Trust.TbTrustRandPetConfig(b)).DataMap, PetStandIn.Table("trust_tbtrusttasknpcconfig", b => new cfg.Trust.TbTrustTaskNpcConfig(b)).DataMap };
        var table = PetStandIn.Table("trust_tbtrustbaseconfig", b => new cfg.Trust.TbTrustBaseConfig(b));
        object Row(Proto_TrustTask t) => rows[t.Type][new[] { t.Itemidx, t.Petidx, t.Npcidx }[t.Type]];
        object Field(object row, string name) => row.GetType().GetProperty(name).GetValue(row);
        IEnumerable<Proto_AwardData> Awards(Proto_TrustTask t) => ((List<cfg.Award_s>)Field(Row(t), "Award" + t.Star)).Select(a => new Proto_AwardData { Tp = a.Type, Id = a.Id, Count = a.Count });
        var replies = new IMessage[4];
        bool Paid(List<cfg.Award_s> cost) => (replies[2] = Pay(ask.KUid, (Proto.PROTO_CURRENCY)cost[0].Id, cost[0].Count)) != null;
        lock (Bounties)
        {
            if (!Bounties.TryGetValue(ask.KUid, out var info))
            {
                Bounties[ask.KUid] = info = new Proto_SC_Trust { Type = "显示信息", Rewards = { BountyRewards.Select(r => r.Clone()) } };
                for (int type = 0; type < rows.Length; type++)
                    foreach (var row in rows[type].Values)
                    {
                        int id = (int)Field(row, "Id");
                        var task = new Proto_TrustTask { Type = type, Itemidx = type == 0 ? id : 0, Petidx = type == 1 ? id : 0, Npcidx = type == 2 ? id : 0, Star = (int)Field(row, "InitStart") };
                        task.Awards.Add(Awards(task));
                        info.Tasks.Add(task);
                    }
            }
            var open = info.Tasks.ElementAtOrDefault(ask.RefreshTaskIdx - 1) is { Finished: 0 } found ? found : null;
            var tier = ask.Type == "领取奖励" ? info.Rewards.ElementAtOrDefault(ask.RewardIdx - 1) : null;
            var finished = ask.Type == "任务扫荡" && open != null && Paid(table.FastCost) || ask.Type == "提交任务" && open != null && Submit(ask, Row(open), replies);
            if (finished)
            {
                open.Finished = 1;
                info.Maxcnt += open.Star;
            }
            else if (ask.Type == "任务刷星" && open?.Star < 5 && Paid(table.ResetMJ))
            {
                open.Star++;
                open.Awards.Clear();
                open.Awards.Add(Awards(open));
            }
            else if (tier != null && !tier.Got && info.Maxcnt >= tier.Starneed) tier.Got = true;
            else if (ask.Type != "获取信息" && ask.Type != "任务奖励") return null;
            var awards = (finished ? open.Awards : tier?.Items ?? Enumerable.Empty<Proto_AwardData>()).ToList();
            foreach (var a in awards.Where(a => a.Tp == 3))
                if (Pay(ask.KUid, (Proto.PROTO_CURRENCY)a.Id, -a.Count) is { } paid) ((Proto_SC_UpdatePlayer)(replies[2] ??= new Proto_SC_UpdatePlayer { KUid = ask.KUid })).Players.Add(paid.Players);
            if (awards.Any(a => a.Tp == 1))
                ((Proto_SC_Item)(replies[0] ??= new Proto_SC_Item { KUid = ask.KUid })).Items.Add(Sell(ask.KUid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD, 0, awards.Where(a => a.Tp == 1).Select(a => a.Item)).Items);
            replies[3] = info.Clone();
            return replies;
        }
    }

    /// <summary>A bounty task's submission: the item row's CommitItem taken from the bag slot named, or the pet row's CommitPet given up.</summary>
    bool Submit(Proto_CS_Trust ask, object row, IMessage[] replies)
    {
        if (row is cfg.Trust.TrustRandItemConfig items)
            lock (Bags)
            {
                var need = items.CommitItem[0];
                if (!(Bag(ask.KUid).FirstOrDefault(i => i.Index == ask.BagIndexs.FirstOrDefault(-1)) is { } slot && slot.Id == need.Id && slot.Pile >= need.Count)) return false;
                var left = Take(Bag(ask.KUid), slot.Index, need.Count);
                replies[0] = new Proto_SC_Item { KUid = ask.KUid, Items = { new Proto_ItemData(left) { UseFlag = left.Id != 0 } } };
                return true;
            }
        var pet = (row as cfg.Trust.TrustRandPetConfig)?.CommitPet;
        lock (Pets.Pets)
        {
            if (pet == null || !(Pets.Pets.GetValueOrDefault(ask.KUid)?.GetValueOrDefault(ask.PetIdx) is { } given && given.Id == pet.Id && given.Level >= pet.Minlv && given.Level <= pet.Maxlv)) return false;
            Pets.Pets[ask.KUid].Remove(ask.PetIdx);
            replies[1] = new Proto_SC_UpdatePet { KUid = ask.KUid, Index = ask.PetIdx, Useflg = false };
            return true;
        }
    }

    /// <summary>"荣耀升级" lights the rank's next star; after the seventh the next rank starts with none.</summary>
    Proto_SC_UpdatePlayer HonourReply(Proto_CS_SoldierOfHonor ask)
    {
        lock (Players)
        {
            if (ask.Type != "荣耀升级" || !Players.TryGetValue(ask.KUid, out var p)) return null;
            if (++p.HonorStar > 7) (p.HonorId, p.HonorStar) = (p.HonorId + 1, 0);
            return new Proto_SC_UpdatePlayer { KUid = ask.KUid, Players = { new Proto_PlayerInfo { Type = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_HONOR_ID, HonorId = p.HonorId },
                new Proto_PlayerInfo { Type = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_HONOR_STAR, HonorStar = p.HonorStar } } };
        }
    }

    /// <summary>
    /// "玩家数据" answers the role's times, "激活次数" adds one first; "开启挑战" of a layer reached spends one and
    /// answers "副本信息" with the layer (the dungeon itself is not played here).
    /// </summary>
    Proto_SC_MonsterTower TowerReply(Proto_CS_MonsterTower ask)
    {
        lock (Towers)
        {
            if (!Towers.TryGetValue(ask.KUid, out var tower)) Towers[ask.KUid] = tower = new Proto_SC_MonsterTower();
            if (ask.Type == "激活次数") tower.Times++;
            if (ask.Type == "开启挑战" && tower.Times > 0 && ask.Layer <= tower.Layer)
            {
                tower.Times--;
                return new Proto_SC_MonsterTower { Type = "副本信息", Cayer = ask.Layer };
            }
            return ask.Type == "玩家数据" || ask.Type == "激活次数" ? new Proto_SC_MonsterTower { Type = "玩家数据", Times = tower.Times } : null;
        }
    }

    /// <summary>"创建战队" names the role's team, "领取奖励" claims last week's award once, both answering "同步数据"; "查看战队" shows the own team.</summary>
    Proto_SC_LoopyTrial RubyReply(Proto_CS_LoopyTrial ask)
    {
        lock (RubyTrials)
        {
            if (!RubyTrials.TryGetValue(ask.KUid, out var trial)) RubyTrials[ask.KUid] = trial = new Proto_SC_LoopyTrial();
            if (ask.Type == "创建战队" && trial.Name == "") trial.Name = ask.Name;
            else if (ask.Type == "领取奖励" && trial.LastWeekGetAward == 0) trial.LastWeekGetAward = 1;
            else if (ask.Type == "查看战队" && ask.Aid == 0) return new Proto_SC_LoopyTrial(trial) { Type = ask.Type, KUid = ask.KUid };
            else return null;
            return new Proto_SC_LoopyTrial(trial) { Type = "同步数据", KUid = ask.KUid };
        }
    }

    /// <summary>
    /// An exchange: takes the cost's pieces from the role's bag (and its money: pay), gives the awards and counts it in the
    /// role's exchanges; too few pieces, too little money, or limit exchanges made, nothing.
    /// </summary>
    Proto_SC_Item Exchange(string uid, Dictionary<int, int> cost, List<Proto_ItemData> awards, Dictionary<string, int> counts, int limit, Func<bool> pay = null)
    {
        lock (Bags)
        {
            var bag = Bag(uid);
            if (cost.Count == 0 && pay == null || counts.GetValueOrDefault(uid) >= limit || cost.Any(c => bag.Where(i => i.Id == c.Key).Sum(i => i.Pile) < c.Value) || pay?.Invoke() == false) return null;
            var slots = new List<Proto_ItemData>();
            foreach (var c in cost)
                TakePieces(bag, i => i.Id == c.Key, c.Value, slots);
            foreach (var award in awards)
            {
                var given = new Proto_ItemData(award) { Index = FreeSlot(bag) };
                bag.Add(given);
                slots.Add(given);
            }
            counts[uid] = counts.GetValueOrDefault(uid) + 1;
            return new Proto_SC_Item { Items = { slots.Select(i => new Proto_ItemData(i) { UseFlag = i.Id != 0 }) }, KUid = uid };
        }
    }

    /// <summary>New Year's exchange from the shipped table's row (see the head); s_Paid is the money it took, if any.</summary>
    Proto_SC_Item NewYearExchange(string uid)
    {
        var row = PetStandIn.Table("active_tbnewyeardropexchangebaseconfig", b => new cfg.Active.TbNewYearDropExchangeBaseConfig(b));
        s_Paid = null;
        lock (Bags)
        {
            var cost = NewYearExchanges.GetValueOrDefault(uid) < row.FreeExchangeCnt ? row.CostExchangeFree : row.CostExchangeMagic;
            var money = cost.FirstOrDefault(c => c.Type == 3);
            return Exchange(uid, cost.Where(c => c.Type == 1).ToDictionary(c => c.Id, c => c.Count), row.GetsExchange.Select(a => new Proto_ItemData { Id = a.Id, Pile = a.Count }).ToList(),
                NewYearExchanges, row.DayExchangeLimit, () => money == null || (s_Paid = Pay(uid, (Proto.PROTO_CURRENCY)money.Id, money.Count)) != null);
        }
    }

    Proto_SC_Activity ActivityReply(Proto_CS_Activity ask)
    {
        lock (ActivityPages)
        {
            // A server has activities to list: without any it says nothing.
            if (ask.Type == "活动列表")
            {
                if (Activities.Count == 0) return null;
                var list = new Proto_SC_Activity { Type = ask.Type, KUid = ask.KUid };
                list.Titles.AddRange(Activities);
                return list;
            }
            // A page is asked for by its id; a claim names its page by activityId.
            int id = ask.Type == "活动信息" ? ask.Id : ask.ActivityId;
            if (!ActivityPages.TryGetValue(id, out var page))
            {
                return new Proto_SC_Activity { Type = ask.Type, ActivityId = id, KUid = ask.KUid };
            }
            // Christmas: a wish marks stocking n (Index) wished and counts the day's wishes; claiming a finished
            // stocking takes its gift out (wished, empty).
            if (page.Type == "圣诞活动" && ask.Index >= 1 && (ask.Type == "许愿" || ask.Type == "领取许愿奖励"))
            {
                page.WishStatus.TryGetValue(ask.Index, out var wish);
                if (ask.Type == "许愿" && (wish == null || wish.Status == 0)) page.TodayWishTimes++;
                else if (ask.Type == "许愿" || wish == null || wish.Status != 2) return null;
                page.WishStatus[ask.Index] = new Proto_ChristmasWish { Status = 1 };
                return new Proto_SC_Activity(page) { KUid = ask.KUid };
            }
            // New Year's page (元旦快乐, GatherChildPanel), asked for or after an exchange, tells the role's exchanges.
            if ((ask.Type == "兑换奖励" || ask.Type == "活动信息") && page.Type == "元旦快乐")
                lock (Bags) return new Proto_SC_Activity(page) { TodayWishTimes = NewYearExchanges.GetValueOrDefault(ask.KUid), KUid = ask.KUid };
            if (ask.Type == "领取每日奖励")
            {
                // One claim a role a day: a second one that day is refused.
                if (!m_MonthCardClaims.Add(ask.KUid + " " + DateTime.Today.ToString("yyyy-MM-dd"))) return null;
                page.TqkbDay++;
                return new Proto_SC_Activity { Type = ask.Type, ActivityId = id, TqkbDay = page.TqkbDay, KUid = ask.KUid };
            }
            // A claim of tier n (1-based) that is reached and not yet claimed marks it claimed.
            if (ask.Type != "活动信息" && ask.Id >= 1 && ask.Id <= page.Status)
            {
                while (page.Month.Count < ask.Id) page.Month.Add(false);
                page.Month[ask.Id - 1] = true;
            }
            return new Proto_SC_Activity(page) { KUid = ask.KUid };
        }
    }

    Proto_SC_BlindBox BlindBoxReply(Proto_CS_BlindBox ask)
    {
        var reply = new Proto_SC_BlindBox { Type = ask.Type, KUid = ask.KUid };
        if (ask.Type != "开始抽奖")
        {
            return reply;
        }
        lock (BlindBoxGoods)
        {
            foreach (int index in ask.ClientIndice)
            {
                if (BlindBoxGoods.Count == 0) break;
                var goods = BlindBoxGoods[m_BlindBoxNext++ % BlindBoxGoods.Count];
                reply.BagInfo.Add(new Proto_BlindBoxBag { Index = index, Item = goods.Clone() });
            }
        }
        return reply;
    }

    Proto_SC_SkyDropRedPack RedPackReply(Proto_CS_SkyDropRedPack ask)
    {
        var reply = new Proto_SC_SkyDropRedPack { Type = ask.Type, Id = ask.Id, KUid = ask.KUid, NowSec = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
        lock (RedPacks)
        {
            reply.Map.Add(RedPacks);
            // A pack is opened once: the first opening gets its award, a later one nothing.
            if (ask.Type == "开启红包" && RedPackAwards.TryGetValue(ask.Id, out var award) && m_RedPacksOpened.Add(ask.Id))
            {
                reply.Ret.Add(award);
            }
            reply.Got = m_RedPacksOpened.Contains(ask.Id);
        }
        return reply;
    }

    /// <summary>
    /// "请求数据" answers with the lottery and the asker's tickets ("同步数据"), "请求日志" with the buy log ("同步日志");
    /// "购买彩票", while tickets are sold, logs the buyer's name and answers with its tickets.
    /// </summary>
    Proto_SC_EarthMouseLottery DiglettReply(Proto_CS_EarthMouseLottery ask)
    {
        lock (DiglettTickets)
        {
            DiglettTickets.TryGetValue(ask.KUid, out int tickets);
            switch (ask.Type)
            {
                case "请求数据":
                    var data = new Proto_SC_EarthMouseLottery(DiglettLottery) { Type = "同步数据", BuyCount = tickets, KUid = ask.KUid };
                    data.BuyLog.Clear();
                    return data;
                case "请求日志":
                    return new Proto_SC_EarthMouseLottery { Type = "同步日志", ClearLog = 1, BuyLog = { DiglettLottery.BuyLog }, KUid = ask.KUid };
                case "购买彩票" when DiglettLottery.State == 0:
                    DiglettTickets[ask.KUid] = ++tickets;
                    lock (Players) DiglettLottery.BuyLog.Add(new Proto_EarthMouseLotteryBuyLog { Name = Players.TryGetValue(ask.KUid, out var buyer) ? buyer.Name : ask.KUid });
                    return new Proto_SC_EarthMouseLottery { Type = ask.Type, BuyCount = tickets, KUid = ask.KUid };
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// "百人道场" answers with the asker's dojo; a day's or week's star award (its id the stars it needs) that the
    /// stars reach is marked claimed, and the dojo is answered again; "百人扫荡" of a grade (its last layer's row) pays the row's
    /// FastCleanCost (Pay), gives its StarPrize and PassPrize (Give) and moves the role's layer there.
    /// </summary>
    Proto_SC_HundredLayerBattle DojoReply(Proto_CS_HundredLayerBattle ask)
    {
        lock (Dojo)
        {
            if (!Dojo.TryGetValue(ask.KUid, out var dojo)) Dojo[ask.KUid] = dojo = new Proto_SC_HundredLayerBattle();
            if (ask.Type == "本日星数奖励领取" && dojo.DayStar >= ask.Star) dojo.DayGets[ask.Star] = true;
            else if (ask.Type == "本周星数奖励领取" && dojo.WeekStar >= ask.Star) dojo.WekGets[ask.Star] = true;
            else if (ask.Type == "百人扫荡" && DojoLayer(ask.Raid) is { } row && row.FastCleanCost.FirstOrDefault(c => c.Type == 3) is { } cost
                && Pay(ask.KUid, (PROTO_CURRENCY)cost.Id, cost.Count) is { } paid)
            {
                dojo.Layer = ask.Raid;
                Give(ask.KUid, row.StarPrize.Concat(row.PassPrize).ToList(), paid);
            }
            else if (ask.Type != "百人道场") return null;
            return new Proto_SC_HundredLayerBattle(dojo) { Type = "百人道场", KUid = ask.KUid };
        }
    }

    static cfg.Active.HundredLayerBattleLayerConfig DojoLayer(int layer) => PetStandIn.Table("active_tbhundredlayerbattlelayerconfig", b => new cfg.Active.TbHundredLayerBattleLayerConfig(b)).GetOrDefault(layer);

    Proto_SC_MonthCard MonthCardState(Proto_CS_Activity ask)
    {
        lock (ActivityPages)
            return ask.Type == "活动信息" && ActivityPages.TryGetValue(ask.Id, out var page) && page.Type == "特权月卡"
                ? new Proto_SC_MonthCard { Type = "更新权益状态", KUid = ask.KUid } : null;
    }

    /// <summary>"红包领取": the asking role's share of the packet, once (a later asking is not answered); the packet tells who got how much.</summary>
    Proto_SC_Family FamilyRedPacketReply(Proto_CS_Family ask)
    {
        lock (FamilyRedPackets)
        {
            if (ask.Type != "红包领取" || !FamilyRedPackets.TryGetValue(ask.Id, out var packet) || !m_FamilyRedPacketsOpened.Add(ask.Id + " " + s_Role)) return null;
            lock (Players) packet.Name.Add(Players.TryGetValue(s_Role ?? "", out var p) && p.Name != "" ? p.Name : s_Role);
            packet.Num.Add(packet.My);
            return new Proto_SC_Family { Type = ask.Type, RedPacket = packet };
        }
    }
}
