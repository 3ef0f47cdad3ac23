using System;
using System.IO;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Battle
{
    /// <summary>
    /// In a battle the game server stand-in starts: the auto-skill settings and the battle repair that the auto-fight
    /// bar's "more" button leads to (CommonlyPanel), and the battle's record that the server asks to be uploaded.
    /// </summary>
    [Collection("Engine")]
    public class BattleSettingsTests : BattleWorld
    {
        // The frames of an auto-fought battle's rounds: a busy machine runs fewer of them a second.
        const int battleSeconds = 30;

        public override void Dispose()
        {
            Manager<BattleManager>.Instance.IsAutoBattle = false;
            UIManager.GetUIPanel<AutoSkillSettingPanel>().Close();
            UIManager.GetUIPanel<SystemSettingPanel>().Close();
            UIManager.GetUIPanel<CommonlyPanel>().Close();
            UIManager.GetUIPanel<MessageBoxPanel>().Close();
            Manager<TeamManager>.Instance.MultiInfo = null;
            // The role's month card (kept on the client's role) is its test's alone.
            PlayerDataHolder.GetPlayerFromUid(AccountServiceStandIn.RoleOf("13800000000")).MonthCardTime = 0;
            base.Dispose();
        }

        // Enters with the account's role; the server starts a battle of the player against one enemy.
        BattlePanel enterAndStartBattle()
        {
            enter();
            return startBattle(playerAndEnemy());
        }

        [Fact]
        public void AutoSkillsOpenWithTheServersAndAChangeIsKeptByTheServerAndComesBack()
        {
            // The page is the month card's: the role has one, a second online role has none.
            string uid = AccountServiceStandIn.RoleOf("13800000000");
            game.Players[uid] = new Proto_PlayerInfo { Uid = uid, Level = 1, PrivilegeTime = int.MaxValue };
            game.Roles.Add("role_other");
            var panel = enterAndStartBattle();
            battle.AutoSkills[uid] = new Proto_SC_JobSwitch { PlayerAutoSkills = { [73] = new Proto_AutoSkillInfo { SkillId = 73, Priority = 0 } } };
            panel.m_Btn_Auto.onClick.Invoke();
            panel.m_Com_BattleAutoFight.m_Btn_More.onClick.Invoke();
            var settings = UIManager.GetUIPanel<AutoSkillSettingPanel>();
            Assert.True(RunUntil(() => settings.eUIState == EUIState.IsReady));
            Assert.Equal("攻击", settings.m_Com_PlayerAutoSkill1.m_Com_Skill.m_Txt_Name.text);
            // Only the picked head is marked.
            var heads = settings.m_Com_Mulit;
            Assert.Equal((false, true), (heads.m_Com_PlayerMulit1.m_Com_PlayerHead.m_Obj_Select.activeSelf, heads.m_Com_PlayerMulit2.m_Com_PlayerHead.m_Obj_Select.activeSelf));

            // The other role's head (the first: it was let in first) is refused with the month card prompt, and the
            // pick goes back to the role; the switch sent the role's settings.
            var asked = Manager<BattleAutoSkillManager>.Instance.GetOriginalAutoSkillByUid(uid, uid);
            settings.m_Com_Mulit.m_Com_PlayerMulit1.Button.onClick.Invoke();
            var box = UIManager.GetUIPanel<MessageBoxPanel>();
            Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
            Assert.Contains("月卡", box.m_Txt_ContentClient.text);
            Assert.Equal(uid, PlayerDataHolder.SelectPlayerUid);
            box.m_Btn_Cancel.onClick.Invoke();
            // The page takes the role's settings the switch asked for again; defence goes in the second slot.
            Assert.True(RunUntil(() => Manager<BattleAutoSkillManager>.Instance.GetOriginalAutoSkillByUid(uid, uid) != asked));
            settings.m_Com_PlayerAutoSkill2.m_Btn_AddSkill.onClick.Invoke();
            settings.m_Com_Defense.m_Com_Skill.Button.onClick.Invoke();
            Assert.Equal("防御", settings.m_Com_PlayerAutoSkill2.m_Com_Skill.m_Txt_Name.text);
            // The system tab closes the page (one page at a time); the server keeps the settings and echoes.
            UIManager.GetUIPanel<CommonlyPanel>().m_Tog_System.isOn = true;
            Assert.False(UIManager.IsPanleOpen<AutoSkillSettingPanel>());
            Assert.True(RunUntil(() => Manager<BattleAutoSkillManager>.Instance.GetSortedSkillDataByUid(uid, uid).Count == 2));
            Assert.Equal(1, battle.AutoSkills[uid].PlayerAutoSkills[74].Priority);
            // Closed, the settings take their open page with them.
            Assert.True(UIManager.IsPanleOpen<SystemSettingPanel>());
            UIManager.GetUIPanel<CommonlyPanel>().m_Btn_Close.onClick.Invoke();
            Assert.True(RunUntil(() => !UIManager.IsPanleOpen<SystemSettingPanel>()));
            Assert.True(RunUntil(() => !BattleDataHolder.IsInBattle, battleSeconds));
        }

        [Fact]
        public void AfterABattleTheServerAsksForItsRecordAndTheAccountServiceGetsOneThatReadsBack()
        {
            var panel = enterAndStartBattle();
            panel.m_Btn_Auto.onClick.Invoke();
            Assert.True(RunUntil(() => !BattleDataHolder.IsInBattle, battleSeconds));
            battle.AskUpload();
            Assert.True(RunUntil(() => accounts.Battles.Count == 1));
            var file = Path.Combine(FileUtil.TempPath, "uploaded.dat");
            File.WriteAllBytes(file, accounts.Battles[0].Value);
            var record = Manager<BattleRelpayManager>.Instance;
            record.createBattleInfo = null;
            record.LoadBattleData(file);
            var created = Proto_SC_CreateBattle.Parser.ParseFrom(record.createBattleInfo);
            Assert.Equal((2, 1), (created.Index, created.Battleindex));
            Assert.Equal(battle.LastAction, Proto_SC_BattleAction.Parser.ParseFrom(record.roundActionInfo[0]).Str);
        }

        [Fact]
        public void RepairFromTheSettingsTakesThePlayerOutOfHisBattleButNotWhileWatchingNorTwiceInTwoSeconds()
        {
            // A second online role of the client: the pages' role switchers follow each other's pick. The role has a
            // month card, the other none, and another screen has picked the other.
            string uid = AccountServiceStandIn.RoleOf("13800000000");
            game.Players[uid] = new Proto_PlayerInfo { Uid = uid, Level = 1, PrivilegeTime = int.MaxValue };
            game.Roles.Add("role_other");
            var panel = enterAndStartBattle();
            PlayerDataHolder.SelectPlayerUid = "role_other";
            var record = Manager<BattleRelpayManager>.Instance;
            var mode = BattleDataHolder.battleModeFlag;
            BattleDataHolder.battleModeFlag = BATTLE_TYPE.WATCH;
            record.RepareBattle();
            BattleDataHolder.battleModeFlag = mode;

            // Without a month card the picked role's auto-skill page is not opened: its prompt comes instead.
            panel.m_Com_BattleAutoFight.m_Btn_More.onClick.Invoke();
            var box = UIManager.GetUIPanel<MessageBoxPanel>();
            Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
            Assert.Contains("月卡", box.m_Txt_ContentClient.text);
            Assert.False(RunUntil(() => UIManager.IsPanleOpen<AutoSkillSettingPanel>(), 1));
            box.m_Btn_Cancel.onClick.Invoke();
            var commonly = UIManager.GetUIPanel<CommonlyPanel>();
            commonly.m_Tog_System.isOn = true;
            var settings = UIManager.GetUIPanel<SystemSettingPanel>();
            Assert.True(RunUntil(() => settings.eUIState == EUIState.IsReady));
            // As tabs: the auto-skill tab is off.
            Assert.False(commonly.m_Tog_AutoSkill.isOn);
            Assert.Equal(3, PlayerDataHolder.playerData.repairBattle);
            settings.m_Btn_RepareBattle.onClick.Invoke();
            Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
            box.m_Btn_Confirm.onClick.Invoke();
            record.RepareBattle();

            // The server spends a repair and takes the player out; the map comes back and his record is uploaded.
            Assert.True(RunUntil(() => !BattleDataHolder.IsInBattle, battleSeconds));
            Assert.Equal(2, PlayerDataHolder.playerData.repairBattle);
            Assert.True(RunUntil(() => accounts.Battles.Count == 1));
            lock (game.Received) Assert.Single(game.Received, r => r.Key == LSSPROTO.LSSPROTO_REPAIRBATTLE_FUNC);
        }
    }
}
