/*
 * Drives BattleWatchManager against a local game server. The constructor connects NetManager and
 * waits until the server has accepted the client. Dispose closes the spectate panel, destroys the
 * manager singleton and closes both ends, so the next test gets a fresh manager. One test checks
 * the outgoing watch request and that watch data reaches OnEvent once the spectate screen is open;
 * the other checks what becomes of pushes while the screen is shut.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Battle
{
    [Collection("Engine")]
    public class BattleWatchTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;

        public BattleWatchTests()
        {
            Assert.True(net.Connect("127.0.0.1", server.Port));
            // A push reaches only the clients the server has accepted.
            Assert.True(RunUntil(() => server.ClientCount == 1));
            GameWorld.InitUI();
        }

        public void Dispose()
        {
            UIManager.GetUIPanel<SpectateMainPanel>().Close();
            Manager<BattleWatchManager>.Instance.DestroySingleton();
            net.Close();
            server.Dispose();
        }

        [Fact]
        public void WatchRequestReachesServerAndWatchDataReachesTheOpenScreen()
        {
            var watch = Manager<BattleWatchManager>.Instance;
            // The barrage lines' look by level comes with it (BarrageConfig.asset).
            var look = watch.m_BarrageConfig.barrageAssets;
            // Each of the three arrays holds one entry per barrage level, so all of them must have
            // length 3.
            Assert.Equal((3, 3, 3), (look.bgSprites.Length, look.contentColors.Length, look.padding.Length));
            var got = new List<object>();
            watch.OnEvent.Add((type, data) => got.Add(data));
            watch.SendWatch("观战", 3, 7);
            Assert.True(server.WaitReceived(1));
            // Each received entry pairs the message id with the raw payload, so the payload is
            // parsed back as the client-to-server watch message.
            var sent = Proto_CS_WatchBattle.Parser.ParseFrom(server.Received[0].Value);
            Assert.Equal(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, server.Received[0].Key);
            Assert.Equal((3, 7), (sent.Index, sent.Objindex));

            watch.Open();
            var panel = UIManager.GetUIPanel<SpectateMainPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.OPENED));
            // The push comes only after the panel reaches OPENED, since the other test shows that
            // data arriving while the screen is shut never reaches OnEvent.
            server.Push(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, new Proto_SC_WatchBattle { Type = "战斗" });
            Assert.True(RunUntil(() => got.Count == 1));
            Assert.Equal("战斗", ((Proto_SC_WatchBattle)got[0]).Type);
        }

        [Fact]
        public void BulletsQueueAndOtherDataIsDroppedWhileTheScreenIsShut()
        {
            var watch = Manager<BattleWatchManager>.Instance;
            var got = new List<object>();
            watch.OnEvent.Add((type, data) => got.Add(data));
            server.Push(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, new Proto_SC_WatchBattle { Type = "战斗" });
            server.Push(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, new Proto_SC_WatchBattle { Type = "观战弹幕" });
            // With the screen shut, the "观战弹幕" message is kept in m_BulletQue and the "战斗" message
            // is dropped, so OnEvent sees neither.
            Assert.True(RunUntil(() => watch.m_BulletQue.Count == 1));
            Assert.Empty(got);
        }
    }
}
