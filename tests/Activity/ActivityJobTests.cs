using System;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Activity
{
    /// <summary>
    /// The activity jobs as the program joins them: the managers' handlers on NetManager, the
    /// screens on their views, the game server stand-in on this machine.
    /// </summary>
    [Collection("Engine")]
    public class ActivityJobTests : IDisposable
    {
        const string Uid = "player1";
        readonly GameServerStandIn game = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;

        public ActivityJobTests()
        {
            GameWorld.InitUI();
            PlayerDataHolder.SelectPlayerUid = Uid;
            Assert.True(net.Connect("127.0.0.1", game.Port));
        }

        public void Dispose()
        {
            net.Close();
            game.Dispose();
        }

        [Fact]
        public void PeakDuelOpensOnTheServersPageAndAsksForTheRanking()
        {
            var panel = UIManager.GetUIPanel<FlurryPKPanel>();
            Manager<PVPActivityManager>.Instance.SendFlurryPKMsg("FlurryInfo", Uid);
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));

            // The rank button asks for the ranking, which comes back under the rank id, not as another page.
            var page = panel.Info;
            panel.m_Btn_Rank.onClick.Invoke();
            Assert.True(RunUntil(() => panel.Rank != null));
            Assert.Same(page, panel.Info);
            panel.Close();
        }
    }
}
