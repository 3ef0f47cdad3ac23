using System;
using System.Linq;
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
            HotfixEntry.InitUI();
            PlayerDataHolder.SelectPlayerUid = Uid;
            Assert.True(net.Connect("127.0.0.1", game.Port));
        }

        public void Dispose()
        {
            net.Close();
            game.Dispose();
        }

        T LastRequest<T>(LSSPROTO id) where T : Google.Protobuf.IMessage<T>, new()
        {
            lock (game.Received)
            {
                var body = game.Received.Last(r => r.Key == id).Value;
                return new Google.Protobuf.MessageParser<T>(() => new T()).ParseFrom(body);
            }
        }

        [Fact]
        public void PeakDuelOpensOnTheServersPageAndAsksForTheRanking()
        {
            var panel = UIManager.GetUIPanel<FlurryPKPanel>();
            Manager<PVPActivityManager>.Instance.SendFlurryPKMsg("FlurryInfo", Uid);
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));

            int sent = game.Received.Count;
            panel.m_Btn_Rank.onClick.Invoke();
            Assert.True(game.WaitReceived(sent + 1));
            Assert.Equal("ListInfo", LastRequest<Proto_CS_Flurry>(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC).Type);

            var rank = new Proto_SC_FlurryPkRank();
            game.Push(LSSPROTO.LSSPROTO_FLURRYPK_RANK, rank);
            Assert.True(RunUntil(() => panel.Rank != null));
            panel.Close();
        }
    }
}
