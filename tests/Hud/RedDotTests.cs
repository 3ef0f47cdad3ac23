/*
 * Checks RedDotManager in two ways. The first covers red points pushed by a connected server over
 * LSSPROTO_RED_POINT_FUNC, kept per type and role uid. The second covers local red dots whose
 * state rolls up from children to parents. Each test removes the handler it registered, so the
 * handler cannot fire in later tests.
 */
using System;
using System.Collections.Generic;
using Bian;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Hud
{
    [Collection("Engine")]
    public class RedDotTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;

        public RedDotTests()
        {
            // Reset clears engine state left by earlier tests in the collection before connecting.
            EngineHost.Reset();
            Assert.True(net.Connect("127.0.0.1", server.Port));
        }

        public void Dispose()
        {
            net.Close();
            server.Dispose();
        }

        /// <summary>
        /// Builds a STREET point for uid with an overall status and one Dots entry per (subtype,
        /// on) pair; with no pairs the Dots list stays empty.
        /// </summary>
        static Proto_SC_RedPoint Point(string uid, bool status, params (int subtype, bool on)[] dots)
        {
            var msg = new Proto_SC_RedPoint { KUid = uid, Type = PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_STREET, Status = status };
            foreach (var d in dots)
                msg.Dots.Add(new Proto_SC_RedPoint.Types.Dots { Subtype = d.subtype, Status = d.on });
            return msg;
        }

        [Fact]
        public void ServerRedPointIsKeptPerRoleAndLaterOnesUpdateOnlyKnownDots()
        {
            RedDotManager redDot = Manager<RedDotManager>.Instance;
            var seen = new List<string>();
            // Each red point event records its uid, so the count shows how many pushes were
            // handled.
            var handle = redDot.OnRedPointEvent.Add((uid, _) => seen.Add(uid));
            Assert.True(RunUntil(() => server.ClientCount == 1));

            server.Push(LSSPROTO.LSSPROTO_RED_POINT_FUNC, Point("r1", true, (1, true)));
            Assert.True(RunUntil(() => seen.Count == 1));
            // The second push for r1 turns subtype 1 off and adds subtype 2.
            server.Push(LSSPROTO.LSSPROTO_RED_POINT_FUNC, Point("r1", false, (1, false), (2, true)));
            Assert.True(RunUntil(() => seen.Count == 2));

            // The kept point took the new overall status and subtype 1's new state, yet it still
            // holds one dot: subtype 2, unknown from the first push, was not added.
            Proto_SC_RedPoint kept = redDot.GetRedPointInfoByType(PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_STREET, "r1");
            Assert.False(kept.Status);
            Assert.Single(kept.Dots);
            Assert.False(kept.Dots[0].Status);
            // No point was pushed for r2, so the lookup yields null.
            Assert.Null(redDot.GetRedPointInfoByType(PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_STREET, "r2"));
            handle.Destroy();
        }

        [Fact]
        public void RedDotLightsItsParentsWhileAnyChildIsOn()
        {
            RedDotManager redDot = Manager<RedDotManager>.Instance;
            var changes = new List<bool>();
            // Registered on Friend, the top of the chain, so it fires only when Friend itself
            // changes.
            var handle = redDot.RegistRedEvent(ERedDot.Friend, (_, on) => changes.Add(on));

            redDot.SetRed(ERedDot.Friend_Add_Group, true);
            Assert.True(redDot.GetRed(ERedDot.Friend_Add));
            Assert.True(redDot.GetRed(ERedDot.Friend));

            redDot.SetRed(ERedDot.Friend_Channel_Group, true);
            redDot.SetRed(ERedDot.Friend_Add_Group, false);
            Assert.False(redDot.GetRed(ERedDot.Friend_Add));
            // Friend_Add goes off with its only lit child, but Friend stays on while
            // Friend_Channel_Group is on.
            Assert.True(redDot.GetRed(ERedDot.Friend));

            redDot.SetRed(ERedDot.Friend_Channel_Group, false);
            Assert.False(redDot.GetRed(ERedDot.Friend));
            // Friend changed only twice, on and then off; the changes in between left it on and
            // raised no event.
            Assert.Equal(new[] { true, false }, changes);
            redDot.UnRegistRedEvent(handle);
        }
    }
}
