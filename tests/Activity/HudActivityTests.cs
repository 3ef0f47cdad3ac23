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
    }
}
