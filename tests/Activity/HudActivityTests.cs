using System.Linq;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Activity
{
    /// <summary>
    /// The activities that the HUD's own buttons ask the server for, once the account's role is in: the diglett lottery
    /// and the hundred dojo, on the game server stand-in's data for that role.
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
            Assert.True(RunUntil(() => hud.eUIState == EUIState.IsReady));
            return hud;
        }

        [Fact]
        public void DiglettLotteryOpensOnTheServersDataAndATicketBoughtIsInTheLogItSendsLater()
        {
            var hud = enterWith(() => game.Players[role] = new Proto_PlayerInfo { Uid = role, Name = "勇者" });
            var panel = UIManager.GetUIPanel<DiglettLotteryPanel>();
            hud.m_Btn_DiglettLottery.onClick.Invoke();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady && panel.m_Txt_BuyLeft.text == "可购买：<color=#F18F10>5</color>/5次"));

            panel.m_Btn_Buy.onClick.Invoke();
            var confirm = UIManager.GetUIPanel<SuppressBossHintPanel>();
            Assert.True(RunUntil(() => confirm.eUIState == EUIState.IsReady));
            confirm.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_Txt_BuyLeft.text == "可购买：<color=#F18F10>4</color>/5次"));
            panel.Close();

            // Opened again, the server's log names the buyer.
            hud.m_Btn_DiglettLottery.onClick.Invoke();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady
                && panel.m_URollv_ScrollView.content.GetComponentsInChildren<TMPro.TextMeshProUGUI>().Any(t => t.text.Contains("勇者"))));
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
            RunUntil(() => false, 1);
            Assert.DoesNotContain(game.Received.ToList(), r => r.Key == LSSPROTO.LSSPROTO_ACTIVITY_FUNC && Proto_CS_Activity.Parser.ParseFrom(r.Value).Type == "活动列表");

            foreach (var id in new[] { 25, 27 })
                game.Push(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, new Proto_SC_Activity { Type = "主动活动推送", ActivityId = id, KUid = role });
            Assert.True(RunUntil(() => Manager<ActivityManager>.Instance.OpenActivityDic.ContainsKey(27)));
            hud.m_Btn_LuBi.onClick.Invoke();
            Assert.True(RunUntil(() => UIManager.GetChildPanel<GiftBagChildPanel>().eUIState == EUIState.IsReady));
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
        public void HundredDojoShowsTheRolesStarsAndADayAwardItsStarsReachIsClaimed()
        {
            var hud = enterWith(() => game.Dojo[role] = new Proto_SC_HundredLayerBattle { Layer = 3, DayStar = 4 });
            var panel = UIManager.GetUIPanel<HunderdDoJoPanel>();
            hud.m_Btn_DoJo.onClick.Invoke();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("4", panel.m_Txt_DailyTotal.text);

            // 3 stars are reached, 6 are not: only the first claim comes back claimed.
            panel.m_Com_StarProgress2.m_Btn_Award.onClick.Invoke();
            panel.m_Com_StarProgress1.m_Btn_Award.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_Com_StarProgress1.m_Obj_Open.activeSelf));
            Assert.False(panel.m_Com_StarProgress2.m_Obj_Open.activeSelf);
            panel.Close();
        }

        [Fact]
        public void ALuckyCrystalDrawLandsInTheWarehouseAndComesOutIntoTheBag()
        {
            var hud = enterWith(() => game.Players[role] = new Proto_PlayerInfo { Uid = role, Crystal = 15, ItemGridNum = 28 });
            hud.m_Btn_LuckCrystal.onClick.Invoke();
            var panel = UIManager.GetUIPanel<LuckCrystalPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            panel.m_Btn_OpenOne.onClick.Invoke();
            Assert.True(RunUntil(() => UIManager.GetChildPanel<LuckCrystalChildPanel>().eUIState == EUIState.IsReady && PlayerDataHolder.GetPlayerFromUid(role).crystal == 5));
            int drawn = game.CrystalHouses[role][0].Item.Id;

            // The warehouse's first slot holds the draw; taken out through its item info, it is in the bag.
            panel.m_Btn_WareHouse.onClick.Invoke();
            var warehouse = UIManager.GetUIPanel<LuckCrystalWarehousePanel>();
            Assert.True(RunUntil(() => warehouse.eUIState == EUIState.IsReady));
            warehouse.m_URollv_Warehouse.GetComponent<SuperScrollView.LoopListView2>().GetShownItemByItemIndex(0).GetComponentsInChildren<CustomButton>().First(b => b.name == "Com_Item0").onClick.Invoke();
            var info = UIManager.GetUIPanel<ItemInfoPanel>();
            Assert.True(RunUntil(() => info.eUIState == EUIState.IsReady));
            info.m_Btn_TakeOut.onClick.Invoke();
            Assert.True(RunUntil(() => PlayerDataHolder.GetItemDatasFromUid(role)[8]?.data?.Id == drawn));
            Assert.Empty(game.CrystalHouses[role]);
            warehouse.Close();
            panel.Close();
        }

        [Fact]
        public void ADrawTheRoleCannotPayIsNotAsked()
        {
            var hud = enterWith(() => game.Players[role] = new Proto_PlayerInfo { Uid = role, Crystal = 5 });
            hud.m_Btn_LuckCrystal.onClick.Invoke();
            var panel = UIManager.GetUIPanel<LuckCrystalPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            panel.m_Btn_OpenOne.onClick.Invoke();
            RunUntil(() => false, 1);
            Assert.DoesNotContain(game.Received.ToList(), r => r.Key == LSSPROTO.LSSPROTO_CRYSTAL_HOUSE_FUNC);
            panel.Close();
        }

        [Fact]
        public void TheAdventurerPassShownOnEnteringOpensClaimsALevelsRewardAndBuysALevel()
        {
            var hud = enterWith(() =>
            {
                game.Players[role] = new Proto_PlayerInfo { Uid = role, Level = 35, Crystal = 15 };
                game.BattlePasses[role] = new Proto_SC_BattlePassAdventure { Enable = true, Needlv = 10, Endtime = 2000000000, GodId = 1, Level = 1, Exp = 100 };
            });
            Assert.True(RunUntil(() => hud.m_Btn_Token.gameObject.activeSelf));
            hud.m_Btn_Token.onClick.Invoke();
            var panel = UIManager.GetUIPanel<AdventurerPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));

            // Level 1's claim (the one level reached) gives its free prize, 500 coins.
            panel.m_GRoll_ItemList.GetComponent<UnityEngine.UI.ScrollRect>().content.GetComponentsInChildren<CustomButton>().First(b => b.name == "Btn_GetAwards").onClick.Invoke();
            Assert.True(RunUntil(() => PlayerDataHolder.GetPlayerFromUid(role).unBindGold == 500 && Manager<ActivityManager>.Instance.AdventurerData.GetsFree[1]));

            // A level bought for 10 crystal.
            panel.m_Btn_BuyLevel.onClick.Invoke();
            var buy = UIManager.GetUIPanel<AdventurerBuyLevelPanel>();
            Assert.True(RunUntil(() => buy.eUIState == EUIState.IsReady));
            buy.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_Txt_Level.text == "2" && PlayerDataHolder.GetPlayerFromUid(role).crystal == 5));
            for (int i = 0; i < 4; i++) Timer.Update(0.5f, 0.5f);   // the list's scroll, frames after it shows
            panel.Close();
        }
    }
}
