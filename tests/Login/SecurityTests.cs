/*
 * Tests setting the security lock from start to end. The server pushes two lock messages,
 * RoleManager opens SecurityCodePanel, and the test types the code into both fields. It checks
 * that mismatched codes only raise a tip, and that matching codes close the panel and reach the
 * server as a lock request. The constructor connects NetManager to a new GameServerStandIn and
 * makes r1 the main player. Dispose closes the panel, puts the earlier main uid back, then closes
 * the connection and the server.
 */
using System;
using System.Linq;
using Xunit;
using Tests.Social;

namespace Tests.Login
{
    /// <summary>
    /// The security lock: the server asks the role to set its code (RoleManager opens
    /// SecurityCodePanel), the code goes to the server stand-in, which keeps it.
    /// </summary>
    [Collection("Engine")]
    public class SecurityTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;
        /// <summary>
        /// Kept so Dispose can restore the process-wide MainPlayerUid, which later tests in the
        /// same collection read.
        /// </summary>
        readonly string main = PlayerDataHolder.MainPlayerUid;

        public SecurityTests()
        {
            GameWorld.InitUI();
            Manager<NotifyManager>.Instance.Tips.Clear();
            Assert.True(net.Connect("127.0.0.1", server.Port));
            // Pushes sent before the server has seen the client would reach nobody, so setup waits
            // for exactly one connection.
            Assert.True(NoticeTests.RunUntil(() => server.ClientCount == 1));
            PlayerDataHolder.MainPlayerUid = "r1";
            PlayerDataHolder.GetPlayerFromUid("r1");
        }

        public void Dispose()
        {
            UIManager.GetUIPanel<SecurityCodePanel>().Close();
            PlayerDataHolder.MainPlayerUid = main;
            net.Close();
            server.Dispose();
        }

        static void Type(TMPro.TMP_InputField field, string text)
        {
            field.text = text;
            // Assigning text does not raise onEndEdit, so it is invoked by hand to give listeners
            // the same call a user leaving the field would.
            field.onEndEdit.Invoke(text);
        }

        [Fact]
        public void ASetCodeMustBeGivenTwiceAlikeAndTheServerKeepsIt()
        {
            // Reading Instance creates RoleManager before the lock messages arrive, so they have a
            // handler when the server pushes them.
            _ = Manager<RoleManager>.Instance;
            server.Push(LSSPROTO.LSSPROTO_LOCK_FUNC, new Proto_SC_Lock { Type = "同步二级密码", Newflag = (int)SecurityCodeFlag.Setting });
            server.Push(LSSPROTO.LSSPROTO_LOCK_FUNC, new Proto_SC_Lock { Type = "设置密码" });
            var panel = UIManager.GetUIPanel<SecurityCodePanel>();
            Assert.True(NoticeTests.RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("设置安全锁", panel.m_Txt_SubTitle.text);

            Type(panel.m_ITxt_SecurityCode, "135790");
            Type(panel.m_ITxt_SecurityCode2, "135791");
            panel.m_Btn_Setting.onClick.Invoke();
            // Codes 135790 and 135791 differ, so pressing the button leaves the panel open and the
            // last tip names the mismatch.
            Assert.Equal("请输入相同安全锁", Manager<NotifyManager>.Instance.Tips.Last());

            Type(panel.m_ITxt_SecurityCode2, "135790");
            panel.m_Btn_Setting.onClick.Invoke();
            Assert.True(NoticeTests.RunUntil(() => !UIManager.IsPanleOpen<SecurityCodePanel>()));
            // Last of the lock messages, so any earlier lock traffic on this connection does not
            // decide the check.
            var sent = Proto_CS_Lock.Parser.ParseFrom(server.Received.Last(r => r.Key == LSSPROTO.LSSPROTO_LOCK_FUNC).Value);
            // The typed text 135790 is sent as the integer 135790, together with the type string
            // from the server's request and the main role's uid r1.
            Assert.Equal(("设置密码", 135790, "r1"), (sent.Type, sent.PassWd, sent.KUid));
        }
    }
}
