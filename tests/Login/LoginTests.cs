/*
 * Each test builds a GameServerStandIn and an AccountServiceStandIn with one registered account,
 * and points ServerUrl at the account service. It sets asset version 7 for the version label,
 * clears earlier tips, and opens LoginPanel once it is ready. Login types into the login fields
 * and clicks the button. Refusals are checked through LastTip, the newest tip. Dispose closes both
 * panels and the network connection before disposing the services.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Login
{
    /// <summary>
    /// The login screens as the program joins them: LoginPanel on its view, the account service and
    /// game server stand-ins on this machine.
    /// </summary>
    [Collection("Engine")]
    public class LoginTests : IDisposable
    {
        readonly GameServerStandIn game = new GameServerStandIn();
        readonly AccountServiceStandIn accounts;
        readonly LoginPanel panel;

        public LoginTests()
        {
            // The account service is given the game server's port, so the one server it lists
            // leads to this game server.
            accounts = new AccountServiceStandIn(game.Port);
            accounts.AddAccount("13800000000", "secret");
            GameSetting.Instance.ServerUrl = accounts.Url;
            GameManager.curAssetVersion = new AssetVersion { assetVersion = 7 };
            GameWorld.InitUI();
            Manager<NotifyManager>.Instance.Tips.Clear();
            panel = UIManager.GetUIPanel<LoginPanel>();
            panel.Open();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
        }

        public void Dispose()
        {
            UIManager.GetUIPanel<SelectServerPanel>().Close();
            panel.Close();
            Manager<NetManager>.Instance.Close();
            accounts.Dispose();
            game.Dispose();
        }

        /// <summary>
        /// Null when no tip has been shown.
        /// </summary>
        string LastTip => Manager<NotifyManager>.Instance.Tips.LastOrDefault();

        void Login(string account, string passwd)
        {
            panel.m_Com_Login.m_ITxt_Account.text = account;
            panel.m_Com_Login.m_ITxt_Password.text = passwd;
            panel.m_Com_Login.m_Btn_Login.onClick.Invoke();
        }

        [Fact]
        public void LoginChoosesAServerAndEntersTheGameWithTheAccountsRole()
        {
            // The version label is built from asset version 7.
            Assert.Equal("资源号:7", panel.m_Txt_Version.text);
            Login("13800000000", "secret");
            var select = UIManager.GetUIPanel<SelectServerPanel>();
            Assert.True(RunUntil(() => select.eUIState == EUIState.IsReady));
            Assert.Equal("本机一区", select.m_Com_ServerRoot1.m_Txt_Name1.text);
            // Only one server is offered, so the second server root stays hidden.
            Assert.False(select.m_Com_ServerRoot2.collector.gameObject.activeSelf);

            // Picking the server sends select-player with the account's role key from RoleOf and
            // the password. Both panels close and the chosen server is recorded as CurServer.
            select.m_Com_ServerRoot1.m_Btn_Server1.onClick.Invoke();

            Assert.True(game.WaitReceived(1));
            var sent = game.Received.First(r => r.Key == LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC);
            var role = Proto_CS_SelectPlayerNo.Parser.ParseFrom(sent.Value);
            Assert.Equal(AccountServiceStandIn.RoleOf("13800000000"), role.Cdkey);
            Assert.Equal("secret", role.Pass);
            Assert.True(Manager<NetManager>.Instance.IsClientLogin);
            Assert.False(UIManager.IsPanleOpen<LoginPanel>());
            Assert.False(UIManager.IsPanleOpen<SelectServerPanel>());
            Assert.Equal("本机一区", Manager<LoginManager>.Instance.CurServer.name);
        }

        [Fact]
        public void EmptyAccountOrPasswordIsRefusedBeforeAnythingIsSent()
        {
            // An empty account, then an empty password, each give a tip. The twenty frames give
            // any request time to appear before checking that the service got no login.
            Login("", "secret");
            Assert.Equal("账号不能为空", LastTip);
            Login("13800000000", "");
            Assert.Equal("密码不能为空", LastTip);
            for (int i = 0; i < 20; i++) EngineHost.Step();
            Assert.DoesNotContain(accounts.Received, r => r.Key == "登录");
        }

        [Fact]
        public void AWrongPasswordIsRefusedByTheServiceAndNoServerListOpens()
        {
            // The wrong password is refused by the service with a tip. No server list opens, and
            // loading is not left set.
            Login("13800000000", "wrong");
            Assert.True(RunUntil(() => LastTip == "账号或密码错误"));
            Assert.False(UIManager.IsPanleOpen<SelectServerPanel>());
            Assert.False(Manager<LoginManager>.Instance.IsLoading);
        }

        [Fact]
        public void RegisterThenChangePasswordThenLoginWithTheNewOne()
        {
            // The password mismatch is refused locally. Matching passwords register and switch
            // back to login with the account filled in.
            var register = panel.m_Com_Register;
            panel.m_Com_Login.m_Btn_Register.onClick.Invoke();
            Assert.True(register.collector.gameObject.activeSelf);
            Assert.False(panel.m_Com_Login.collector.gameObject.activeSelf);
            register.m_ITxt_Account.text = "13900000000";
            register.m_ITxt_Password.text = "first";
            register.m_ITxt_Password2.text = "other";
            register.m_Btn_Submit.onClick.Invoke();
            Assert.Equal("两次输入的密码不一致", LastTip);

            register.m_ITxt_Password2.text = "first";
            register.m_Btn_Submit.onClick.Invoke();
            Assert.True(RunUntil(() => LastTip == "注册成功"));
            Assert.True(panel.m_Com_Login.collector.gameObject.activeSelf);
            Assert.False(register.collector.gameObject.activeSelf);
            Assert.Equal("13900000000", panel.m_Com_Login.m_ITxt_Account.text);

            var change = panel.m_Com_ChangePasswd;
            // Changing the password from first to second makes the old one fail and the new one
            // open the server list.
            panel.m_Com_Login.m_Btn_ChangePasswd.onClick.Invoke();
            Assert.True(change.collector.gameObject.activeSelf);
            change.m_ITxt_Account.text = "13900000000";
            change.m_ITxt_Password.text = "first";
            change.m_ITxt_NewPassword.text = "second";
            change.m_ITxt_NewPassword2.text = "second";
            change.m_Btn_Submit.onClick.Invoke();
            Assert.True(RunUntil(() => LastTip == "密码修改成功"));

            Login("13900000000", "first");
            Assert.True(RunUntil(() => LastTip == "账号或密码错误"));
            Login("13900000000", "second");
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<SelectServerPanel>()));
        }
    }
}
