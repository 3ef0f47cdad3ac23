/*
 * Checks NotifyManager's boxes and the family battle screens as server pushes and clicks reach
 * them. Each test connects the shared NetManager to a fresh server object and clears the tips. It
 * steps the engine through RunUntil, which MultiTests also uses.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Social
{
    /// <summary>
    /// NotifyManager's boxes and the family battle screens as the server's messages and the
    /// player's clicks reach them.
    /// </summary>
    [Collection("Engine")]
    public class NoticeTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;

        public NoticeTests()
        {
            GameWorld.InitUI();
            Manager<NotifyManager>.Instance.Tips.Clear();
            Assert.True(net.Connect("127.0.0.1", server.Port));
            // Pushes only reach a connected client, so setup waits until the server counts one.
            Assert.True(RunUntil(() => server.ClientCount == 1));
        }

        public void Dispose()
        {
            net.Close();
            server.Dispose();
        }

        /// <summary>
        /// The engine is stepped about every 2 ms until done holds or 5 seconds pass.
        /// </summary>
        internal static bool RunUntil(Func<bool> done)
        {
            var end = DateTime.UtcNow.AddSeconds(5);
            while (!done() && DateTime.UtcNow < end)
            {
                EngineHost.Step();
                System.Threading.Thread.Sleep(2);
            }
            // The check is made once more after the loop, so a condition met on the last step
            // still passes.
            return done();
        }

        [Fact]
        public void RenameBoxRefusesAnEmptyNameAndHandsOnTheNameGiven()
        {
            string named = null;
            // The callback receives the name only when it is accepted.
            Manager<NotifyManager>.Instance.ShowChangeName("请输入新的名字:", "修改名字", "old", n => named = n, ChangeNameData.ChangeNameType.Player);
            var box = UIManager.GetUIPanel<ChangeNamePanel>();
            Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
            Assert.Equal("修改名字", box.m_Txt_Title.text);
            Assert.Equal("old", box.m_Inp_Name.text);

            // A name of spaces counts as empty: the callback is not called, the tip shows and the
            // box stays open.
            box.m_Inp_Name.text = "  ";
            box.m_Btn_Confirm.onClick.Invoke();
            Assert.Null(named);
            Assert.Equal("名字不能为空", Manager<NotifyManager>.Instance.Tips.Last());
            Assert.True(UIManager.IsPanleOpen<ChangeNamePanel>());

            box.m_Inp_Name.text = "new";
            box.m_Btn_Confirm.onClick.Invoke();
            Assert.Equal("new", named);
            Assert.False(UIManager.IsPanleOpen<ChangeNamePanel>());
        }

        [Fact]
        public void AServerMessageBoxOpensAndItsAnswerGoesBack()
        {
            // ToString only creates NotifyManager so it hears the message box push.
            Manager<NotifyManager>.Instance.ToString();
            server.Push(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC, new Proto_SC_MessageBox { Type = "确认传送", Msg = "是否传送？", KUid = "r1" });
            var box = UIManager.GetUIPanel<MessageBoxPanel>();
            Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
            Assert.Equal("是否传送？", box.m_Txt_ContentSever.text);

            box.m_Btn_Confirm.onClick.Invoke();
            Assert.True(server.WaitReceived(1));
            var answer = Proto_CS_MessageBox.Parser.ParseFrom(server.Received.Last(r => r.Key == LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC).Value);
            // Confirm answers with button 0 and gives back the type and KUid the box came with.
            Assert.Equal(("确认传送", 0, "r1"), (answer.Type, answer.Button, answer.KUid));
        }

        [Fact]
        public void AFamilyBattleOpensItsInfoWithThePlayersFamilyOnTheLeft_ASignUpTheSignUpScreen()
        {
            string main = PlayerDataHolder.MainPlayerUid;
            // The main uid is switched to "r1" so the family set below is this player's; it is put
            // back at the end.
            PlayerDataHolder.MainPlayerUid = "r1";
            // The player's family "乙" goes on the left even though it comes second in the list.
            PlayerDataHolder.GetPlayerFromUid("r1").familyName = "乙";
            Manager<FamilyManager>.Instance.ToString();
            var battle = new Proto_SC_FamilyBattle { Zone = 1 };
            // Battle times 20 and 0 show as " 20:00" at the end of the time text.
            battle.BattleTime.Add(20);
            battle.BattleTime.Add(0);
            battle.BattleFamily.Add(new Proto_FamilyBattleFamily { FamilyName = "甲", LeaderName = "a" });
            battle.BattleFamily.Add(new Proto_FamilyBattleFamily { FamilyName = "乙", LeaderName = "b" });
            server.Push(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, battle);
            var info = UIManager.GetUIPanel<FamilyShowInfoPanel>();
            Assert.True(RunUntil(() => info.eUIState == EUIState.IsReady));
            Assert.Equal(("乙", "甲"), (info.m_Txt_LeftFamilyName.text, info.m_Txt_RightFamilyName.text));
            Assert.EndsWith(" 20:00", info.m_Txt_Time.text);

            battle.BattleFamily[0].FamilyName = "丙";
            // The same message pushed again with a changed name updates the open screen in place.
            server.Push(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, battle);
            Assert.True(RunUntil(() => info.m_Txt_RightFamilyName.text == "丙"));

            // a sign-up (one family) is the sign-up screen's: the info screen gives way to it
            var signUp = new Proto_SC_FamilyBattle { Zone = 1 };
            signUp.BattleFamily.Add(new Proto_FamilyBattleFamily { FamilyName = "丁" });
            server.Push(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, signUp);
            var pvp = UIManager.GetUIPanel<FamilyPVPPanel>();
            Assert.True(RunUntil(() => pvp.eUIState == EUIState.IsReady));
            // The sign-up screen replaces the info screen rather than opening beside it.
            Assert.False(UIManager.IsPanleOpen<FamilyShowInfoPanel>());
            pvp.Close();
            PlayerDataHolder.MainPlayerUid = main;
        }
    }
}
