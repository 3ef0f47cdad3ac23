using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Battle
{
    /// <summary>
    /// A battle the game server stand-in starts for a role that entered the game: its field, its screen and its end.
    /// </summary>
    [Collection("Engine")]
    public class BattleFieldTests : BattleWorld
    {
        // Enters the game with the account's role, and the server starts a battle of the player and his fighting pet
        // when he has one (slot 7) against one enemy.
        BattlePanel enterAndStartBattle(bool withPet = false)
        {
            enter();
            var chars = playerAndEnemy();
            if (withPet)
            {
                game.Pets.SendPet(PlayerDataHolder.MainPlayerUid, new Proto_PetInfo { Index = 0, Id = 1, Name = "乌力", Level = 3, DepartureBattleStatus = (int)CHAR_PET_BATTLE.FIGHT,
                    PetSkills = { new Proto_TechData { Use = true, Index = 0, SkillId = 1, Name = "攻击" } } });
                Assert.True(RunUntil(() => PlayerDataHolder.GetPetDatasFromUid(PlayerDataHolder.MainPlayerUid)[0]?.data.PetSkills.Count == 10));
                chars.Add(new Proto_BattleChar { Index = 7, Name = "乌力", Level = 3, Hp = 20, MaxHp = 20, AnimationId = 100001 });
            }
            return startBattle(chars);
        }

        // The round plays, the battle ends and the map comes back.
        void assertTheBattleEndsAndTheMapComesBack(BattlePanel panel)
        {
            Assert.True(RunUntil(() => !BattleDataHolder.IsInBattle, 15));
            Assert.Equal(BATTLE_TYPE.NONE, BattleDataHolder.battleModeFlag);
            Assert.True(Manager<PlayerManager>.Instance.playerEntity.gameObject.activeSelf);
            Assert.True(panel.isHided);
        }

        [Fact]
        public void ABattleTheServerStartsIsFoughtFromTheBattleScreenAndTheMapComesBack()
        {
            // Its effects draw as the figures do (no "没有Image组件" from their render system).
            var errors = new List<string>();
            Application.LogCallback heard = (message, stack, type) => { if (type == LogType.Error) errors.Add(message); };
            Application.logMessageReceived += heard;
            var panel = enterAndStartBattle();
            Assert.Equal("Battle", BattleRoleContainer.BattleRoleDic[12].Entity.transform.parent.name);

            // The skill button lists the player's skills to pick from.
            Assert.True(RunUntil(() => panel.m_Btn_Skill.gameObject.activeSelf));
            panel.m_Btn_Skill.onClick.Invoke();
            var skills = UIManager.GetUIPanel<BattleSkillPanel>();
            Assert.True(RunUntil(() => skills.eUIState == EUIState.IsReady));
            skills.Close();
            // Without a pet the player acts twice a round; each time he attacks and taps the enemy's figure.
            var enemy = BattleRoleContainer.BattleRoleDic[12];
            for (int i = 0; i < 2; i++)
            {
                Assert.True(RunUntil(() => panel.m_Btn_Attack.gameObject.activeSelf));
                panel.m_Btn_Attack.onClick.Invoke();
                var tap = new UnityEngine.EventSystems.PointerEventData(null);
                ((UnityEngine.EventSystems.IPointerDownHandler)enemy.frame).OnPointerDown(tap);
                ((UnityEngine.EventSystems.IPointerUpHandler)enemy.frame).OnPointerUp(tap);
            }
            // The first hit, 15 at most, takes the enemy's 10 HP; the round plays, the battle ends and the map comes back.
            Assert.True(RunUntil(() => battle.LastAction != null));
            Assert.Equal("A|2|0|0|1|C|21|-A|", battle.LastAction);
            // The hit's damage floats up over the enemy.
            Assert.True(RunUntil(() => GameObject.Find("FloatingText")?.GetComponent<TMPro.TextMeshProUGUI>().text == "-10"));
            assertTheBattleEndsAndTheMapComesBack(panel);
            Application.logMessageReceived -= heard;
            Assert.DoesNotContain(errors, e => e.Contains("Image"));
        }

        [Fact]
        public void ThePlayersSkillHitsTheTappedEnemyWithItsTechAndAnEscapeTakesHimOut()
        {
            // The server gives the role skill 21 (its tech 21, level 1, 10 MP, one enemy) as it enters.
            string uid = AccountServiceStandIn.RoleOf("13800000000");
            game.Magics[uid] = new List<Proto_SC_PlayerMagic.Types.Magics> { new Proto_SC_PlayerMagic.Types.Magics { Index = 0, Id = 21, Use = true, Name = "火焰术", Level = 1, Fp = 10 } };
            battle.Techs[uid] = new List<Proto_SC_UpdateTech> { new Proto_SC_UpdateTech { Skillindex = 0, Techs = { new Proto_TechData
                { SkillId = 21, TechId = 21, Index = 0, Level = 1, Fp = 10, Use = true, Name = "火焰术", Target = (int)(B_TARGET.WHO | B_TARGET.IN_ENEMY | B_TARGET.SORO) } } } };
            enter();
            var chars = playerAndEnemy();
            chars[0].Mp = chars[0].MaxMp = 30;
            chars.Add(new Proto_BattleChar { Index = 13, Name = "乌力", Level = 1, Hp = 30, MaxHp = 30, AnimationId = 100001 });
            var panel = startBattle(chars);

            Assert.True(RunUntil(() => panel.m_Btn_Skill.gameObject.activeSelf));
            panel.m_Btn_Skill.onClick.Invoke();
            var skills = UIManager.GetUIPanel<BattleSkillPanel>();
            Assert.True(RunUntil(() => skills.eUIState == EUIState.IsReady));
            skills.m_Com_BattleSkill.m_Com_Skill1.Button.onClick.Invoke();
            skills.m_Com_BattlePlayerTech.m_Com_Techs[0].Button.onClick.Invoke();
            var tap = new UnityEngine.EventSystems.PointerEventData(null);
            ((UnityEngine.EventSystems.IPointerDownHandler)BattleRoleContainer.BattleRoleDic[13].frame).OnPointerDown(tap);
            ((UnityEngine.EventSystems.IPointerUpHandler)BattleRoleContainer.BattleRoleDic[13].frame).OnPointerUp(tap);
            // His second action is an escape: the skill's hit is all the round holds, and the battle ends for him.
            Assert.True(RunUntil(() => panel.m_Btn_Escape.gameObject.activeSelf));
            panel.m_Btn_Escape.onClick.Invoke();
            Assert.True(RunUntil(() => battle.LastAction != null));
            Assert.Equal("A|2|15|1|1|D|1|-F|", battle.LastAction);
            assertTheBattleEndsAndTheMapComesBack(panel);
        }

        [Fact]
        public void AFailedDismountPlaysToItsEnd()
        {
            enter();
            startBattle(playerAndEnemy());
            // The player (slot 2) gets off his ride and fails (flag 0): no pet comes back, and the command ends.
            var runner = new BattleCommandRunner();
            bool completed = false;
            runner.OnCompleted += () => completed = true;
            runner.Init();
            runner.ParseCommand("R|0|2|C|0|", BattleRoleContainer.BattleRoleDic);
            runner.Run();
            MonoSingleton<CountDownManager>.instance.StartCoroutine(runner.RunProcess());
            Assert.True(RunUntil(() => completed));
        }

        [Fact]
        public void AWalkCutOffByABattleGoesOnAfterIt()
        {
            enter();
            // The HUD's minimap draws in the Launcher's coroutines, and no Launcher runs here.
            Assert.True(RunUntil(() => UIManager.GetUIPanel<MapSidebarPanel>().eUIState == EUIState.IsReady));
            CloseHud();
            // Round the wall onto the warp (13,9), which leads to floor 1100; the battle comes after his first step.
            var player = Manager<PlayerManager>.Instance.playerEntity;
            Assert.NotEqual(0, player.MoveTo(new Vector2Int(13, 9)));
            Assert.True(Mapent.NavigationTests.walkUntil(() => player.location != new Vector2Int(2, 2)));
            var panel = startBattle(playerAndEnemy());
            for (int i = 0; i < 2; i++)
            {
                Assert.True(RunUntil(() => panel.m_Btn_Escape.gameObject.activeSelf));
                panel.m_Btn_Escape.onClick.Invoke();
            }
            assertTheBattleEndsAndTheMapComesBack(panel);
            CloseHud();
            Assert.True(Mapent.NavigationTests.walkUntil(() => MapManager.instance.currentFloor == 1100));
        }

        [Fact]
        public void AutoFightActsForThePlayerAndHisPetUntilTheBattleEnds()
        {
            var panel = enterAndStartBattle(withPet: true);
            // An enemy of 40 HP takes the player's attack (15 a hit) three rounds; from the second on the commands go
            // out on the auto bar's countdown.
            battle.Chars[1].Hp = battle.Chars[1].MaxHp = 40;
            var played = new List<string>();
            battle.Played += played.Add;
            Assert.True(RunUntil(() => panel.m_Btn_Auto.gameObject.activeSelf));
            ClickInFrame(panel.m_Btn_Auto.gameObject);
            Assert.True(RunUntil(() => Manager<BattleManager>.Instance.IsAutoBattle));
            assertTheBattleEndsAndTheMapComesBack(panel);
            Assert.Equal(new[] { "A|2|0|0|1|C|1|-F|A|C|0|0|1|2|1|-B|", "A|2|0|0|1|C|1|-F|A|C|0|0|1|2|1|-B|", "A|2|0|0|1|C|21|-A|", "END" }, played);
            // The session's next battle makes its figures while the battle pool still hides from the last exit.
            panel = startBattle(playerAndEnemy());
            assertTheBattleEndsAndTheMapComesBack(panel);
            Manager<BattleManager>.Instance.IsAutoBattle = false;
        }
    }
}
