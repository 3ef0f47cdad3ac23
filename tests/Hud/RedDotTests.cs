using System;
using Bian;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests.Hud
{
    /// <summary>
    /// Red dots: the server's red points as RedDotManager keeps them for the screens, and the
    /// dot tree where a child's state reaches its parents.
    /// </summary>
    [Collection("Engine")]
    public class RedDotTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;

        public RedDotTests()
        {
            Assert.True(net.Connect("127.0.0.1", server.Port));
            Assert.True(RunUntil(() => server.ClientCount == 1));
        }

        public void Dispose()
        {
            Manager<RedDotManager>.Instance.DestroySingleton();
            net.Close();
            server.Dispose();
        }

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

        static Proto_SC_RedPoint Point(bool status, params (int subtype, bool status)[] dots)
        {
            var msg = new Proto_SC_RedPoint { Type = PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_PET, Status = status, KUid = "role1" };
            foreach (var d in dots) msg.Dots.Add(new Proto_SC_RedPoint.Types.Dots { Subtype = d.subtype, Status = d.status });
            return msg;
        }

        [Fact]
        public void AServerRedPointIsKeptForItsRoleAndALaterOneUpdatesOnlyTheKnownSubtypes()
        {
            var dots = Manager<RedDotManager>.Instance;
            var heard = new List<string>();
            dots.OnRedPointEvent.Add((uid, obj) => heard.Add(uid));

            server.Push(LSSPROTO.LSSPROTO_RED_POINT_FUNC, Point(true, (1, true)));
            Assert.True(RunUntil(() => heard.Count == 1));
            var kept = dots.GetRedPointInfoByType(PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_PET, "role1");
            Assert.True(kept.Status);

            server.Push(LSSPROTO.LSSPROTO_RED_POINT_FUNC, Point(false, (1, false), (2, true)));
            Assert.True(RunUntil(() => heard.Count == 2));
            Assert.Same(kept, dots.GetRedPointInfoByType(PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_PET, "role1"));
            Assert.False(kept.Status);
            Assert.Single(kept.Dots);
            Assert.False(kept.Dots[0].Status);
            Assert.Null(dots.GetRedPointInfoByType(PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_PET, "role2"));
        }

        [Fact]
        public void ADotLightsItsParentsWhichGoOutOnlyWhenNoChildIsLeft()
        {
            var dots = Manager<RedDotManager>.Instance;
            var friend = new List<bool>();
            dots.RegistRedEvent(ERedDot.Friend, (id, on) => friend.Add(on));

            dots.SetRed(ERedDot.Friend_Channel_Group, true);
            dots.SetRed(ERedDot.Friend_Add_Group, true);
            Assert.True(dots.GetRed(ERedDot.Friend_TempMessage));
            Assert.True(dots.GetRed(ERedDot.Friend));

            dots.SetRed(ERedDot.Friend_Channel_Group, false);
            Assert.False(dots.GetRed(ERedDot.Friend_TempMessage));
            Assert.True(dots.GetRed(ERedDot.Friend));

            dots.SetRed(ERedDot.Friend_Add_Group, false);
            Assert.False(dots.GetRed(ERedDot.Friend));
            Assert.Equal(new[] { true, false }, friend);
        }
    }
}
