using System;
using Bian;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Cfg
{
    /// <summary>
    /// The screens read the tables the client ships (assets/res/config/excelgeneral): the account's role entered, at
    /// level 30 with a pet and a magic as the game server stand-in sends them, opens them on those rows.
    /// </summary>
    [Collection("Engine")]
    public class ShippedTablesTests : Tests.Battle.BattleWorld
    {
        string uid;

        public override void Dispose()
        {
            UIManager.GetUIPanel<PetMainPanel>().Close();
            UIManager.GetUIPanel<RoleInfoPanel>().Close();
            UIManager.GetUIPanel<DailyActivityTaskPanel>().Close();
            UIManager.GetUIPanel<AutoSkillSettingPanel>().Close();
            UIManager.GetUIPanel<CommonlyPanel>().Close();
            Manager<BattleManager>.Instance.IsAutoBattle = false;
            // The role's month card (kept on the client's role) is the auto-skill picker's alone.
            if (uid != null) PlayerDataHolder.GetPlayerFromUid(uid).MonthCardTime = 0;
            base.Dispose();
        }

        static Proto_PlayerInfo Info(PROTO_PLAYER_TYPE type, Action<Proto_PlayerInfo> set)
        {
            var info = new Proto_PlayerInfo { Type = type };
            set(info);
            return info;
        }

        // Enters with the account's role and the server sends its level 30 (exp 45000 of 46500) and its magic 21.
        void enterAtLevel30()
        {
            enter();
            uid = PlayerDataHolder.MainPlayerUid;
            game.Push(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, new Proto_SC_UpdatePlayer { KUid = uid, Players =
            {
                Info(PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_LEVEL, i => i.Level = 30),
                Info(PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_EXP, i => i.Exp = 45000),
                Info(PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAPEXP, i => i.MaxExp = 46500),
            } });
            game.Push(LSSPROTO.LSSPROTO_PLAYER_MAGIC_FUNC, new Proto_SC_PlayerMagic { KUid = uid, Magics =
                { new Proto_SC_PlayerMagic.Types.Magics { Index = 0, Id = 21, Use = true, Name = "火焰术", Level = 1 } } });
            Assert.True(RunUntil(() => PlayerDataHolder.GetPlayerFromUid(uid).level == 30 && PlayerDataHolder.GetMagicDatasFromUid(uid)[0].skillId == 21));
        }

        [Fact]
        public void ThePetRoleAndDailyTaskScreensOpenOnTheShippedRows()
        {
            enterAtLevel30();
            game.Pets.SendPet(uid, new Proto_PetInfo { Index = 0, Id = 1, Name = "乌力", Level = 10, AnimationDataID = 100001,
                ResetInfo = new Proto_PetInfo.Types.ResetInfo(), BondInfo = new Proto_PetInfo.Types.BondInfo { Level = 1 } });
            Assert.True(RunUntil(() => PlayerDataHolder.GetPetDatasFromUid(uid)[0].useFlag == 1));

            // The pet screen (its reset part reads the single-row reset table as it is made) and each of its tabs.
            Manager<PetManager>.Instance.OpenPetMain(uid);
            var pets = UIManager.GetUIPanel<PetMainPanel>();
            Assert.True(RunUntil(() => pets.eUIState == EUIState.IsReady));
            foreach (var tab in new[] { pets.m_Tog_Tab_2, pets.m_Tog_Tab_3, pets.m_Tog_Tab_4, pets.m_Tog_Tab_5, pets.m_Tog_Tab_1 })
            {
                tab.IsOn = true;
                // The reset tab's part is a child screen that loads on its own.
                Assert.True(RunUntil(() => UIManager.FindChildPanelByType<PetSetChildPanel>() is not { } reset || reset.eUIState == EUIState.IsReady));
            }
            pets.m_Btn_Close.onClick.Invoke();
            Assert.False(UIManager.IsPanleOpen<PetMainPanel>());

            // The role screen: the exp bar counts from the exp row of level 30 (43500) to the role's maxExp.
            UIManager.GetUIPanel<RoleInfoPanel>().Open(false);
            var role = UIManager.GetChildPanel<RoleChildPanel>();
            Assert.True(RunUntil(() => role.eUIState == EUIState.IsReady));
            Assert.Equal("1500/3000", role.m_Com_RoleLevelBar.m_Txt_Value.text);
            Assert.Equal(100, Manager<RoleManager>.Instance.GetServerMaxLevel());

            // Daily tasks: five daily award tiers (up to 100 points) and the weekly one; its close button closes it.
            var daily = UIManager.GetUIPanel<DailyActivityTaskPanel>();
            daily.Open();
            Assert.True(RunUntil(() => daily.eUIState == EUIState.IsReady));
            Assert.Equal(100, daily.m_USld_DailyTaskProgress.maxValue);
            daily.m_Btn_Close.onClick.Invoke();
            Assert.False(UIManager.IsPanleOpen<DailyActivityTaskPanel>());
        }

        [Fact]
        public void TheAutoSkillPickerOffersTheRolesMagicFromTheSkillTable()
        {
            // The auto-skill page is the month card's.
            game.Players[AccountServiceStandIn.RoleOf("13800000000")] = new Proto_PlayerInfo { Uid = AccountServiceStandIn.RoleOf("13800000000"), PrivilegeTime = int.MaxValue };
            enterAtLevel30();
            var panel = startBattle(playerAndEnemy());
            panel.m_Btn_Auto.onClick.Invoke();
            panel.m_Com_BattleAutoFight.m_Btn_More.onClick.Invoke();
            var settings = UIManager.GetUIPanel<AutoSkillSettingPanel>();
            Assert.True(RunUntil(() => settings.eUIState == EUIState.IsReady));
            settings.m_Com_PlayerAutoSkill2.m_Btn_AddSkill.onClick.Invoke();
            Assert.Equal("火焰术", settings.m_Com_RoleSkill1.m_Txt_SkillName.text);
            Assert.True(settings.m_Com_RoleSkill1.m_Txt_SkillName.gameObject.activeInHierarchy);
            settings.Close();
            Assert.True(RunUntil(() => !BattleDataHolder.IsInBattle, 15));
        }
    }
}
