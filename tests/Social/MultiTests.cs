/*
 * Checks the account's several roles on one client: AskRoles lists roles online on the server and
 * sends the multi-control ask, waiting until TeamManager's MultiInfo is filled. Switcher builds a
 * Com_Mulit from its prefab, and each test inits it and reads or clicks its slots. The constructor
 * sets both uids to "r1" and Dispose restores the saved ones and clears MultiInfo, so tests do not
 * see each other's roles.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Social
{
    /// <summary>
    /// Several roles of one account on one client: the server lists the online roles (TeamManager),
    /// and the role switcher of the screens (Com_Mulit) shows them and picks one.
    /// </summary>
    [Collection("Engine")]
    public class MultiTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;
        /// <summary>
        /// Both uids are saved here because the constructor sets them to "r1".
        /// </summary>
        readonly string main = PlayerDataHolder.MainPlayerUid, select = PlayerDataHolder.SelectPlayerUid;

        public MultiTests()
        {
            GameWorld.InitUI();
            // The tips are cleared so Tips.Last() can only be this test's tip.
            Manager<NotifyManager>.Instance.Tips.Clear();
            Assert.True(net.Connect("127.0.0.1", server.Port));
            Assert.True(NoticeTests.RunUntil(() => server.ClientCount == 1));
            PlayerDataHolder.MainPlayerUid = PlayerDataHolder.SelectPlayerUid = "r1";
        }

        public void Dispose()
        {
            // MultiInfo is cleared so the next AskRoles waits for a fresh answer instead of
            // passing at once.
            Manager<TeamManager>.Instance.MultiInfo = null;
            (PlayerDataHolder.MainPlayerUid, PlayerDataHolder.SelectPlayerUid) = (main, select);
            net.Close();
            server.Dispose();
        }

        Com_Mulit Switcher()
        {
            var view = UnityEngine.Object.Instantiate(ResourceManager.Instance.LoadAsset(Com_Mulit.RESPATH, typeof(GameObject)) as GameObject);
            var mulit = new Com_Mulit();
            mulit.InitGeneralObjects(view);
            return mulit;
        }

        /// <summary>
        /// One ask id per test instance; the third test sends it twice.
        /// </summary>
        readonly string ask = Guid.NewGuid().ToString("N");

        TeamManager AskRoles(params string[] online)
        {
            server.Roles.AddRange(online);
            // Each role gets a server record with level 7, which the switcher later shows on the
            // role's head.
            foreach (var uid in online) server.Players[uid] = new Proto_PlayerInfo { Uid = uid, Name = uid + "名", Level = 7 };
            var team = Manager<TeamManager>.Instance;
            team.SendMulti("获取多控", 0, 0, Vector2Int.zero, ask);
            Assert.True(NoticeTests.RunUntil(() => team.MultiInfo != null));
            return team;
        }

        [Fact]
        public void TheSwitcherShowsTheOnlineRolesAndPicksOne()
        {
            var team = AskRoles("r1", "r2");
            Assert.True(team.IsMultiAndOnline("r2"));
            var mulit = Switcher();
            string picked = null;
            // Init hands over the selected role "r1" at once, before any click.
            mulit.Init(uid => picked = uid);
            Assert.True(mulit.collector.gameObject.activeSelf);
            Assert.Equal("r1", picked);
            // Two online roles show the second slot and leave the third hidden.
            Assert.True(mulit.m_Com_PlayerMulit2.collector.gameObject.activeSelf);
            // each online role comes with its stored data: its level shows on its head
            Assert.Equal("7", mulit.m_Com_PlayerMulit2.m_Com_PlayerHead.m_Txt_Level.text);
            Assert.False(mulit.m_Com_PlayerMulit3.collector.gameObject.activeSelf);

            mulit.m_Com_PlayerMulit2.Button.onClick.Invoke();
            Assert.Equal("r2", picked);
            Assert.Equal("r2", PlayerDataHolder.SelectPlayerUid);
        }

        [Fact]
        public void TheBattlesSwitcherKeptInPlaceStillTurnsItsAddIconOnTheSwitch()
        {
            AskRoles("r1", "r2");
            var mulit = Switcher();
            // as the battle's switcher (Com_BattleMulit) inits it: positions kept
            mulit.Init(uid => { }, "", false);
            mulit.m_Btn_Switch.onClick.Invoke();
            // The add icon ends turned to 180°, with 1° of slack.
            Assert.True(NoticeTests.RunUntil(() => Mathf.Abs(mulit.m_Img_Add.rectTransform.localEulerAngles.z - 180f) < 1f));
        }

        [Fact]
        public void WithOneRoleTheSwitcherHidesAndAnAskStillPendingIsRefused()
        {
            var team = AskRoles("r1");
            var mulit = Switcher();
            string picked = null;
            mulit.Init(uid => picked = uid);
            // With a single role the whole switcher hides, yet Init still hands over "r1".
            Assert.False(mulit.collector.gameObject.activeSelf);
            Assert.Equal("r1", picked);

            // A second ask under the same id is answered with the logging-in tip.
            team.SendMulti("获取多控", 0, 0, Vector2Int.zero, ask);
            Assert.Equal("角色正在登录中，请耐心等待", Manager<NotifyManager>.Instance.Tips.Last());
        }
    }
}
