/*
 * Checks how BattleCommandRunner parses pipe-separated command strings and how its playback status
 * moves. Drain runs a coroutine to its end by hand, stepping into nested IEnumerators, so
 * RunProcess finishes without the engine's frame loop.
 */
using System.Collections;
using Xunit;

namespace Tests.Battle
{
    [Collection("Engine")]
    public class BattleCommandTests
    {
        /// <summary>
        /// Only nested IEnumerator yields are followed, and any other yielded value is passed over
        /// at once.
        /// </summary>
        static void Drain(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is IEnumerator inner) Drain(inner);
            }
        }

        [Fact]
        public void AnActionStringStopsWhereItCanNoLongerBeRead()
        {
            var runner = new BattleCommandRunner();
            runner.Init();
            // Each ParseCommand call replaces the commands from before, as the counts 2, 1 and
            // then 0 show.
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
            // Run only sets the static runningStatus, which all runners share, to Running. The
            // command plays while RunProcess is drained, which fires OnStarted and OnCompleted
            // once each and sets the status back to Ready.
            runner.Run();
            Assert.Equal(RunningStatus.Running, BattleCommandRunner.runningStatus);
            Drain(runner.RunProcess());
            Assert.Equal(1, started);
            Assert.Equal(1, completed);
            Assert.Equal(RunningStatus.Ready, BattleCommandRunner.runningStatus);

            runner.ParseCommand("A|4|0|0|1|E|1|-F", BattleRoleContainer.BattleRoleDic);
            runner.Run();
            // When Stop is called before draining, the status is left at Stop and OnCompleted does
            // not fire a second time.
            runner.Stop();
            Drain(runner.RunProcess());
            Assert.Equal(1, completed);
            Assert.Equal(RunningStatus.Stop, BattleCommandRunner.runningStatus);
        }
    }
}
