/*
 * Checks the system settings screen against a server object that stores each role's config flags.
 * The constructor creates RoleManager, connects, makes "r1" the main and selected role and sets
 * the server list that the login would leave. Each test opens SystemSettingPanel for "r1". It then
 * presses a switch, pushes a config or lock message, or drags the screen lock's handle and watches
 * the outcome. Dispose closes the panel, clears the server list and restores the saved uids.
 */
using System;
using System.Linq;
using Xunit;
using Proto;
using static Tests.GameWorld;

namespace Tests.Social
{
    /// <summary>
    /// The system settings: a switch goes to the server, which keeps it, and the role's flags follow
    /// its answer; the security lock's tab shows the buttons of the lock's state.
    /// </summary>
    [Collection("Engine")]
    public class SettingsTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;
        /// <summary>
        /// Both uids are saved because the constructor replaces them with "r1".
        /// </summary>
        readonly string main = PlayerDataHolder.MainPlayerUid, select = PlayerDataHolder.SelectPlayerUid;

        public SettingsTests()
        {
            GameWorld.InitUI();
            Manager<RoleManager>.Instance.ToString();
            Assert.True(net.Connect("127.0.0.1", server.Port));
            Assert.True(RunUntil(() => server.ClientCount == 1));
            PlayerDataHolder.MainPlayerUid = PlayerDataHolder.SelectPlayerUid = "r1";
            PlayerDataHolder.firstFsFlag = false;
            // The logged-in server, as the login leaves it.
            var group = new GameServerGroupInfo { GroupName = "推荐", Servers = new System.Collections.Generic.List<GameServerInfo> { new GameServerInfo { name = "本机一区" } } };
            DataCenterHotfix.serverList = new GameServerList { ListServer = new System.Collections.Generic.List<GameServerGroupInfo> { group } };
        }

        public void Dispose()
        {
            // The settings panel is closed after every test, since each test opens it.
            UIManager.GetUIPanel<SystemSettingPanel>().Close();
            DataCenterHotfix.serverList = null;
            (PlayerDataHolder.MainPlayerUid, PlayerDataHolder.SelectPlayerUid) = (main, select);
            net.Close();
            server.Dispose();
        }

        [Fact]
        public void ASwitchIsSentAndKeptAndTheLockTabFollowsTheLocksState()
        {
            // The lock state is pushed before the screen opens, so the security tab can show the
            // Setting state.
            server.Push(LSSPROTO.LSSPROTO_LOCK_FUNC, new Proto_SC_Lock { Type = "同步二级密码", Newflag = (int)SecurityCodeFlag.Setting });
            var settings = UIManager.GetUIPanel<SystemSettingPanel>();
            settings.Open("r1");
            Assert.True(RunUntil(() => settings.eUIState == EUIState.IsReady));

            settings.m_Com_Party.collector.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            // The flag only shows on the role after the server's answer comes back.
            Assert.True(RunUntil(() => PlayerDataHolder.GetPlayerFromUid("r1").etcFlag.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_PARTY)));
            // The server's stored config for "r1" has the party bit set, whatever its other bits
            // hold.
            Assert.Equal((int)PROTO_CHAR_FS.PROTO_CHAR_FS_PARTY, server.Configs["r1"] & (int)PROTO_CHAR_FS.PROTO_CHAR_FS_PARTY);

            settings.m_Tog_Tab_3.isOn = true;
            Assert.True(RunUntil(() => UIManager.FindChildPanelByType<Com_SecurityCode>()?.eUIState == EUIState.IsReady));
            var tab = UIManager.FindChildPanelByType<Com_SecurityCode>();
            // In the Setting state the tab shows the set button and hides the change-password one.
            Assert.True(tab.m_Btn_Setting.gameObject.activeSelf);
            Assert.False(tab.m_Btn_ChangePasswd.gameObject.activeSelf);
        }

        [Fact]
        public void ASwitchFollowsTheFlagsTheServerSendsWhileTheScreenIsOpen()
        {
            var settings = UIManager.GetUIPanel<SystemSettingPanel>();
            settings.Open("r1");
            Assert.True(RunUntil(() => settings.eUIState == EUIState.IsReady));

            server.Push(LSSPROTO.LSSPROTO_CONFIG_FUNC, new Proto_SC_Config { KUid = "r1", Flg = (int)PROTO_CHAR_FS.PROTO_CHAR_FS_DUEL });
            // A pushed config holding only the duel flag turns the open screen's duel switch to 1.
            Assert.True(RunUntil(() => settings.m_Com_Duel.Value == 1));
        }

        [Fact]
        public void TheScreenLockStaysOnAShortDragOfItsHandleAndGoesOnADragAcrossItsTrack()
        {
            var settings = UIManager.GetUIPanel<SystemSettingPanel>();
            settings.Open("r1");
            Assert.True(RunUntil(() => settings.eUIState == EUIState.IsReady));
            settings.m_Btn_LockScreeen.onClick.Invoke();
            var locker = UIManager.GetUIPanel<ScreenLocker>();
            Assert.True(RunUntil(() => locker.eUIState == EUIState.IsReady));

            // The player's pointer, a few frames a step: pressed on the handle, moved x along, let go (the UI root's
            // raycaster finds the handle).
            void Drag(float x)
            {
                // The pointer starts on the screen point of the handle's position.
                UnityEngine.Input.mousePosition = UIManager.UICamera.WorldToScreenPoint(locker.m_Obj_LockHandle.transform.position);
                // Press, move by x and release, each followed by three engine steps.
                foreach (var step in new Action[] { () => UnityEngine.Input.SetMouseButton(0, true), () => UnityEngine.Input.mousePosition += new UnityEngine.Vector3(x, 0), () => UnityEngine.Input.SetMouseButton(0, false) })
                {
                    step();
                    for (int i = 0; i < 3; i++) UnityEngine.EngineHost.Step();
                }
            }
            // A 100-pixel drag leaves the locker open, while a 1000-pixel drag closes it.
            Drag(100);
            Assert.True(UIManager.IsPanleOpen<ScreenLocker>());
            Drag(1000);
            Assert.False(UIManager.IsPanleOpen<ScreenLocker>());
        }
    }
}
