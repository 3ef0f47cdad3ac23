/*
 * Runs the bag, bank, currency exchange, on-hook and gathering screens against the game field
 * inherited from BattleWorld. Each test seeds that server's tables for the role, such as players,
 * bags, bank gold and activities, then enters with enter() and drives panels by invoking their
 * button handlers. Waits go through RunUntil on panel states or texts, because server replies and
 * bag redraws land some frames later. Sent requests are read from game.Received, which is locked
 * while it is scanned. Dispose closes every panel any of these tests opens before handing off to
 * the base teardown.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Item
{
    /// <summary>
    /// The backpack, the bank and gathering of an entered role, on their views, as the game server stand-in answers them.
    /// </summary>
    [Collection("Engine")]
    public class BagTests : Tests.Battle.BattleWorld
    {
        /// <summary>
        /// The role uid the account service gives the test account; every seeded table and lookup
        /// here is keyed by it.
        /// </summary>
        readonly string uid = AccountServiceStandIn.RoleOf("13800000000");

        public override void Dispose()
        {
            // Every panel any test here may open is closed, whichever test ran.
            UIManager.GetUIPanel<ItemInfoPanel>().Close();
            UIManager.GetUIPanel<BackPackPanel>().Close();
            UIManager.GetUIPanel<BankPanel>().Close();
            UIManager.GetUIPanel<CurrencyExchangePanel>().Close();
            UIManager.GetUIPanel<OnHookAwardPanel>().Close();
            UIManager.GetUIPanel<OnHookWindowPanel>().Close();
            UIManager.GetUIPanel<CollectionPanel>().Close();
            UIManager.GetUIPanel<ActivityPanel>().Close();
            // The role's month card (kept on the client's role) is the warehouse test's alone.
            var role = PlayerDataHolder.GetPlayerFromUid(uid);
            if (role != null) role.MonthCardTime = 0;
            // The HUD's slides back (a few beats after a full screen closes) run while it is there.
            for (int i = 0; i < 5; i++) Timer.Update(0f, 0f);
            // The base teardown runs last, after the panels and timers that depend on the entered
            // role.
            base.Dispose();
        }

        // Enters with the role (its info and bag as given) and opens the backpack, as the B key does.
        BackPackPanel openBag(Proto_PlayerInfo player, params Proto_ItemData[] items)
        {
            // The server's tables are set before enter(), so the role's info and bag arrive with
            // the entry.
            game.Players[uid] = player;
            game.Bags[uid] = new List<Proto_ItemData>(items);
            enter();
            var bag = UIManager.GetUIPanel<BackPackPanel>();
            bag.Open();
            Assert.True(RunUntil(() => bag.eUIState == EUIState.IsReady));
            return bag;
        }

        [Fact]
        public void ItemInfoOffersOnlyTheButtonsOfTheItemsKindAndTheCellAnItemLeavesShowsNoLabel()
        {
            // As the test uses them, cells[0] is the potion at Index 8, cells[1] the appraised
            // sword at 9 and cells[2] the unappraised sword at 10.
            var bag = openBag(new Proto_PlayerInfo { Uid = uid, Level = 5, ItemGridNum = 28 },
                new Proto_ItemData { Index = 8, Id = 1001, Type = 43, Name = "回复药水", Pile = 5, UseFlag = true, TypeUseFlag = true, Flg = Proto.PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL },
                new Proto_ItemData { Index = 9, Id = 2001, Type = 0, Name = "铁剑", Pile = 1, UseFlag = true, Equip = new Proto_EquipData { AttackPower = 12 }, Flg = Proto.PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL | Proto.PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_IS_EQUIP, MinDurable = 100, MaxDurable = 100 },
                new Proto_ItemData { Index = 10, Id = 2001, Type = 0, Name = "铁剑", Pile = 1, UseFlag = true, Flg = Proto.PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_IS_EQUIP, MinDurable = 50, MaxDurable = 100 });
            var cells = bag.m_ChildBackPackPanel.m_Com_Back.m_Com_Items;
            var info = UIManager.GetUIPanel<ItemInfoPanel>();
            cells[0].m_Button.onClick.Invoke();
            Assert.True(RunUntil(() => info.eUIState == EUIState.IsReady));
            // The usable potion shows Use only; the equip and put-in buttons stay hidden.
            Assert.Equal((true, false, false), (info.m_Btn_Use.gameObject.activeInHierarchy, info.m_Btn_EquipUse.gameObject.activeInHierarchy, info.m_Btn_Putin.gameObject.activeInHierarchy));

            // Unidentified, an equipment offers identifying; its drop-down (repair) stays closed.
            cells[2].m_Button.onClick.Invoke();
            Assert.True(RunUntil(() => info.m_Btn_Appraisal.gameObject.activeInHierarchy));
            Assert.Equal((false, false), (info.m_Btn_Repair.gameObject.activeInHierarchy, info.m_Btn_EquipDiscard2.gameObject.activeInHierarchy));
            // The appraised sword offers EquipUse, with neither Use nor Split, and its cell shows
            // a label.
            cells[1].m_Button.onClick.Invoke();
            Assert.True(RunUntil(() => info.m_Btn_EquipUse.gameObject.activeInHierarchy));
            Assert.Equal((false, false), (info.m_Btn_Use.gameObject.activeInHierarchy, info.m_Btn_Split.gameObject.activeInHierarchy));
            Assert.True(cells[1].m_Txt_Label.gameObject.activeInHierarchy);
            // Worn, the sword leaves its bag cell: the cell's label goes with it.
            info.m_Btn_EquipUse.onClick.Invoke();
            // The bag redraws a few beats after its data changes.
            Assert.True(RunUntil(() => { Timer.Update(0f, 0f); return !cells[1].m_Txt_Label.gameObject.activeInHierarchy; }));
        }

        [Fact]
        public void ItemInfoOfAnItemTheTablesDoNotKnowStillOffersItsButtons()
        {
            // An Id the tables lack: the name shown is the one the item data carries, Use still
            // shows and batch use stays hidden.
            var bag = openBag(new Proto_PlayerInfo { Uid = uid, Level = 5, ItemGridNum = 28 },
                new Proto_ItemData { Index = 8, Id = 987654, Type = 43, Name = "新药水", Pile = 1, UseFlag = true, TypeUseFlag = true, Flg = Proto.PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL });
            var info = UIManager.GetUIPanel<ItemInfoPanel>();
            bag.m_ChildBackPackPanel.m_Com_Back.m_Com_Items[0].m_Button.onClick.Invoke();
            Assert.True(RunUntil(() => info.eUIState == EUIState.IsReady));
            Assert.Equal(("新药水", true, false), (info.m_Txt_Name.text, info.m_Btn_Use.gameObject.activeInHierarchy, info.m_Btn_BatchUse.gameObject.activeInHierarchy));
        }

        [Fact]
        public void TheWarehouseTabShowsTheBanksMoneyAndOnceTheBagClosesTheServersBankWindowOpens()
        {
            // Bank gold is seeded on the server before entering, and the warehouse tab shows it as
            // "900".
            game.BankGold[uid] = 900;
            // PrivilegeTime at int.MaxValue gives the role the month card this test relies on;
            // Dispose clears it from the client's role afterwards.
            var bag = openBag(new Proto_PlayerInfo { Uid = uid, Level = 5, ItemGridNum = 28, PrivilegeTime = int.MaxValue });
            bag.m_Tog_Tab_2.isOn = true;
            var warehouse = UIManager.GetChildPanel<ChildWareHousePanel>();
            Assert.True(RunUntil(() => warehouse.eUIState == EUIState.IsReady && warehouse.m_Txt_Gold.text == "900"));

            // With the bag closed, the server's bank push naming the "Bank" window is what opens
            // BankPanel.
            bag.Close();
            game.Push(LSSPROTO.LSSPROTO_BANK_FUNC, new Proto_SC_Bank { Type = "更新魔币", OpenWindow = "Bank", Gold = 900, KUid = uid });
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<BankPanel>()));
        }

        [Fact]
        public void WithAMonthCardTheBagsMoreAreaAsksTheServerForTheRemoteWarehouse()
        {
            var bag = openBag(new Proto_PlayerInfo { Uid = uid, Level = 5, ItemGridNum = 28, PrivilegeTime = int.MaxValue });
            var child = bag.m_ChildBackPackPanel;
            child.m_Btn_More.onClick.Invoke();
            child.m_Btn_PresonBank.onClick.Invoke();
            // The remote warehouse is asked for as an LSSPROTO_ACTIVITY_FUNC message whose Type
            // names it; Received is locked because it fills as messages arrive.
            Assert.True(RunUntil(() => { lock (game.Received) return game.Received.Any(r => r.Key == LSSPROTO.LSSPROTO_ACTIVITY_FUNC && Proto_CS_Activity.Parser.ParseFrom(r.Value).Type == "远程个人仓库"); }));
        }

        [Fact]
        public void TheAccountBankOnTheServersWordKeepsCoinsAndAnItemForTheAccount()
        {
            openBag(new Proto_PlayerInfo { Uid = uid, UnbindMagicCoin = 80, ItemGridNum = 28 },
                new Proto_ItemData { Index = 8, Id = 1001, Type = 43, Name = "回复药水", Pile = 5, UseFlag = true }).Close();
            // Sent on the account bank channel, the same Proto_SC_Bank message opens BankPanel
            // under the account title.
            game.Push(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC, new Proto_SC_Bank { Type = "更新魔币", OpenWindow = "Bank", KUid = uid });
            var panel = UIManager.GetUIPanel<BankPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("账户仓库", panel.m_Txt_Title.text);
            panel.m_Inp_Gold.text = "50";
            // SendGold returns true once the deposit of the typed 50 is sent; the role's unbound
            // coins then drop from 80 to 30 and the bank shows 50.
            Assert.True(panel.SendGold("存魔币"));
            Assert.True(RunUntil(() => panel.m_Txt_Gold.text == "50" && PlayerDataHolder.GetPlayerFromUid(uid).unBindGold == 30));
            // The potion clicked in the bag's list goes to the account's bank.
            var cell = new Com_Item();
            cell.InitGeneralObjects(panel.m_Obj_BagItems.transform.GetChild(0).gameObject);
            cell.m_Button.onClick.Invoke();
            // The potion's count falls to 0 and the first bank cell becomes active.
            Assert.True(RunUntil(() => PlayerDataHolder.GetItemCount(uid, 1001) == 0 && panel.m_Obj_BankItems.transform.GetChild(0).gameObject.activeSelf));
            // The server's account tables are keyed by the account, not the role uid, and end
            // holding the 50 coins and the potion.
            Assert.Equal((50L, 1001), (game.AccountBankGold["13800000000"], game.AccountBankItems["13800000000"][0].Id));
        }

        [Fact]
        public void AnExchangeAtTheServersRateMovesBothBalances()
        {
            // At rate 10, 25 gold buys 2 whole crystal for 20 gold: gold goes 100 to 80 and
            // crystal 5 to 7, shown as "80 / 7".
            game.CrystalRate = 10;
            game.Players[uid] = new Proto_PlayerInfo { Uid = uid, Gold = 100, Crystal = 5 };
            enter();
            // The exchange panel opens on the server's push, not through a client call.
            game.Push(LSSPROTO.LSSPROTO_CURRENCY_EXCHANGE_FUNC, new Proto_SC_CurrencyExchange { KUid = uid });
            var panel = UIManager.GetUIPanel<CurrencyExchangePanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            panel.m_Inp_Num.text = "25";
            panel.m_Btn_Gold.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_Txt_Have.text == "80 / 7"));
        }

        [Fact]
        public void TheOnHookWindowShowsItsRewardsAndStops()
        {
            enter();
            // The start sits 60 seconds back on the server clock, and the award panel shows it as
            // local HH:mm:ss.
            int start = (int)TimeManager.GetServerTime() - 60;
            // The server holds two rewards, which the award panel counts as "2".
            game.OnHooks[uid] = new Proto_SC_AutoBattle { StartTime = start, RewardList = { new Proto_AutoBattle_Reward(), new Proto_AutoBattle_Reward() } };
            game.Push(LSSPROTO.LSSPROTO_AUTOBATTLE_FUNC, new Proto_SC_AutoBattle { Type = "开始挂机", KUid = uid });
            var window = UIManager.GetUIPanel<OnHookWindowPanel>();
            Assert.True(RunUntil(() => window.eUIState == EUIState.IsReady));
            window.m_Btn_Award.onClick.Invoke();
            var awards = UIManager.GetUIPanel<OnHookAwardPanel>();
            Assert.True(RunUntil(() => awards.eUIState == EUIState.IsReady && awards.m_Txt_Count.text == "2"));
            Assert.Equal(System.DateTimeOffset.FromUnixTimeSeconds(start).ToLocalTime().ToString("HH:mm:ss"), awards.m_Txt_Time.text);
            // Stop ends the on-hook, and the window closes some frames later.
            window.m_Btn_Stop.onClick.Invoke();
            Assert.True(RunUntil(() => !UIManager.IsPanleOpen<OnHookWindowPanel>()));
        }

        [Fact]
        public void GatheringOpensOnTheRolesDataAndTheNewYearExchangeTakesTheTablesPiecesThenItsCrystal()
        {
            // Level 40 and ten crystal, with 15 pieces of item 1001 in the bag.
            game.Players[uid] = new Proto_PlayerInfo { Uid = uid, Level = 40, Crystal = 10 };
            game.Bags[uid] = new List<Proto_ItemData> { new Proto_ItemData { Index = 8, Id = 1001, Type = 43, Pile = 15, UseFlag = true } };
            // Activity 30 is both listed and given a page, so OpenActivity can open its gather
            // child panel.
            game.Activities.Add(new Proto_ActivityTitleData { Id = 30, Name = "元旦快乐" });
            game.ActivityPages[30] = new Proto_SC_Activity { Type = "元旦快乐", ActivityId = 30 };
            enter();
            Manager<CollectionManager>.Instance.Open(uid);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<CollectionPanel>()));

            Manager<ActivityManager>.Instance.OpenActivity();
            var gather = UIManager.GetChildPanel<GatherChildPanel>();
            Assert.True(RunUntil(() => gather.eUIState == EUIState.IsReady));
            // The paid cost, ten crystal (a currency award), shows green while the role holds its ten.
            Assert.Equal("<color=#5BA028>10</color>", gather.m_Com_ExpendItem.m_Txt_Count.text);
            // The table's row: three free exchanges take five pieces each for its award, the fourth its ten crystal.
            foreach (var (made, left) in new[] { (1, 10), (2, 5), (3, 0), (4, 0) })
            {
                // Requests are counted before the click, so the wait needs a new request sent and
                // a limit text that reads the made count.
                int asked = game.Received.Count;
                gather.m_Btn_Buy.onClick.Invoke();
                Assert.True(RunUntil(() => game.Received.Count > asked && gather.m_Txt_BuyDesc.text.StartsWith($"今日限购:{made}/")));
                Assert.True(RunUntil(() => PlayerDataHolder.GetItemCount(uid, 1001) == left && PlayerDataHolder.GetItemCount(uid, 1003) == made));
            }
            // Once the free exchanges are used up, the buy hint names the crystal exchange and the
            // role's crystal is spent.
            Assert.Equal("钻石兑换", gather.m_Txt_BuyHint.text);
            Assert.Equal(0, PlayerDataHolder.GetPlayerFromUid(uid).crystal);
        }
    }
}
