using System;
using System.Collections;
using UnityEngine;
using Xunit;

namespace Tests.Battle
{
    [Collection("Engine")]
    public class BattleCommandTests
    {
        static bool RunUntil(Func<bool> done)
        {
            var end = DateTime.UtcNow.AddSeconds(5);
            while (!done() && DateTime.UtcNow < end)
            {
                EngineHost.Step();
                System.Threading.Thread.Sleep(2);
            }
            return done();
        }

        static void Drain(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is IEnumerator inner) Drain(inner);
            }
        }

        [Fact]
        public void ABattleTheServerStartsAnswersThePlayersHitWithTheRound()
        {
            using var server = new GameServerStandIn();
            var battle = new BattleStandIn(server);
            var net = Manager<NetManager>.Instance;
            Assert.True(net.Connect("127.0.0.1", server.Port));
            try
            {
                HotfixEntry.InitUI();
                Assert.NotNull(GameManagerHotfix.instance.battleProcesser);
                Assert.True(RunUntil(() => server.ClientCount == 1));
                battle.Start(2, "player1", new[]
                {
                    new Proto_BattleChar { Index = 2, Name = "me", Level = 5, Hp = 50, MaxHp = 50, Bcflag = (int)BC_FLAG.PLAYER },
                    new Proto_BattleChar { Index = 12, Name = "乌力", Level = 1, Hp = 10, MaxHp = 10 },
                });
                Assert.True(RunUntil(() => BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_E && BattleDataHolder.AcountList.Contains("player1")));
                Assert.Equal(2, BattleDataHolder.selfRoleIndex);

                // The player's hit on slot 12 comes back as the round's action string: 15 HP at most,
                // the 10 it has, and its death.
                // The account whose turn it is (the round loop names it once the field is up).
                BattleDataHolder.CurrentAccount = BattleDataHolder.AcountList[0];
                var actions = Manager<BattleRelpayManager>.Instance.roundActionInfo;
                actions.Clear();
                Manager<BattleManager>.Instance.SendBattleCommond("H|C");
                Assert.True(RunUntil(() => actions.Count > 0));
                var action = NetManager.ReadMsg<Proto_SC_BattleAction>(actions[Manager<BattleRelpayManager>.Instance.nowRound]);
                Assert.Equal("A|2|0|0|1|C|21|-A|", action.Str);

                var runner = new BattleCommandRunner();
                runner.ParseCommand(action.Str, BattleRoleContainer.BattleRoleDic);
                Assert.Equal(1, runner.CommandCount);
            }
            finally
            {
                net.Close();
                BattleDataHolder.battleModeFlag = BATTLE_TYPE.NONE;
                BattleDataHolder.CurrentAccount = null;
            }
        }

        [Fact]
        public void AnActionStringStopsWhereItCanNoLongerBeRead()
        {
            var runner = new BattleCommandRunner();
            runner.Init();
            runner.ParseCommand("A|2|0|0|1|C|1|-F|A|C|0|0|1|2|1|-B|", BattleRoleContainer.BattleRoleDic);
            Assert.Equal(2, runner.CommandCount);
            // An unknown kind has no known length: the rest is dropped.
            runner.ParseCommand("A|2|0|0|1|C|1|-F|Z|1|A|C|0|0|1|2|1|-B", BattleRoleContainer.BattleRoleDic);
            Assert.Equal(1, runner.CommandCount);
            // A command cut short is dropped.
            runner.ParseCommand("A|2|0|0|2|C|1|-F", BattleRoleContainer.BattleRoleDic);
            Assert.Equal(0, runner.CommandCount);
        }

        [Fact]
        public void PlaybackEndsOnceEveryCommandHasPlayedUnlessStopped()
        {
            var runner = new BattleCommandRunner();
            int started = 0, completed = 0;
            runner.OnStarted += () => started++;
            runner.OnCompleted += () => completed++;
            runner.Init();
            // Nobody holds these slots, so the hit plays nothing and the round ends.
            runner.ParseCommand("A|4|0|0|1|E|1|-F", BattleRoleContainer.BattleRoleDic);
            runner.Run();
            Assert.Equal(RunningStatus.Running, BattleCommandRunner.runningStatus);
            Drain(runner.RunProcess());
            Assert.Equal(1, started);
            Assert.Equal(1, completed);
            Assert.Equal(RunningStatus.Ready, BattleCommandRunner.runningStatus);

            runner.ParseCommand("A|4|0|0|1|E|1|-F", BattleRoleContainer.BattleRoleDic);
            runner.Run();
            runner.Stop();
            Drain(runner.RunProcess());
            Assert.Equal(1, completed);
            Assert.Equal(RunningStatus.Stop, BattleCommandRunner.runningStatus);
        }
    }
}
