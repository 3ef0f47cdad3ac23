/*
 * Each test connects NetManager to a local server on that server's port. Before pushing anything,
 * RunUntil waits until the server sees exactly one client. Server boxes arrive as
 * LSSPROTO_MESSAGEBOX_FUNC pushes: the test waits for MessageBoxPanel to reach IsReady, presses
 * its buttons and parses the reply the server recorded. Client boxes go through
 * NotifyManager.ShowMessageBox and need only one engine step. Dispose closes the client connection
 * before it stops the server.
 */
using System;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Hud
{
    /// <summary>
    /// Message boxes: a box the server asks the player to answer (its answer goes back to the
    /// server) and the client boxes that screens open through NotifyManager.
    /// </summary>
    [Collection("Engine")]
    public class MessageBoxTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;

        public MessageBoxTests()
        {
            GameWorld.InitUI();
            // Touching the instance creates NotifyManager before any box or tip arrives.
            Manager<NotifyManager>.Instance.ToString();
            Assert.True(net.Connect("127.0.0.1", server.Port));
            // A true from Connect is not enough; the server must accept the client before a push
            // can reach it.
            Assert.True(RunUntil(() => server.ClientCount == 1));
        }

        public void Dispose()
        {
            net.Close();
            server.Dispose();
        }

        [Fact]
        public void AServerBoxIsAnsweredToTheServerAndCloses()
        {
            var box = UIManager.GetUIPanel<MessageBoxPanel>();
            // The title is not part of the message: the panel shows its own fixed title, as the
            // assert below shows.
            server.Push(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC, new Proto_SC_MessageBox { Type = "领取奖励", Msg = "是否领取？", KUid = "role1" });
            Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
            Assert.Equal("是否领取？", box.m_Txt_ContentClient.text);
            Assert.Equal("温馨提示", box.m_Txt_Title.text);

            box.m_Btn_Confirm.onClick.Invoke();
            // WaitReceived(1) waits for one message, and Received[0].Value holds its payload,
            // parsed back as Proto_CS_MessageBox.
            Assert.True(server.WaitReceived(1));
            var answer = Proto_CS_MessageBox.Parser.ParseFrom(server.Received[0].Value);
            // The answer echoes the box's Type and KUid, and the confirm button gives Button 0
            // with Index 0.
            Assert.Equal(("领取奖励", 0, 0, "role1"), (answer.Type, answer.Button, answer.Index, answer.KUid));
            Assert.False(UIManager.IsPanleOpen<MessageBoxPanel>());
        }

        [Fact]
        public void ALaterServerBoxReplacesTheOpenOneOrClosesIt()
        {
            var box = UIManager.GetUIPanel<MessageBoxPanel>();
            server.Push(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC, new Proto_SC_MessageBox { Type = "组队", Msg = "等待队长", KUid = "role1" });
            Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
            server.Push(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC, new Proto_SC_MessageBox { Type = "组队", Msg = "队长已同意", KUid = "role1" });
            // A second push with the same Type rewrites the open box's content in place rather
            // than opening another box.
            Assert.True(RunUntil(() => box.m_Txt_ContentClient.text == "队长已同意"));
            // Rfclose alone closes the box; no Msg is needed.
            server.Push(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC, new Proto_SC_MessageBox { Type = "组队", Rfclose = true });
            Assert.True(RunUntil(() => !UIManager.IsPanleOpen<MessageBoxPanel>()));
        }

        [Fact]
        public void AServerBoxWithoutATypeIsNotAnsweredAndStaysOpen()
        {
            var box = UIManager.GetUIPanel<MessageBoxPanel>();
            server.Push(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC, new Proto_SC_MessageBox { Msg = "?" });
            Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
            // The tip count is taken before the clicks: each press on a box without a Type adds
            // one tip and sends no reply.
            int tips = Manager<NotifyManager>.Instance.Tips.Count;

            box.m_Btn_Confirm.onClick.Invoke();
            box.m_Btn_Cancel.onClick.Invoke();
            Assert.Equal(tips + 2, Manager<NotifyManager>.Instance.Tips.Count);
            Assert.True(UIManager.IsPanleOpen<MessageBoxPanel>());
            // The 200 timeout waits briefly to show that nothing was sent, so a false result is
            // the pass.
            Assert.False(server.WaitReceived(1, 200));
            // Closed by hand, because neither button closed it.
            box.Close();
        }

        [Fact]
        public void AClientBoxRunsConfirmOrCancelAndAHintHasNoCancel()
        {
            var box = UIManager.GetUIPanel<MessageBoxPanel>();
            int confirmed = 0, cancelled = 0;
            // A Confirm box shows the cancel button; pressing it runs only the cancel action and
            // closes the box.
            Manager<NotifyManager>.Instance.ShowMessageBox("确定登出？", "", () => confirmed++, "登出", "", MessageBoxType.Confirm, () => cancelled++);
            EngineHost.Step();
            Assert.Equal("确定登出？", box.m_Txt_ContentClient.text);
            Assert.Equal("登出", box.m_Btn_Confirm.Title.text);
            Assert.True(box.m_Btn_Cancel.gameObject.activeSelf);
            box.m_Btn_Cancel.onClick.Invoke();
            Assert.Equal((0, 1), (confirmed, cancelled));
            Assert.False(UIManager.IsPanleOpen<MessageBoxPanel>());

            // A Hint box hides the cancel button and gets no cancel action; confirm runs the
            // confirm action, bringing the counts to (1, 1).
            Manager<NotifyManager>.Instance.ShowMessageBox("已完成", "", () => confirmed++, "", "", MessageBoxType.Hint);
            EngineHost.Step();
            Assert.False(box.m_Btn_Cancel.gameObject.activeSelf);
            box.m_Btn_Confirm.onClick.Invoke();
            Assert.Equal((1, 1), (confirmed, cancelled));
        }
    }
}
