/*
 * Checks MEvent ordering and removal: AddFirst and a handle's Destroy, a handle removed after
 * Clean, and changes made while a dispatch is running.
 */
using System.Collections.Generic;
using Hotfix.Core;
using Xunit;

namespace Tests.Core
{
    public class EventTests
    {
        [Fact]
        public void HandleAddedFirstRunsFirstAndItsDestroyUnlinksIt()
        {
            MEvent beat = MEvent.Create();
            List<string> calls = new List<string>();
            beat.Add(() => calls.Add("last"));
            MEventHandle first = beat.AddFirst(() => calls.Add("first"));

            beat.Dispatch();
            first.Destroy();
            beat.Dispatch();

            // The AddFirst handler ran before the one added earlier, and once its handle is
            // destroyed only "last" runs.
            Assert.Equal(new[] { "first", "last", "last" }, calls);
            Assert.Equal(1, beat.Count);
        }

        [Fact]
        public void AHandleRemovedAfterCleanLeavesLaterHandlersInPlace()
        {
            MEvent beat = MEvent.Create();
            List<string> calls = new List<string>();
            MEventHandle old = beat.Add(() => calls.Add("old"));
            beat.Clean();
            beat.Add(() => calls.Add("new"));

            // The handle was issued before Clean, so removing it leaves in place the handler added
            // after Clean.
            beat.Remove(old);
            beat.Dispatch();

            Assert.Equal(new[] { "new" }, calls);
            Assert.Equal(1, beat.Count);
        }

        [Fact]
        public void ChangesMadeDuringDispatchApplyAfterThePass()
        {
            MEvent<int> ev = MEvent<int>.Create();
            List<string> calls = new List<string>();
            MEventHandle later = null;
            ev.Add(x =>
            {
                calls.Add("a" + x);
                ev.Remove(later);
                ev.Add(y => calls.Add("added" + y));
            });
            later = ev.Add(x => calls.Add("later" + x));

            ev.Dispatch(1);
            // Removing later inside the pass stops it from running in that pass, and the handler
            // added during the pass waits for the next one, so only "a1" is logged and Count ends
            // at 2.
            Assert.Equal(new[] { "a1" }, calls);
            Assert.Equal(2, ev.Count);

            calls.Clear();
            // A handler added and removed at once leaves nothing behind, and after Destroy a
            // dispatch calls no handler.
            ev.Remove(ev.Add(x => calls.Add("gone" + x)));
            ev.Destroy();
            ev.Dispatch(2);
            Assert.Empty(calls);
        }
    }
}
