using System;
using Xunit;

namespace Tests.Social
{
    /// <summary>
    /// A party: the task bar's create button (Com_CreateTeam) asks the server, TeamManager keeps the
    /// slots it answers, and the button gives way to the party's page (Com_Team) while it stands.
    /// </summary>
    [Collection("Engine")]
    public class TeamTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;
        readonly string main = PlayerDataHolder.MainPlayerUid, select = PlayerDataHolder.SelectPlayerUid;

        public TeamTests()
        {
            GameWorld.InitUI();
            Manager<TeamManager>.Instance.ToString();
            Assert.True(net.Connect("127.0.0.1", server.Port));
            Assert.True(NoticeTests.RunUntil(() => server.ClientCount == 1));
            PlayerDataHolder.MainPlayerUid = PlayerDataHolder.SelectPlayerUid = "r1";
            server.Roles.Add("r1");
            Array.Clear(PlayerDataHolder.teamData);
        }

        public void Dispose()
        {
            Array.Clear(PlayerDataHolder.teamData);
            UIManager.GetUIPanel<MissionSidebarPanel>().Close();
            (PlayerDataHolder.MainPlayerUid, PlayerDataHolder.SelectPlayerUid) = (main, select);
            net.Close();
            server.Dispose();
        }

        [Fact]
        public void TheCreateButtonMakesTheRoleLeaderAndTheEmptiedPartyBringsItBack()
        {
            var bar = UIManager.GetUIPanel<MissionSidebarPanel>();
            // A bar left open by an earlier test lost its view to the engine's reset.
            if (bar.alived)
                bar.Close();
            bar.Open();
            Assert.True(NoticeTests.RunUntil(() => bar.eUIState == EUIState.IsReady));
            bar.m_Tog_Team.IsOn = false;
            bar.m_Tog_Team.IsOn = true;
            var create = bar.m_Com_CreateTeam.collector.gameObject;
            Assert.True(create.activeSelf);

            var team = Manager<TeamManager>.Instance;
            bar.m_Com_CreateTeam.m_Btn_CreateTeam.onClick.Invoke();
            Assert.True(NoticeTests.RunUntil(() => team.GetTeamNum() == 1));
            Assert.True(team.IsLeader("r1") && team.IsTeam("r1"));
            Assert.False(create.activeSelf);
            Assert.True(bar.m_Com_Team.collector.gameObject.activeSelf);

            var left = new Proto_SC_Team { Type = "队伍全部信息" };
            for (int i = 0; i < 5; i++)
                left.AllInfo.Add(new Proto_TeamInfo { Index = i });
            server.Push(LSSPROTO.LSSPROTO_TEAM_FUNC, left);
            Assert.True(NoticeTests.RunUntil(() => team.GetTeamNum() == 0));
            Assert.False(team.IsTeam("r1"));
            Assert.True(create.activeSelf);
            Assert.False(bar.m_Com_Team.collector.gameObject.activeSelf);
        }
    }
}
