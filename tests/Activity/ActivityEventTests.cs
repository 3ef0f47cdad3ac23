/*
 * Drives the client's activity screens end to end for one role that has entered. Each test fills
 * game's per-role and per-activity tables, calls enter(), then opens a panel through
 * ActivityManager, a HUD button or a pushed message, and presses its buttons. Every wait on the
 * server polls with RunUntil until a panel state, a text or game.Received shows the reply. A
 * RunUntil with a limit of 1 that must come back false shows that nothing happened in that short
 * run.
 */
using System.Linq;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Activity
{
    /// <summary>
    /// The activity list as it changes, the month card page and Christmas, once the account's role is in, on the game
    /// server stand-in's data for that role.
    /// </summary>
    [Collection("Engine")]
    public class ActivityEventTests : Tests.Battle.BattleWorld
    {
        /// <summary>
        /// The uid every test enters with; game's Players, Bags and other per-role tables are keyed
        /// by it.
        /// </summary>
        readonly string role = AccountServiceStandIn.RoleOf("13800000000");

        /// <summary>
        /// Reads the text of every TextMeshProUGUI under the tab list, drops blanks and repeats and
        /// keeps child order, so two tabs give their two names in the order the panel laid them
        /// out.
        /// </summary>
        string[] tabs(ActivityPanel panel) => panel.m_URollv_Page.content.GetComponentsInChildren<TMPro.TextMeshProUGUI>()
            .Select(t => t.text).Where(t => t != "").Distinct().ToArray();

        public override void Dispose()
        {
            // The role's month card (kept on the client's role) is this test's alone.
            PlayerDataHolder.GetPlayerFromUid(role).MonthCardTime = 0;
            base.Dispose();
        }

        [Fact]
        public void ActivityListPushedAgainGetsItsNewTabAndTheMonthCardClaimCounts()
        {
            game.Players[role] = new Proto_PlayerInfo { Uid = role, PrivilegeTime = int.MaxValue };
            game.Activities.Add(new Proto_ActivityTitleData { Id = 1, Name = "累计在线奖励" });
            game.Activities.Add(new Proto_ActivityTitleData { Id = 2, Name = "特权月卡" });
            // Each title in game.Activities is paired with a page in game.ActivityPages under the
            // same id; the page's Type picks what the panel shows for it.
            game.ActivityPages[1] = new Proto_SC_Activity { Type = "累计在线奖励", ActivityId = 1 };
            game.ActivityPages[2] = new Proto_SC_Activity { Type = "特权月卡", ActivityId = 2 };
            enter();
            var panel = UIManager.GetUIPanel<ActivityPanel>();
            Manager<ActivityManager>.Instance.OpenActivity();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal(new[] { "累计在线奖励", "特权月卡" }, tabs(panel));

            // The server's list changes: the open panel shows the new one.
            var list = new Proto_SC_Activity { Type = "活动列表", KUid = role };
            // The pushed list repeats the two known titles and adds id 3, so three distinct tab
            // texts can only mean the new tab was built.
            list.Titles.Add(game.Activities);
            list.Titles.Add(new Proto_ActivityTitleData { Id = 3, Name = "练级达人奖励" });
            game.Push(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, list);
            Assert.True(RunUntil(() => tabs(panel).Length == 3));

            // The month card tab: the card's state opens its page; the day's award is claimed.
            panel.m_URollv_Page.content.GetComponentsInChildren<CustomToggle>()[1].IsOn = true;
            var card = UIManager.GetChildPanel<MonthCardChildPanel>();
            Assert.True(RunUntil(() => card.eUIState == EUIState.IsReady));
            Assert.Equal("已领取0天", card.m_Txt_Day.text);
            // The claim's reply raises the shown count from 0 to 1 day; Dispose clears
            // MonthCardTime afterwards, so the next test does not start with this claim.
            card.m_Btn_Get.onClick.Invoke();
            Assert.True(RunUntil(() => card.m_Txt_Day.text == "已领取1天"));
            panel.Close();
        }

        [Fact]
        public void ChristmasWishesAStockingOnceAndAFinishedOnesGiftIsClaimed()
        {
            game.Activities.Add(new Proto_ActivityTitleData { Id = 28, Name = "圣诞活动" });
            var page = new Proto_SC_Activity { Type = "圣诞活动", ActivityId = 28, Endtime = int.MaxValue };
            // Slot 3 already holds a wish with Status 2, the finished stocking whose gift is
            // claimed at the end; slot 1 starts with no wish, so its icon is off.
            page.WishStatus[3] = new Proto_ChristmasWish { Type = 1, Id = 1001, Count = 5, Status = 2 };
            game.ActivityPages[28] = page;
            enter();
            var panel = UIManager.GetUIPanel<ChristmasPanel>();
            Manager<ActivityManager>.Instance.OpenActivity();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.True(panel.m_ChristmasWishItem3.m_Obj_ItemRoot.activeSelf);
            Assert.False(panel.m_ChristmasWishItem1.m_Obj_WishIcon.activeSelf);

            // Selecting stocking 1 and pressing wish sends the day's one wish; the icon lights
            // once the reply is taken.
            panel.m_ChristmasWishItem1.m_Btn_Select.onClick.Invoke();
            panel.m_Btn_Wish.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_ChristmasWishItem1.m_Obj_WishIcon.activeSelf));
            // A wished stocking is not sent again.
            int sent = game.Received.Count;
            panel.m_Btn_Wish.onClick.Invoke();
            // A limit of 1 gives the client a short run; no new message in it means the second
            // wish was not sent.
            Assert.False(RunUntil(() => game.Received.Count > sent, 1));

            panel.m_ChristmasWishItem3.m_Btn_Select.onClick.Invoke();
            Assert.True(RunUntil(() => !panel.m_ChristmasWishItem3.m_Obj_ItemRoot.activeSelf));
            // page is the object game.ActivityPages holds, so this reads the wish count game kept:
            // 1, from the single wish sent above.
            Assert.Equal(1, page.TodayWishTimes);
            panel.Close();
            // The next press opens Christmas again, not the bare list.
            Manager<ActivityManager>.Instance.OpenActivity();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.False(UIManager.IsPanleOpen<ActivityPanel>());
            panel.Close();
        }

        [Fact]
        public void AFamilyRedPacketOpenedFromTheHudGivesTheRoleItsShareOnce()
        {
            // Packet 7 as game will hand it out, with My = 30 as the role's share, which the open
            // view later shows as its money text.
            game.FamilyRedPackets[7] = new Proto_RedPacket_Info { Fname = 12, Id = 7, My = 30 };
            enter();
            var middle = UIManager.GetUIPanel<MiddleBtnsPanel>();
            Assert.True(RunUntil(() => middle.eUIState == EUIState.IsReady));
            Assert.False(middle.m_Btn_RedPacket.gameObject.activeSelf);
            // sent carries only Fname and Id; the 30 comes from game's own packet 7 when the role
            // opens it.
            var sent = new Proto_SC_Family { Type = "红包", RedPacket = new Proto_RedPacket_Info { Fname = 12, Id = 7 } };
            game.Push(LSSPROTO.LSSPROTO_FAMILY_FUNC, sent);
            Assert.True(RunUntil(() => middle.m_Btn_RedPacket.gameObject.activeSelf));
            middle.m_Btn_RedPacket.onClick.Invoke();
            var panel = UIManager.GetUIPanel<RedPacketPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            panel.m_Btn_Open.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_Obj_Get.activeSelf && panel.m_Com_Money1.m_Txt_Money.text == "30"));
            Assert.False(middle.m_Btn_RedPacket.gameObject.activeSelf);
            panel.Close();

            // Sent once more, the packet opens to nothing: the role had its share.
            game.Push(LSSPROTO.LSSPROTO_FAMILY_FUNC, sent);
            // The second push is queued in FamilyManager's record; the wait makes sure the button
            // below has a packet to open.
            Assert.True(RunUntil(() => Manager<FamilyManager>.Instance.m_RedPacketRecord.Count == 1));
            middle.m_Btn_RedPacket.onClick.Invoke();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            int asked = game.Received.Count;
            panel.m_Btn_Open.onClick.Invoke();
            Assert.True(RunUntil(() => game.Received.Count > asked));
            // The request goes out, yet the record keeps its one entry through a short run: the
            // second opening takes nothing out of it.
            Assert.False(RunUntil(() => Manager<FamilyManager>.Instance.m_RedPacketRecord.Count == 0, 1));
            panel.Close();
        }

        [Fact]
        public void NationalDayExchangesTheTablesCardsForItsAwardAndRefusesTooFew()
        {
            // Slot 8 holds three of card 1001; game takes two per exchange (CollectCardCost) and
            // gives one 1002, so the first exchange leaves 3 - 2 = 1 and the second finds too few.
            game.Bags[role] = new System.Collections.Generic.List<Proto_ItemData> { new Proto_ItemData { Index = 8, Id = 1001, Pile = 3, Type = 43 } };
            game.CollectCardCost[1001] = 2;
            game.CollectCardAwards.Add(new Proto_ItemData { Id = 1002, Pile = 1, Type = 43 });
            game.Activities.Add(new Proto_ActivityTitleData { Id = 23, Name = "集字纳福" });
            game.ActivityPages[23] = new Proto_SC_Activity { Type = "集字纳福信息23", ActivityId = 23, Endtime = int.MaxValue };
            enter();
            var panel = UIManager.GetUIPanel<ActivityPanel>();
            Manager<ActivityManager>.Instance.OpenActivity();
            var page = UIManager.GetChildPanel<NationalDayChildPanel>();
            Assert.True(RunUntil(() => page.eUIState == EUIState.IsReady));
            var items = PlayerDataHolder.GetItemDatasFromUid(role);

            page.m_Btn_Exchange.onClick.Invoke();
            // After the first exchange, slot 8 is down to one card and the award lands in the next
            // slot, 9, with useFlag 1.
            Assert.True(RunUntil(() => items[8].data.Pile == 1 && items[9].useFlag == 1));
            Assert.Equal(1002, items[9].data.Id);
            // One card left of the two: the server takes nothing.
            int asked = game.Received.Count;
            page.m_Btn_Exchange.onClick.Invoke();
            Assert.True(RunUntil(() => game.Received.Count > asked));
            // The refused second exchange leaves slot 8 at one card, and game's per-role exchange
            // count stays at 1.
            Assert.False(RunUntil(() => items[8].data.Pile != 1, 1));
            Assert.Equal(1, game.CollectCardExchanges[role]);
            panel.Close();
        }
    }
}
