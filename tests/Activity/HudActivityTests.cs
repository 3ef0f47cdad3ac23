using System.Linq;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Activity
{
    /// <summary>
    /// The activities that the HUD's own buttons ask the server for, once the account's role is in: the diglett lottery,
    /// the brave trial, the bounty and the hundred dojo, on the game server stand-in's data for that role.
    /// </summary>
    [Collection("Engine")]
    public class HudActivityTests : Tests.Battle.BattleWorld
    {
        readonly string role = AccountServiceStandIn.RoleOf("13800000000");

        MapSidebarPanel enterWith(System.Action data)
        {
            data();
            enter();
            var hud = UIManager.GetUIPanel<MapSidebarPanel>();
            // Waiting for the sidebar to be ready makes its buttons usable by the caller; a false
            // result fails the test here instead of at a later click.
            Assert.True(RunUntil(() => hud.eUIState == EUIState.IsReady));
            return hud;
        }

        [Fact]
        public void DiglettLotteryOpensOnTheServersDataAndATicketBoughtIsInTheLogItSendsLater()
        {
            // The name given here is what the lottery log is searched for after reopening.
            var hud = enterWith(() => game.Players[role] = new Proto_PlayerInfo { Uid = role, Name = "勇者" });
            var panel = UIManager.GetUIPanel<DiglettLotteryPanel>();
            hud.m_Btn_DiglettLottery.onClick.Invoke();
            // Ready alone only means the panel is shown; the buy-count text, colour markup
            // included, turns to 5 of 5 only once the server's data has been applied.
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady && panel.m_Txt_BuyLeft.text == "可购买：<color=#F18F10>5</color>/5次"));

            // The buy does not send at once: it opens a confirmation panel, and only its confirm
            // button goes on to the buy.
            panel.m_Btn_Buy.onClick.Invoke();
            var confirm = UIManager.GetUIPanel<SuppressBossHintPanel>();
            Assert.True(RunUntil(() => confirm.eUIState == EUIState.IsReady));
            confirm.m_Btn_Confirm.onClick.Invoke();
            // The count going from 5 to 4 is the client applying the server's answer to the
            // confirmed buy.
            Assert.True(RunUntil(() => panel.m_Txt_BuyLeft.text == "可购买：<color=#F18F10>4</color>/5次"));
            panel.Close();

            // Opened again, the server's log names the buyer.
            hud.m_Btn_DiglettLottery.onClick.Invoke();
            // The wait ends only when some text under the log's scroll content contains the
            // buyer's name, so the log has both arrived and been laid out.
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady
                && panel.m_URollv_ScrollView.content.GetComponentsInChildren<TMPro.TextMeshProUGUI>().Any(t => t.text.Contains("勇者"))));
            // After closing and reopening, the count still stands at 4 rather than going back to
            // 5.
            Assert.Equal("可购买：<color=#F18F10>4</color>/5次", panel.m_Txt_BuyLeft.text);
            panel.Close();
        }

        [Fact]
        public void TheGiftPackAndDoubleTwelveButtonsOpenTheirPagesOnceTheServerHasOpenedThem()
        {
            var hud = enterWith(() =>
            {
                game.Activities.Add(new Proto_ActivityTitleData { Id = 25, Name = "超值礼包" });
                game.ActivityPages[25] = new Proto_SC_Activity { Type = "露比礼包", ActivityId = 25 };
                game.Activities.Add(new Proto_ActivityTitleData { Id = 27, Name = "每日特惠" });
                game.ActivityPages[27] = new Proto_SC_Activity { Type = "每日特惠", ActivityId = 27 };
            });
            hud.m_Btn_LuBi.onClick.Invoke();   // not opened yet: nothing is asked
            // The condition never holds, so this only lets the run go on for the bound given by
            // the second argument, long enough for any request to be sent.
            RunUntil(() => false, 1);
            // Received is copied with ToList before the predicate walks it; each entry's key is
            // the protocol id and its value the raw request body, parsed here to read its type.
            Assert.DoesNotContain(game.Received.ToList(), r => r.Key == LSSPROTO.LSSPROTO_ACTIVITY_FUNC && Proto_CS_Activity.Parser.ParseFrom(r.Value).Type == "活动列表");

            // Each push marks one id opened for this role, on the same function id the client uses
            // for activities.
            foreach (var id in new[] { 25, 27 })
                game.Push(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, new Proto_SC_Activity { Type = "主动活动推送", ActivityId = id, KUid = role });
            // The wait is on the manager's open list, not on a panel, since the button is clicked
            // again only after the open state has reached the client.
            Assert.True(RunUntil(() => Manager<ActivityManager>.Instance.OpenActivityDic.ContainsKey(27)));
            hud.m_Btn_LuBi.onClick.Invoke();
            Assert.True(RunUntil(() => UIManager.GetChildPanel<GiftBagChildPanel>().eUIState == EUIState.IsReady));
            // The gift pack page is a child of ActivityPanel; closing the parent before the next
            // button keeps the next check on a freshly opened page.
            UIManager.GetUIPanel<ActivityPanel>().Close();
            hud.m_Btn_Shuang11.onClick.Invoke();
            Assert.True(RunUntil(() => UIManager.GetChildPanel<PushGiftChildPanel>().eUIState == EUIState.IsReady));
            UIManager.GetUIPanel<ActivityPanel>().Close();
        }

        [Fact]
        public void TheUpgradeButtonOpensTheLevelRushWithItsRanking()
        {
            var hud = enterWith(() =>
            {
                game.Players[role] = new Proto_PlayerInfo { Uid = role, Name = "勇者", Level = 5 };
                // The page carries an end time, the role's rank 1 and a one-entry ranking whose
                // name is the role's; the panel text checked below shows that name.
                var page = new Proto_SC_Activity { Type = "开服冲级活动信息", ActivityId = 21, Endtime = 2000000000, MyRank = 1, RankList = new Proto_SC_Activity.Types.RankList() };
                page.RankList.List.Add(new Proto_RankInfo { Name = "勇者", Job = "剑士", Score = 5, Cdkey = role });
                game.ActivityPages[21] = page;
            });
            hud.m_Btn_Upgrade.onClick.Invoke();
            var panel = UIManager.GetUIPanel<UpgradeActivityPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("勇者", panel.m_Txt_OnerTwoText.text);
            panel.Close();
        }

        [Fact]
        public void BraveTrialIsBoughtForItsPriceAndSpentByAChallenge()
        {
            // Level 35 and 500 crystal; the trial's try count starts at 0.
            var hud = enterWith(() => game.Players[role] = new Proto_PlayerInfo { Uid = role, Name = "勇者", Level = 35, Crystal = 500 });
            var panel = UIManager.GetUIPanel<BraveTrialPanel>();
            hud.m_Btn_Trial.onClick.Invoke();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady && panel.m_Txt_LeftNum.text == "0次"));

            panel.m_Btn_Buy.onClick.Invoke();
            var confirm = UIManager.GetUIPanel<SuppressBossHintPanel>();
            Assert.True(RunUntil(() => confirm.eUIState == EUIState.IsReady));
            confirm.m_Btn_Confirm.onClick.Invoke();
            // 0 tries become 1 after the confirmed buy, and the crystal goes from 500 to 490, so
            // one try costs 10 here.
            Assert.True(RunUntil(() => panel.m_Txt_LeftNum.text == "1次"));
            Assert.Equal(490, PlayerDataHolder.GetPlayerFromUid(role).crystal);
            panel.m_Btn_Enter.onClick.Invoke();
            // Entering spends the bought try, so the role's trial count goes back from 1 to 0 once
            // the server answers.
            Assert.True(RunUntil(() => PlayerDataHolder.GetPlayerFromUid(role).HeroTrials == 0));
        }

        [Fact]
        public void BountyShowsTheRolesTasksAndTakesASubmittedItem()
        {
            var hud = enterWith(() =>
            {
                game.Players[role] = new Proto_PlayerInfo { Uid = role, Name = "勇者", Level = 35 };
                // One bag item at index 8 (id 1001, pile 5, usable); the submission below picks
                // that same index.
                game.Bags[role] = new System.Collections.Generic.List<Proto_ItemData> { new Proto_ItemData { Index = 8, Id = 1001, Type = 43, Pile = 5, UseFlag = true } };
            });
            var panel = UIManager.GetUIPanel<BountyOfferedPanel>();
            hud.m_Btn_BountyOffered.onClick.Invoke();
            // 0 of 3 tasks done, in colour markup, once the role's bounty data has arrived.
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady && panel.m_Txt_Progress.text == "<color=#FF7E56>0</color>/3"));

            // The first button named Btn_Submit in the task list's content is used, so the first
            // task row shown is the one submitted.
            panel.m_URollv_LeftScrollView.content.GetComponentsInChildren<CustomButton>().First(b => b.name == "Btn_Submit").onClick.Invoke();
            var picker = UIManager.GetUIPanel<ItemSelectPanel>();
            Assert.True(RunUntil(() => picker.eUIState == EUIState.IsReady));
            // Choose takes the bag index, 8 as set up above.
            picker.Choose(8);
            picker.m_Btn_Submit.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_Txt_Progress.text == "<color=#FF7E56>1</color>/3"));
            // After the submission the item at index 8 reads useFlag 0, where it was set up
            // usable.
            Assert.Equal(0, PlayerDataHolder.GetItemDatasFromUid(role)[8].useFlag);
            panel.Close();
        }

        [Fact]
        public void BountyBelowItsLevelTellsTheLevelAndAsksNothing()
        {
            // Level 5 is below the 10 that the tip checked below names.
            var hud = enterWith(() => game.Players[role] = new Proto_PlayerInfo { Uid = role, Name = "勇者", Level = 5 });
            hud.m_Btn_BountyOffered.onClick.Invoke();
            // The tip is read straight after the click with no wait, so the level check is done in
            // the click itself.
            Assert.Equal("10级开放悬赏任务", Manager<NotifyManager>.Instance.Tips.Last());
            // No bounty request of any kind is in Received; here the list is walked under its own
            // lock rather than copied.
            lock (game.Received) Assert.DoesNotContain(game.Received, r => r.Key == LSSPROTO.LSSPROTO_TRUST_FUNC);
        }

        [Fact]
        public void HundredDojoShowsTheRolesStarsAndADayAwardItsStarsReachIsClaimed()
        {
            // Layer 3 and 4 day stars; the daily total text must read 4.
            var hud = enterWith(() => game.Dojo[role] = new Proto_SC_HundredLayerBattle { Layer = 3, DayStar = 4 });
            var panel = UIManager.GetUIPanel<HunderdDoJoPanel>();
            hud.m_Btn_DoJo.onClick.Invoke();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("4", panel.m_Txt_DailyTotal.text);

            // 3 stars are reached, 6 are not: only the first claim comes back claimed.
            panel.m_Com_StarProgress2.m_Btn_Award.onClick.Invoke();
            // Chest 2 is clicked before chest 1, yet once chest 1 shows open, chest 2 still does
            // not: only the chest whose stars are reached is marked claimed.
            panel.m_Com_StarProgress1.m_Btn_Award.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_Com_StarProgress1.m_Obj_Open.activeSelf));
            Assert.False(panel.m_Com_StarProgress2.m_Obj_Open.activeSelf);
            panel.Close();
        }

        [Fact]
        public void ADojoSweepWithEnoughCrystalIsPaidPassesItsGradeAndGivesItsAwardsAndOneWithTooLittleIsNotSent()
        {
            var hud = enterWith(() =>
            {
                // 3 crystal, enough for one 2-crystal sweep and not for a second.
                game.Players[role] = new Proto_PlayerInfo { Uid = role, Name = "勇者", Crystal = 3 };
                game.Dojo[role] = new Proto_SC_HundredLayerBattle { Layer = 5, Mayer = 15 };
            });
            var panel = UIManager.GetUIPanel<HunderdDoJoPanel>();
            var box = UIManager.GetUIPanel<MessageClientBoxPanel>();
            hud.m_Btn_DoJo.onClick.Invoke();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));

            // One sweep is a click on the row's fast-clean button, a wait for the message box,
            // then its confirm; it does not wait for the answer.
            void sweep(Com_DoJoItem item)
            {
                item.m_Btn_FastClean.onClick.Invoke();
                Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
                box.m_Btn_Confirm.onClick.Invoke();
            }

            // Layers 6-10 cost 2 crystal of the 3: the sweep passes them and gives their row's awards (500 coins, a 回复药水).
            // Layers 11-15 then find 1: refused, nothing sent.
            sweep(panel.m_Com_DoJoItem1);
            // The row shows passed and the crystal count falls from 3 to 1 once the server's reply
            // has been applied.
            Assert.True(RunUntil(() => panel.m_Com_DoJoItem1.m_Obj_Passed.activeSelf && Manager<RoleManager>.Instance.GetCurrenyNum(role, Proto.PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL) == 1));
            // The awards arrive as the role's coins at 500 and item 1001 at bag index 8; the null
            // checks keep the wait going while that slot is still empty.
            Assert.True(RunUntil(() => PlayerDataHolder.GetPlayerFromUid(role).unBindGold == 500 && PlayerDataHolder.GetItemDatasFromUid(role)[8]?.data?.Id == 1001));
            sweep(panel.m_Com_DoJoItem2);
            // Read with no wait after the confirm, so the client refuses the second sweep itself,
            // 1 crystal against the 2 it needs.
            Assert.Equal("您身上的水晶不足2", Manager<NotifyManager>.Instance.Tips.LastOrDefault());
            RunUntil(() => false, 1);
            Assert.False(panel.m_Com_DoJoItem2.m_Obj_Passed.activeSelf);
            Assert.Single(game.Received.ToList(), r => r.Key == LSSPROTO.LSSPROTO_HUNDRED_LAYER_BATTLE && Proto_CS_HundredLayerBattle.Parser.ParseFrom(r.Value).Type == "百人扫荡");
            panel.Close();
        }

        // The role's daily tasks (sent on entering, 25 of the day's points) and the HUD's daily task screen on them.
        DailyActivityTaskPanel openDailyTasks()
        {
            var hud = enterWith(() =>
            {
                game.Players[role] = new Proto_PlayerInfo { Uid = role, UnbindMagicCoin = 3000 };
                // 25 day points and task 101 done twice; the panel's total text must show that 25
                // before it is returned.
                game.DailyTasks[role] = new Proto_SC_DailyActivityEx { DayActivePoint = 25, TaskInfo = { [0] = new Proto_DailyTaskInfo { Id = 101, FinishTimes = 2 } } };
            });
            hud.m_Btn_DailyTask.onClick.Invoke();
            var panel = UIManager.GetUIPanel<DailyActivityTaskPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady && panel.m_Txt_DailyTotal.text == "25"));
            return panel;
        }

        [Fact]
        public void DailyTasksShowTheRolesPointsAndAChestTheyReachIsClaimedForItsAward()
        {
            var panel = openDailyTasks();
            panel.m_Com_DailyTaskProgress1.m_Btn_Award.onClick.Invoke();   // 20 points: 200 coins
            // 3,200 is the 3000 coins set up plus the chest's 200, in the comma-grouped form the
            // currency text uses.
            Assert.True(RunUntil(() => panel.m_Com_DailyTaskProgress1.m_Obj_Open.activeSelf && panel.m_Currency.m_Txt_Coins.text == "3,200"));
            panel.Close();
        }

        [Fact]
        public void ADailyChestThePointsDoNotReachShowsItsAwardAndIsNotAskedFor()
        {
            var panel = openDailyTasks();
            // 40 points is more than the 25 the role has.
            panel.m_Com_DailyTaskProgress2.m_Btn_Award.onClick.Invoke();   // 40 points
            Assert.True(RunUntil(() => UIManager.GetUIPanel<ItemInfoPanel>().eUIState == EUIState.IsReady));
            // Instead of a claim, the chest's award is shown in the item info panel, and no daily
            // activity request of any kind is sent.
            Assert.DoesNotContain(game.Received.ToList(), r => r.Key == LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC);
            UIManager.GetUIPanel<ItemInfoPanel>().Close();
            panel.Close();
        }

        [Fact]
        public void ALuckyCrystalDrawLandsInTheWarehouseAndComesOutIntoTheBag()
        {
            var hud = enterWith(() =>
            {
                // 15 crystal, 28 bag slots and an empty bag.
                game.Players[role] = new Proto_PlayerInfo { Uid = role, Crystal = 15, ItemGridNum = 28 };
                game.Bags[role] = new System.Collections.Generic.List<Proto_ItemData>();
            });
            hud.m_Btn_LuckCrystal.onClick.Invoke();
            var panel = UIManager.GetUIPanel<LuckCrystalPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            panel.m_Btn_OpenOne.onClick.Invoke();
            // The draw's result panel opens and the crystal goes from 15 to 5, so one draw costs
            // 10.
            Assert.True(RunUntil(() => UIManager.GetChildPanel<LuckCrystalChildPanel>().eUIState == EUIState.IsReady && PlayerDataHolder.GetPlayerFromUid(role).crystal == 5));
            int drawn = game.CrystalHouses[role][0].Item.Id;

            // The warehouse's first slot holds the draw; taken out through its item info, it is in the bag.
            panel.m_Btn_WareHouse.onClick.Invoke();
            var warehouse = UIManager.GetUIPanel<LuckCrystalWarehousePanel>();
            Assert.True(RunUntil(() => warehouse.eUIState == EUIState.IsReady));
            clickSlot(warehouse, 0);
            var info = UIManager.GetUIPanel<ItemInfoPanel>();
            Assert.True(RunUntil(() => info.eUIState == EUIState.IsReady));
            info.m_Btn_TakeOut.onClick.Invoke();
            Assert.True(RunUntil(() => PlayerDataHolder.GetItemDatasFromUid(role)[8]?.data?.Id == drawn && game.CrystalHouses[role].Count == 0));
            warehouse.Close();
            panel.Close();
        }

        // A click on the k-th slot of the warehouse's first page.
        static void clickSlot(LuckCrystalWarehousePanel warehouse, int k) =>
            warehouse.m_URollv_Warehouse.GetComponent<SuperScrollView.LoopListView2>().GetShownItemByItemIndex(0).GetComponentsInChildren<CustomButton>().First(b => b.name == "Com_Item" + k).onClick.Invoke();

        // The warehouse of a role with an empty bag, holding two items (store Index 1 and 2), opened from the lucky crystal.
        (LuckCrystalPanel, LuckCrystalWarehousePanel) openWarehouseOfTwo()
        {
            var hud = enterWith(() =>
            {
                game.Players[role] = new Proto_PlayerInfo { Uid = role, ItemGridNum = 28 };
                game.Bags[role] = new System.Collections.Generic.List<Proto_ItemData>();
                // Two warehouse entries, ids 1001 at store index 1 and 1002 at store index 2.
                game.CrystalHouses[role] = new System.Collections.Generic.List<Proto_CrystalHouseItem>
                {
                    new Proto_CrystalHouseItem { Index = 1, Item = new Proto_ItemData { Id = 1001, Pile = 1, UseFlag = true } },
                    new Proto_CrystalHouseItem { Index = 2, Item = new Proto_ItemData { Id = 1002, Pile = 1, UseFlag = true } },
                };
            });
            hud.m_Btn_LuckCrystal.onClick.Invoke();
            var panel = UIManager.GetUIPanel<LuckCrystalPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            panel.m_Btn_WareHouse.onClick.Invoke();
            var warehouse = UIManager.GetUIPanel<LuckCrystalWarehousePanel>();
            Assert.True(RunUntil(() => warehouse.eUIState == EUIState.IsReady));
            return (panel, warehouse);
        }

        [Fact]
        public void AWarehouseUpdateDuringSelectionDropsTheSelectedPositions()
        {
            var (panel, warehouse) = openWarehouseOfTwo();

            // The second item is picked for deletion; then the server's warehouse holds only the first.
            warehouse.m_Btn_Del.onClick.Invoke();
            // With delete mode on, the click on slot 1 selects the second item for deletion
            // instead of opening its info.
            clickSlot(warehouse, 1);
            // The push has Clear set and holds only the first item, so the client replaces its
            // warehouse with that one entry and the selected position no longer exists.
            game.Push(LSSPROTO.LSSPROTO_CRYSTAL_HOUSE_FUNC, new Proto_SC_CrystalHouse { Type = "仓库信息", Clear = true, KUid = role, Items = { game.CrystalHouses[role][0] } });
            RunUntil(() => false, 1);
            warehouse.m_Btn_DelSure.onClick.Invoke();
            RunUntil(() => false, 1);
            // The confirmed delete finds nothing selected, so no delete request goes out.
            Assert.DoesNotContain(game.Received.ToList(), r => r.Key == LSSPROTO.LSSPROTO_CRYSTAL_HOUSE_FUNC && Proto_CS_CrystalHouse.Parser.ParseFrom(r.Value).Type == "仓库删除");
            warehouse.Close();
            panel.Close();
        }

        [Fact]
        public void ATakeOutFromTheItemInfoAfterAWarehouseUpdateTakesTheItemShown()
        {
            var (panel, warehouse) = openWarehouseOfTwo();

            // The second item's info is open when the first leaves the warehouse; its take-out takes the second.
            clickSlot(warehouse, 1);
            var info = UIManager.GetUIPanel<ItemInfoPanel>();
            Assert.True(RunUntil(() => info.eUIState == EUIState.IsReady));
            game.CrystalHouses[role].RemoveAt(0);
            game.Push(LSSPROTO.LSSPROTO_CRYSTAL_HOUSE_FUNC, new Proto_SC_CrystalHouse { Type = "仓库信息", Clear = true, KUid = role, Items = { game.CrystalHouses[role] } });
            RunUntil(() => false, 1);
            info.m_Btn_TakeOut.onClick.Invoke();
            Assert.True(RunUntil(() => PlayerDataHolder.GetItemDatasFromUid(role)[8]?.data?.Id == 1002 && game.CrystalHouses[role].Count == 0));
            warehouse.Close();
            panel.Close();
        }

        [Fact]
        public void ADrawTheRoleCannotPayIsNotAsked()
        {
            // 5 crystal is short of the 10 a draw costs in the test above.
            var hud = enterWith(() => game.Players[role] = new Proto_PlayerInfo { Uid = role, Crystal = 5 });
            hud.m_Btn_LuckCrystal.onClick.Invoke();
            var panel = UIManager.GetUIPanel<LuckCrystalPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            panel.m_Btn_OpenOne.onClick.Invoke();
            RunUntil(() => false, 1);
            // No warehouse-function request of any kind is sent for the refused draw.
            Assert.DoesNotContain(game.Received.ToList(), r => r.Key == LSSPROTO.LSSPROTO_CRYSTAL_HOUSE_FUNC);
            panel.Close();
        }

        [Fact]
        public void TheAdventurerPassShownOnEnteringOpensClaimsALevelsRewardAndBuysALevel()
        {
            var hud = enterWith(() =>
            {
                game.Players[role] = new Proto_PlayerInfo { Uid = role, Level = 35, Crystal = 15 };
                // The pass is enabled, needs level 10 (the role has 35) and stands at level 1 with
                // 100 exp.
                game.BattlePasses[role] = new Proto_SC_BattlePassAdventure { Enable = true, Needlv = 10, Endtime = 2000000000, GodId = 1, Level = 1, Exp = 100 };
            });
            // The token button is shown only once the pass data sent on entering has reached the
            // client.
            Assert.True(RunUntil(() => hud.m_Btn_Token.gameObject.activeSelf));
            hud.m_Btn_Token.onClick.Invoke();
            var panel = UIManager.GetUIPanel<AdventurerPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));

            // Level 1's claim (the one level reached) gives its free prize, 500 coins.
            panel.m_GRoll_ItemList.GetComponent<UnityEngine.UI.ScrollRect>().content.GetComponentsInChildren<CustomButton>().First(b => b.name == "Btn_GetAwards").onClick.Invoke();
            // Besides the 500 coins, the manager's GetsFree entry for level 1 turning true marks
            // that level's free prize claimed.
            Assert.True(RunUntil(() => PlayerDataHolder.GetPlayerFromUid(role).unBindGold == 500 && Manager<ActivityManager>.Instance.AdventurerData.GetsFree[1]));

            // A level bought for 10 crystal.
            panel.m_Btn_BuyLevel.onClick.Invoke();
            var buy = UIManager.GetUIPanel<AdventurerBuyLevelPanel>();
            Assert.True(RunUntil(() => buy.eUIState == EUIState.IsReady));
            buy.m_Btn_Confirm.onClick.Invoke();
            // The pass level text becomes 2 and the crystal goes from 15 to 5, the 10 the bought
            // level costs.
            Assert.True(RunUntil(() => panel.m_Txt_Level.text == "2" && PlayerDataHolder.GetPlayerFromUid(role).crystal == 5));
            for (int i = 0; i < 4; i++) Timer.Update(0.5f, 0.5f);   // the list's scroll, frames after it shows
            panel.Close();
        }
    }
}
