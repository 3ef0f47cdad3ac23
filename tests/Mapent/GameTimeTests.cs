using Xunit;
using static Tests.GameWorld;

namespace Tests.Mapent
{
    /// <summary>
    /// The HUD's game time (Com_GameTime and the tips it opens) follows the server's time: 12 game hours a real hour.
    /// </summary>
    [Collection("Engine")]
    public class GameTimeTests : Battle.BattleWorld
    {
        public override void Dispose()
        {
            UIManager.GetUIPanel<GameTimeTipsPanel>().Close();
            base.Dispose();
        }

        [Fact]
        public void AtTheServersTimeOfGameHourTenItIsDayUntilDuskInHalfAnHour()
        {
            enter();
            var sidebar = UIManager.GetUIPanel<MapSidebarPanel>();
            Assert.True(RunUntil(() => sidebar.eUIState == EUIState.IsReady));
            // 3000 real seconds into a game day (7200) from the game's epoch: game hour 10.
            game.Push(LSSPROTO.LSSPROTO_ECHO_FUNC, new Proto_SC_Echo { Time = 988284391 + 7200 * 110000 + 3000 });
            Assert.True(RunUntil(() => System.Math.Abs(TimeManager.GetServerTime() - (988284391 + 7200 * 110000 + 3000)) < 2));
            sidebar.m_Com_GameTime.collector.GetComponent<CustomButton>().onClick.Invoke();
            var tips = UIManager.GetUIPanel<GameTimeTipsPanel>();
            Assert.True(RunUntil(() => tips.eUIState == EUIState.IsReady));
            Assert.Equal("白天", tips.m_Txt_Now.text);
            Assert.StartsWith("距离 傍晚 还有", tips.m_Txt_Message.text);
        }
    }
}
