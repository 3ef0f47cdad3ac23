using System.Linq;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Activity
{
    /// <summary>
    /// Christmas from the activity list, once the account's role is in, on the game server stand-in's data.
    /// </summary>
    [Collection("Engine")]
    public class ActivityEventTests : Tests.Battle.BattleWorld
    {
        readonly string role = AccountServiceStandIn.RoleOf("13800000000");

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
            // The HUD's delayed show (four frames after the panel goes) runs before the HUD closes.
            RunUntil(() => false, 1);
        }
    }
}
