/*
 * Exercises the activity, blind box, daily, red pack, gift, month card and teleport jobs of the
 * client's managers, with no role entered. The constructor builds the UI, picks uid player1,
 * connects NetManager to game on the local port and waits until game has taken the client in, so
 * that pushes reach it. Each test then seeds game's tables or pushes a message. It opens a panel
 * through a manager call or a reply, presses buttons and reads back what the client sent with
 * LastRequest. Dispose closes the client's connection before stopping game.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Activity
{
    /// <summary>
    /// The jobs of ActivityManager, RedPackManager and TaskManager, as ActivityJobTests.
    /// </summary>
    [Collection("Engine")]
    public class ActivityPageTests : IDisposable
    {
        /// <summary>
        /// The uid set as SelectPlayerUid; requests that name a role carry it, as the month card
        /// test checks.
        /// </summary>
        const string Uid = "player1";
        readonly GameServerStandIn game = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;

        public ActivityPageTests()
        {
            GameWorld.InitUI();
            PlayerDataHolder.SelectPlayerUid = Uid;
            Assert.True(net.Connect("127.0.0.1", game.Port));
            // A push reaches only the clients the stand-in has taken in.
            Assert.True(RunUntil(() => game.ClientCount == 1));
        }

        public void Dispose()
        {
            net.Close();
            game.Dispose();
        }

        /// <summary>
        /// Parses into T the newest message game received under the given id, holding the lock on
        /// game.Received while searching, as the other readers of that list do. Last throws
        /// InvalidOperationException when no such message has arrived yet, so call it only after
        /// the request has been waited for.
        /// </summary>
        T LastRequest<T>(LSSPROTO id) where T : Google.Protobuf.IMessage<T>, new()
        {
            lock (game.Received)
            {
                var body = game.Received.Last(r => r.Key == id).Value;
                return new Google.Protobuf.MessageParser<T>(() => new T()).ParseFrom(body);
            }
        }

        [Fact]
        public void ActivityListOpensOnTheFirstPageAndAClaimMarksItsTier()
        {
            // The item config's first row supplies the award shown on each tier, so the test
            // depends on no fixed item id.
            var item = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().DataList[0];
            game.Activities.Add(new Proto_ActivityTitleData { Id = 3, Name = "累计在线" });
            // Status 1 marks the first tier reached; Showtime 1800 is shown as 1800 / 60 = 30
            // minutes.
            var page = new Proto_SC_Activity { Type = "累计在线奖励", ActivityId = 3, Status = 1, Showtime = 1800 };
            // Two tiers with piles 1 and 2, so the second award line reads the item's name with
            // x2.
            for (int i = 0; i < 2; i++)
            {
                var awards = new Proto_AwardList();
                awards.List.Add(new Proto_AwardData { Tp = 1, Item = new Proto_ItemData { Id = item.Id, Pile = i + 1 } });
                page.TopGoods.Add(awards);
            }
            game.ActivityPages[3] = page;
            var panel = UIManager.GetUIPanel<ActivityPanel>();

            // The sidebar's activity button: the list, then the first activity's page opens the panel.
            Manager<ActivityManager>.Instance.OpenActivity();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            var online = panel.m_Com_OnlineRewards;
            Assert.True(online.collector.gameObject.activeSelf);
            Assert.Equal("今日累计在线：30分钟", online.m_Txt_Time.text);
            Assert.Equal($"{item.Name}x2", online.m_Lines[1].m_Txt_Award.text);
            Assert.True(online.m_Lines[0].m_Btn_Get.gameObject.activeSelf);    // reached (Status 1)
            Assert.False(online.m_Lines[1].m_Btn_Get.gameObject.activeSelf);   // not reached

            online.m_Lines[0].m_Btn_Get.onClick.Invoke();
            Assert.True(RunUntil(() => online.m_Lines[0].m_Obj_Got.activeSelf));
            var claim = LastRequest<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC);
            // Tiers are numbered from 1 in the claim: pressing the first line sends Id 1, along
            // with the page's activity id 3.
            Assert.Equal(("领取累计在线奖励", 1, 3), (claim.Type, claim.Id, claim.ActivityId));
            Assert.False(online.m_Lines[0].m_Btn_Get.gameObject.activeSelf);
            panel.Close();
        }

        [Fact]
        public void AListWithOnlyHiddenActivitiesStillOpensThePanel()
        {
            // Id 28 gets no tab, so no first tab is there to select.
            game.Activities.Add(new Proto_ActivityTitleData { Id = 28, Name = "隐藏" });
            // The page's Type, not the title's name, picks the online rewards view; Showtime 60
            // gives 1 minute.
            game.ActivityPages[28] = new Proto_SC_Activity { Type = "累计在线奖励", ActivityId = 28, Status = 1, Showtime = 60 };
            var panel = UIManager.GetUIPanel<ActivityPanel>();

            Manager<ActivityManager>.Instance.OpenActivity();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("今日累计在线：1分钟", panel.m_Com_OnlineRewards.m_Txt_Time.text);
            panel.Close();
        }

        [Fact]
        public void BlindBoxOpensOnTheServersDataAndShowsEachDraw()
        {
            var item = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().DataList[0];
            // The goods a draw returns: the first config item with pile 2, shown as name x2.
            game.BlindBoxGoods.Add(new Proto_ItemData { Id = item.Id, Pile = 2 });
            // True lets a draw go out at once; the confirm test sets it false to get the confirm
            // box first.
            PlayerDataHolder.BlindboxTipFlag = true;
            var panel = UIManager.GetUIPanel<BlindboxDrawPanel>();

            // The sidebar's button asks for the box's data; the reply opens the panel.
            Manager<ActivityManager>.Instance.SendBlindboxDraw("获取数据", Uid, null, null);
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("100", panel.m_Txt_OneCost.text);
            Assert.Equal("900", panel.m_Txt_MaxCost.text);   // 10 boxes at the discount price of 90

            panel.m_Btn_DrawOne.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_Txt_Result.text.Contains(item.Name)));
            Assert.Equal("开始抽奖", LastRequest<Proto_CS_BlindBox>(LSSPROTO.LSSPROTO_BLINDBOX_FUNC).Type);
            // The result text joins name and pile with " x", from the pile 2 seeded above.
            Assert.Contains($"{item.Name} x2", panel.m_Txt_Result.text);
            panel.Close();
        }

        [Fact]
        public void TheBlindBoxsAllAwardsButtonOpensItsTiers()
        {
            // No goods are seeded here; the all-awards tier list must still hold a second-tier
            // label.
            var panel = UIManager.GetUIPanel<BlindboxDrawPanel>();
            Manager<ActivityManager>.Instance.SendBlindboxDraw("获取数据", Uid, null, null);
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            panel.m_Btn_AllAward.onClick.Invoke();
            var awards = UIManager.GetUIPanel<BlindboxAllAwardPanel>();
            Assert.True(RunUntil(() => awards.eUIState == EUIState.IsReady));
            Assert.Contains(awards.m_Rollv_AwardScrollView.content.GetComponentsInChildren<TMPro.TextMeshProUGUI>(), t => t.text == "2档奖励");
            awards.Close();
            panel.Close();
        }

        [Fact]
        public void BlindBoxDrawWaitsForTheConfirmUnlessTheReminderIsOff()
        {
            PlayerDataHolder.BlindboxTipFlag = false;
            var panel = UIManager.GetUIPanel<BlindboxDrawPanel>();
            // Opening the panel straight from a reply skips the data request, so the count taken
            // next holds only messages sent before any draw.
            panel.Open(new Proto_SC_BlindBox { Type = "获取数据", KUid = Uid });
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            int sent = game.Received.Count;

            panel.m_Btn_DrawMax.onClick.Invoke();
            var confirm = UIManager.GetUIPanel<BlindboxConfirmPanel>();
            Assert.True(RunUntil(() => confirm.eUIState == EUIState.IsReady));
            Assert.Equal("900", confirm.m_Txt_Num.text);
            // The max draw has sent nothing while the confirm box, showing the 900 cost, waits.
            Assert.Equal(sent, game.Received.Count);

            confirm.m_Btn_Confirm.onClick.Invoke();
            // WaitReceived waits for the one new message; the max draw carries ten client indices,
            // one per box.
            Assert.True(game.WaitReceived(sent + 1));
            Assert.Equal(10, LastRequest<Proto_CS_BlindBox>(LSSPROTO.LSSPROTO_BLINDBOX_FUNC).ClientIndice.Count);
            panel.Close();
        }

        [Fact]
        public void DailyExpansionOpensOnTheReplyAndTakesTheNextWhileOpen()
        {
            var panel = UIManager.GetUIPanel<DailyPanel>();
            Manager<ActivityManager>.Instance.OpenDaily();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            // Info is the reply the panel opened on; a pushed expansion must replace it while the
            // panel stays open.
            var first = panel.Info;

            game.Push(LSSPROTO.LSSPROTO_DAILY_EXPAND_FUNC, new Proto_SC_DailyExpand());
            Assert.True(RunUntil(() => panel.Info != first));
            panel.m_Btn_Close.onClick.Invoke();
            // The close button shuts the panel at once, with no wait.
            Assert.False(UIManager.IsPanleOpen<DailyPanel>());
        }

        [Fact]
        public void SkyRedPackOpensOnItsStateAndGivesItsAwardOnce()
        {
            // Sec at int.MaxValue keeps pack 7 live; the award of 500 with Tp 3 is what game hands
            // out for its first opening.
            var status = new Proto_SkyRedPackStatus { Sky = 2, Name = "天降红包", Sec = int.MaxValue };
            game.RedPacks[7] = status;
            game.RedPackAwards[7] = new Proto_AwardData { Tp = 3, Id = 0, Count = 500 };
            var manager = Manager<RedPackManager>.Instance;
            var list = new Proto_SC_SkyDropRedPack { Type = "天降红包" };
            list.Map.Add(7, status);
            // The pushed map fills RedPackManager's list, so GetRedPackData(7) turns non-null once
            // the push is taken in.
            game.Push(LSSPROTO.LSSPROTO_SKY_DORP_RED_PACK, list);
            Assert.True(RunUntil(() => manager.GetRedPackData(7) != null));

            // The sidebar's red pack: the pack is selected, its state asked for, the reply opens it.
            manager.SelectRedPack = manager.GetRedPackData(7);
            manager.RequestRedPackState(7);
            var panel = UIManager.GetUIPanel<DropRedPackPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("天降红包", panel.m_Txt_NotName.text);
            // The unopened view with the second icon is the one this test expects for a pack with
            // Sky 2.
            Assert.True(panel.m_Obj_NotIcon2.activeSelf);
            Assert.True(panel.m_Obj_NotRoot.activeSelf);

            panel.m_Btn_Open.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_Obj_OpenRoot.activeSelf));
            Assert.Single(manager.Proto_SkyDropRedPack.Ret);

            manager.RequestRedPack(7);   // a second opening gets nothing
            // Ret holds the latest reply's awards, none for a second opening, so its count falls
            // from 1 to 0.
            Assert.True(RunUntil(() => manager.Proto_SkyDropRedPack.Ret.Count == 0));
            panel.Close();
        }

        [Fact]
        public void GiftPackPageShowsItsRechargesPetAndItsBuyAsksThePayPlatforms()
        {
            game.Activities.Add(new Proto_ActivityTitleData { Id = 25, Name = "超值礼包" });
            game.ActivityPages[25] = new Proto_SC_Activity { Type = "露比礼包", ActivityId = 25, KUid = Uid };
            // Recharge row 39, and the enemy config row named by its first reward's id, give the
            // name and price the page must show.
            var recharge = Manager<cfg.ConfigManager>.Instance.GetTbRechargeConfig().Get(39);
            var pet = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(recharge.Reward[0].Id);

            Manager<ActivityManager>.Instance.OpenActivity();
            var gift = UIManager.GetChildPanel<GiftBagChildPanel>();
            Assert.True(RunUntil(() => gift.eUIState == EUIState.IsReady));
            Assert.Equal((pet.ETNAME, recharge.Rmb.ToString()), (gift.m_Txt_Name.text, gift.m_Txt_Money.text));

            gift.m_Btn_BuyPet.onClick.Invoke();
            Assert.True(RunUntil(() => game.Received.Any(r => r.Key == LSSPROTO.LSSPROTO_PAY_LUA)));
            // The buy only asks for the pay configuration of row 39; nothing is bought in this
            // test.
            Assert.Equal(("获取配置", 39), (LastRequest<Proto_CS_PayLua>(LSSPROTO.LSSPROTO_PAY_LUA).Type, LastRequest<Proto_CS_PayLua>(LSSPROTO.LSSPROTO_PAY_LUA).Id));
            UIManager.GetUIPanel<ActivityPanel>().Close();
        }

        [Fact]
        public void PushGiftsPageListsThePushedGiftActivitiesWithTheirRecharge()
        {
            // A pushed 秘境信息 page is kept in PushGiftData under its activity id 10001; the 每日特惠
            // page later lists it as its one cell.
            game.Push(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, new Proto_SC_Activity { Type = "秘境信息", ActivityId = 10001, KUid = Uid });
            Assert.True(RunUntil(() => Manager<ActivityManager>.Instance.PushGiftData.ContainsKey(10001)));
            game.Activities.Add(new Proto_ActivityTitleData { Id = 27, Name = "每日特惠" });
            game.ActivityPages[27] = new Proto_SC_Activity { Type = "每日特惠", ActivityId = 27, KUid = Uid };

            Manager<ActivityManager>.Instance.OpenActivity();
            var push = UIManager.GetChildPanel<PushGiftChildPanel>();
            // The wait also needs the scroll's cell count at 1, since the page can be ready before
            // its list is filled.
            Assert.True(RunUntil(() => push.eUIState == EUIState.IsReady && push.m_GRoll_ScrollView.Count == 1));
            // the cell's buy button shows its recharge row's price (the template's stays blank)
            Assert.Contains(push.m_GRoll_ScrollView.GetComponentsInChildren<CustomButton>(true), b => b.name == "Btn_Buy" && b.Title?.text == "￥ 6");
            UIManager.GetUIPanel<ActivityPanel>().Close();
        }

        [Fact]
        public void MonthCardRepairSettingOpensOnTheServersAskAndSendsTheRaisedThreshold()
        {
            // The server's ask opens the setting panel by itself, with threshold 30.
            game.Push(LSSPROTO.LSSPROTO_MONTH_CARD_PRIVILEGE_FUNC, new Proto_SC_MonthCard { Type = "请求自动维修", RepairThreshold = 30, KUid = Uid });
            var panel = UIManager.GetUIPanel<MonthCardSettingPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.False(panel.m_Rollv_Consume.gameObject.activeSelf);

            panel.m_Btn_Add.onClick.Invoke();
            // Add raises the threshold by one, from 30 to 31, shown inside a rich text tag.
            Assert.Contains(">31%<", panel.m_Txt_Repair.text);
            panel.m_Btn_Confirm.onClick.Invoke();
            // Confirm closes the panel at once; the request follows, carrying 31 and the uid.
            Assert.False(UIManager.IsPanleOpen<MonthCardSettingPanel>());
            Assert.True(RunUntil(() => game.Received.Any(r => r.Key == LSSPROTO.LSSPROTO_MONTH_CARD_PRIVILEGE_FUNC)));
            var sent = LastRequest<Proto_CS_MonthCard>(LSSPROTO.LSSPROTO_MONTH_CARD_PRIVILEGE_FUNC);
            Assert.Equal(("更新自动维修", 31, Uid), (sent.Type, sent.RepairThreshold, sent.KUid));
        }

        [Fact]
        public void TeleportCooldownCountsDownAndDropsItsTimer()
        {
            var tasks = Manager<TaskManager>.Instance;
            // The count starts at 0, so no earlier test may leave a teleport cooldown running.
            Assert.Equal(0, tasks.TransmitCount);
            tasks.TransmitTimer = Timer.Create(tasks.OnTimeTransmitCall, 1, 10);
            // ReStart sets the count to the timer's 10 at once, before any tick.
            tasks.TransmitTimer.ReStart();
            Assert.Equal(10, tasks.TransmitCount);
            // Each Timer.Update(1, 1) lowers the count by one: 10 - 3 = 7. Seven more reach 0, and
            // the last tick also sets TransmitTimer to null.
            for (int i = 0; i < 3; i++) Timer.Update(1, 1);
            Assert.Equal(7, tasks.TransmitCount);
            for (int i = 0; i < 7; i++) Timer.Update(1, 1);
            Assert.Equal(0, tasks.TransmitCount);
            Assert.Null(tasks.TransmitTimer);
        }
    }
}
