/*
 * Each test connects NetManager to a fresh GameServerStandIn and uses its own role uid, so each
 * role's chat database file is separate. Dispose closes the HUD and destroys the chat and chat
 * database singletons, so the next test starts empty, then drops the connection and the server.
 * Enter pushes the select-player answer that makes this role current. Friend builds a
 * friend-channel talk message addressed to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Login
{
    /// <summary>
    /// Chat as the server's talk messages reach ChatManager, and the private chats that
    /// ChatDBServiceManager keeps in SQLite for each role.
    /// </summary>
    [Collection("Engine")]
    public class ChatTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;
        /// <summary>
        /// The Guid makes the role, and therefore its Chat2_ database file, unique per test.
        /// </summary>
        readonly string role = "r" + Guid.NewGuid().ToString("N");

        public ChatTests()
        {
            Assert.True(net.Connect("127.0.0.1", server.Port));
            Assert.True(RunUntil(() => server.ClientCount == 1));
            // The chat processer creates the chat at the start; an earlier test may have ended it.
            _ = Manager<ChatManager>.Instance;
        }

        public void Dispose()
        {
            // The role's entry opens the HUD: it closes before the next test's world takes its views.
            CloseHud();
            Manager<ChatManager>.Instance.DestroySingleton();
            Manager<ChatDBServiceManager>.Instance.DestroySingleton();
            net.Close();
            server.Dispose();
        }

        void Enter() => server.Push(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, new Proto_SC_SelectPlayerNo { Uid = role });

        Proto_SC_TalkEx Friend(string from, string msg, int time) => new Proto_SC_TalkEx
        {
            Channel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND, Uid = from, Name = from, Msg = msg, Time = time, KUid = role,
        };

        [Fact]
        public void AChannelLineReachesTheChatAndWhatThePlayerSaysReachesTheServer()
        {
            var chat = Manager<ChatManager>.Instance;
            var lines = new List<ChatMessageInfo>();
            // Only NEWMESSAGE events are collected. The world-channel push must arrive as exactly
            // one, and as the same instance that ends chat.Messages.
            chat.OnEvent.Add((type, obj) => { if (type == CHAT_TYPE_EVENT.NEWMESSAGE) lines.Add((ChatMessageInfo)obj); });
            server.Push(LSSPROTO.LSSPROTO_TALK_FUNC, new Proto_SC_TalkEx { Channel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_WORLD, Msg = "hello", Uid = "u2" });

            Assert.True(RunUntil(() => lines.Count == 1));
            Assert.Equal("hello", lines[0].talk.Msg);
            Assert.Same(lines[0], chat.Messages[chat.Messages.Count - 1]);

            // The outgoing text and role uid arrive as Proto_CS_Talk. Received[0] is this message
            // because it is the only one the client sends here.
            chat.SendChatMessage("hi all", PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_WORLD, role);
            Assert.True(server.WaitReceived(1));
            var said = Proto_CS_Talk.Parser.ParseFrom(server.Received[0].Value);
            Assert.Equal(("hi all", role), (said.Msg, said.KUid));
        }

        [Fact]
        public void ASystemLineRunsAsABroadcastAndThePanelClosesWhenNoneIsLeft()
        {
            GameWorld.InitUI();
            // Touching the singleton creates ChatManager before the system line is pushed.
            Manager<ChatManager>.Instance.ToString();
            server.Push(LSSPROTO.LSSPROTO_TALK_FUNC, new Proto_SC_TalkEx { Channel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM, Msg = "维护通知" });
            var panel = UIManager.GetUIPanel<BroadcastPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            var text = panel.m_Obj_Message.GetComponent<LinkImageText>();
            Assert.Equal("维护通知", text.text);
            // One frame must move the scrolling message left. After the queue is empty, the panel
            // closes and no broadcast is flagged or queued.
            float start = ((RectTransform)panel.m_Obj_Message.transform).anchoredPosition.x;
            EngineHost.Step();
            Assert.True(((RectTransform)panel.m_Obj_Message.transform).anchoredPosition.x < start);

            Assert.True(RunUntil(() => !UIManager.IsPanleOpen<BroadcastPanel>()));
            Assert.False(Manager<NotifyManager>.Instance.IsShowBroadcast);
            Assert.Empty(Manager<NotifyManager>.Instance.BroadcastMsgs);
        }

        [Fact]
        public void ADroppedConnectionTakesTheRunningBroadcastWithIt()
        {
            GameWorld.InitUI();
            server.Push(LSSPROTO.LSSPROTO_TALK_FUNC, new Proto_SC_TalkEx { Channel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM, Msg = "维护通知" });
            Assert.True(RunUntil(() => UIManager.GetUIPanel<BroadcastPanel>().eUIState == EUIState.IsReady));

            server.Dispose();   // the connection drops and cannot be taken up again
            // The lost connection must clear IsShowBroadcast and close the panel.
            Assert.True(RunUntil(() => !Manager<NotifyManager>.Instance.IsShowBroadcast));
            Assert.False(UIManager.IsPanleOpen<BroadcastPanel>());
        }

        [Fact]
        public void PrivateChatIsLoggedAndComesBackWhenTheRoleEntersAgain()
        {
            Enter();
            server.Push(LSSPROTO.LSSPROTO_TALK_FUNC, Friend("f1", "one", 100));
            server.Push(LSSPROTO.LSSPROTO_TALK_FUNC, Friend("f1", "two", 101));
            // Friend lines are kept per role and per sender, and never enter the channel Messages
            // list.
            Assert.True(RunUntil(() => Manager<ChatManager>.Instance.GetFriendMessageByUid(role).TryGetValue("f1", out var f) && f.FriendMessage.Count == 2));
            Assert.Empty(Manager<ChatManager>.Instance.Messages);

            // Destroying both singletons empties memory, so nothing is listed until Enter runs
            // again. The two lines then reload from SQLite in the order they were saved.
            Manager<ChatManager>.Instance.DestroySingleton();
            Manager<ChatDBServiceManager>.Instance.DestroySingleton();
            Assert.Empty(Manager<ChatManager>.Instance.GetFriendMessageByUid(role));
            Enter();

            Assert.True(RunUntil(() => Manager<ChatManager>.Instance.GetFriendMessageByUid(role).ContainsKey("f1")));
            var back = Manager<ChatManager>.Instance.GetFriendMessageByUid(role)["f1"];
            Assert.Equal("f1", back.player.Uid);
            Assert.Equal(new[] { "one", "two" }, back.FriendMessage.ConvertAll(m => m.talk.Msg));
        }

        [Fact]
        public void PastTwoHundredLinesWithAFriendTheOldestHundredGo()
        {
            var db = Manager<ChatDBServiceManager>.Instance;
            // 201 lines are saved with times 1000 to 1200. The service is destroyed before the
            // file is opened here, so the check reads what it left on disk.
            for (int i = 0; i < 201; i++)
                db.SaveChatFriendMessage(role, "f2", Friend("f2", "m" + i, 1000 + i));
            db.DestroySingleton();

            using (var conn = new SQLite.SQLiteConnection(Path.Combine(FileUtil.TempPath, "Chat2_" + role + ".db")))
            {
                // 101 rows remain with earliest time 1100: going over 200 removed the oldest
                // hundred (1000 to 1099).
                Assert.Equal(101, conn.ExecuteScalar<int>("SELECT COUNT(*) FROM ChatDBData WHERE FriendUid = ?", "f2"));
                Assert.Equal(1100u, conn.ExecuteScalar<uint>("SELECT MIN(SendTime) FROM ChatDBData"));
            }
        }
    }
}
