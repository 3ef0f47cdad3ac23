using System;
using Xunit;

namespace Tests.Social
{
    /// <summary>
    /// A party: the task bar's create button (Com_CreateTeam) asks the server, TeamManager keeps the
    /// slots it answers, and the button gives way to the party's page (Com_Team) while it stands. The role logs in
    /// after another role was let in: it leads the party it asks for.
    /// </summary>
    [Collection("Engine")]
    public class TeamTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly AccountServiceStandIn accounts;
        readonly LoginPanel login;
        readonly string role = AccountServiceStandIn.RoleOf("13800000000");
        readonly string main = PlayerDataHolder.MainPlayerUid, select = PlayerDataHolder.SelectPlayerUid;

        public TeamTests()
        {
            accounts = new AccountServiceStandIn(server.Port);
            accounts.AddAccount("13800000000", "secret");
            GameSetting.Instance.ServerUrl = accounts.Url;
            GameWorld.InitUI();
            GameWorld.CloseHud();
            Manager<TeamManager>.Instance.ToString();
            server.Roles.Add("role_other");
            login = GameWorld.Enter("13800000000", "secret");
            Array.Clear(PlayerDataHolder.teamData);
        }

        public void Dispose()
        {
            Array.Clear(PlayerDataHolder.teamData);
            login.Close();
            GameWorld.CloseHud();
            Manager<TeamManager>.Instance.MultiInfo = null;
            (PlayerDataHolder.MainPlayerUid, PlayerDataHolder.SelectPlayerUid) = (main, select);
            Manager<NetManager>.Instance.Close();
            accounts.Dispose();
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
            Assert.True(team.IsLeader(role) && team.IsTeam(role));
            Assert.False(create.activeSelf);
            Assert.True(bar.m_Com_Team.collector.gameObject.activeSelf);

            var left = new Proto_SC_Team { Type = "队伍全部信息" };
            for (int i = 0; i < 5; i++)
                left.AllInfo.Add(new Proto_TeamInfo { Index = i });
            server.Push(LSSPROTO.LSSPROTO_TEAM_FUNC, left);
            Assert.True(NoticeTests.RunUntil(() => team.GetTeamNum() == 0));
            Assert.False(team.IsTeam(role));
            Assert.True(create.activeSelf);
            Assert.False(bar.m_Com_Team.collector.gameObject.activeSelf);
        }
    }
}
