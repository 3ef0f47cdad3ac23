/*
 * Checks three core services: ClassPool hands pushed objects back once, Manager<T> singletons run
 * their lifecycle hooks, and Timer counts its loops down.
 */
using Hotfix.Core;
using Xunit;

namespace Tests.Core
{
    public class CoreTests
    {
        private class Pooled
        {
        }

        [Fact]
        public void ClassPoolKeepsEachObjectOnceAndHandsItBack()
        {
            Pooled item = new Pooled();
            Assert.True(ClassPool.Instance.Push(item));
            // Pushing an object that is already in the pool returns false, so the pool holds it
            // only once.
            Assert.False(ClassPool.Instance.Push(item));

            Assert.Same(item, ClassPool.Instance.Pop<Pooled>());
            // An empty pool returns null from Pop, while Spawn still returns an object.
            Assert.Null(ClassPool.Instance.Pop<Pooled>());
            Assert.NotNull(ClassPool.Instance.Spawn<Pooled>());
        }

        private class CountingManager : Manager<CountingManager>
        {
            /// <summary>
            /// The counters are static; only this test uses CountingManager, so the expected counts
            /// start from zero.
            /// </summary>
            public static int inits, disconnects, destroys;
            protected override void OnInit() => inits++;
            protected override void OnDisConnect() => disconnects++;
            protected override void OnDestroy() => destroys++;
        }

        [Fact]
        public void ManagerIsMadeOnceRegisteredAndRemadeAfterDestroySingleton()
        {
            CountingManager first = CountingManager.Instance;
            Assert.Same(first, Manager<CountingManager>.Instance);
            Assert.Equal(1, CountingManager.inits);

            ManagerMaster.DisConnectAllManager();
            Assert.Equal(1, CountingManager.disconnects);

            first.DestroySingleton();
            Assert.Equal(1, CountingManager.destroys);
            // After DestroySingleton, Instance builds a new manager, and its OnInit raises inits
            // to 2.
            Assert.NotSame(first, CountingManager.Instance);
            Assert.Equal(2, CountingManager.inits);
        }

        [Fact]
        public void TimerCountsItsLoopsDownAndKilledInvokesNeverRun()
        {
            int ticks = 0, invoked = 0;
            Timer timer = Timer.Create(() => ticks++, 1f, 3);
            timer.Start();
            int invoke = Timer.AddTimeInvoke(0.5f, () => invoked++);
            Timer.KillInvoke(invoke);

            // Ten updates of 0.5 each add up to 5, more than the three loops of 1 need, so ticks
            // stops at 3 and the killed invoke never runs.
            for (int i = 0; i < 10; i++)
            {
                Timer.Update(0.5f, 0.5f);
            }

            Assert.Equal(3, ticks);
            Assert.Equal(0, timer.CurLoopTimes);
            Assert.False(timer.IsRunning);
            Assert.Equal(0, invoked);
        }
    }
}
