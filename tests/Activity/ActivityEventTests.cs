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
        readonly string role = AccountServiceStandIn.RoleOf("13800000000");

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
            game.ActivityPages[1] = new Proto_SC_Activity { Type = "累计在线奖励", ActivityId = 1 };
            game.ActivityPages[2] = new Proto_SC_Activity { Type = "特权月卡", ActivityId = 2 };
            enter();
            var panel = UIManager.GetUIPanel<ActivityPanel>();
            Manager<ActivityManager>.Instance.OpenActivity();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal(new[] { "累计在线奖励", "特权月卡" }, tabs(panel));

            // The server's list changes: the open panel shows the new one.
            var list = new Proto_SC_Activity { Type = "活动列表", KUid = role };
            list.Titles.Add(game.Activities);
            list.Titles.Add(new Proto_ActivityTitleData { Id = 3, Name = "练级达人奖励" });
            game.Push(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, list);
            Assert.True(RunUntil(() => tabs(panel).Length == 3));

            // The month card tab: the card's state opens its page; the day's award is claimed.
            panel.m_URollv_Page.content.GetComponentsInChildren<CustomToggle>()[1].IsOn = true;
            var card = UIManager.GetChildPanel<MonthCardChildPanel>();
            Assert.True(RunUntil(() => card.eUIState == EUIState.IsReady));
            Assert.Equal("已领取0天", card.m_Txt_Day.text);
            card.m_Btn_Get.onClick.Invoke();
            Assert.True(RunUntil(() => card.m_Txt_Day.text == "已领取1天"));
            panel.Close();
        }

        [Fact]
        public void ChristmasWishesAStockingOnceAndAFinishedOnesGiftIsClaimed()
        {
            game.Activities.Add(new Proto_ActivityTitleData { Id = 28, Name = "圣诞活动" });
            var page = new Proto_SC_Activity { Type = "圣诞活动", ActivityId = 28, Endtime = int.MaxValue };
            page.WishStatus[3] = new Proto_ChristmasWish { Type = 1, Id = 1001, Count = 5, Status = 2 };
            game.ActivityPages[28] = page;
            enter();
            var panel = UIManager.GetUIPanel<ChristmasPanel>();
            Manager<ActivityManager>.Instance.OpenActivity();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.True(panel.m_ChristmasWishItem3.m_Obj_ItemRoot.activeSelf);
            Assert.False(panel.m_ChristmasWishItem1.m_Obj_WishIcon.activeSelf);

            panel.m_ChristmasWishItem1.m_Btn_Select.onClick.Invoke();
            panel.m_Btn_Wish.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_ChristmasWishItem1.m_Obj_WishIcon.activeSelf));
            // A wished stocking is not sent again.
            int sent = game.Received.Count;
            panel.m_Btn_Wish.onClick.Invoke();
            Assert.False(RunUntil(() => game.Received.Count > sent, 1));

            panel.m_ChristmasWishItem3.m_Btn_Select.onClick.Invoke();
            Assert.True(RunUntil(() => !panel.m_ChristmasWishItem3.m_Obj_ItemRoot.activeSelf));
            Assert.Equal(1, page.TodayWishTimes);
            panel.Close();
        }
    }
}
