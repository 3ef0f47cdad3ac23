/*
 * Opens each boss and tower screen the way the client opens it, by a pushed server message or the
 * role screen's button, for a role brought in by enterWith. Each test then presses the screen's
 * buttons and checks the counts, texts and tips that follow. Refusals the client makes by itself
 * are read from NotifyManager's tips right after the press, with no wait, since no reply is
 * involved.
 */
using System.Linq;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Activity
{
    /// <summary>
    /// The boss challenges, land boss, honour, monster tower and ruby trial, once the account's role is in: each opens
    /// where the code opens it (the server's message, the role screen's button) on the game server stand-in's data.
    /// </summary>
    [Collection("Engine")]
    public class BossTowerTests : Tests.Battle.BattleWorld
    {
        readonly string role = AccountServiceStandIn.RoleOf("13800000000");

        /// <summary>
        /// Fills in the uid and name on the given player, stores it as game's player for the role
        /// and enters; callers set only the fields their test needs.
        /// </summary>
        void enterWith(Proto_PlayerInfo info)
        {
            info.Uid = role;
            info.Name = "勇者";
            game.Players[role] = info;
            enter();
        }

        [Fact]
        public void BossChallengeIsRefusedWithoutACountThenBuysOneAndSpendsIt()
        {
            // A role with no challenges: nothing but the boss manager's start hears the server's opening.
            enterWith(new Proto_PlayerInfo());
            var panel = UIManager.GetUIPanel<ChallengeBossPanel>();
            game.Push(LSSPROTO.LSSPROTO_BOSS_SUPPRESS_TOKEN_FUNC, new Proto_SC_BossSuppressToken());
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady && panel.m_Txt_ChallengeNum.text == "0次"));

            var challenge = panel.m_GRoll_ItemList.GetComponentsInChildren<CustomButton>().First(b => b.name == "Btn_Challenge");
            var hint = UIManager.GetUIPanel<SuppressBossHintPanel>();
            // With no challenge left, the challenge button only opens the hint panel.
            challenge.onClick.Invoke();
            Assert.True(RunUntil(() => hint.eUIState == EUIState.IsReady));
            hint.Close();

            // The buy goes through the same hint panel; its confirm adds one challenge, which the
            // next press spends.
            panel.m_Btn_Buy.onClick.Invoke();
            Assert.True(RunUntil(() => hint.eUIState == EUIState.IsReady));
            hint.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_Txt_ChallengeNum.text == "1次"));
            challenge.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_Txt_ChallengeNum.text == "0次"));
            panel.Close();
        }

        [Fact]
        public void LandBossShowsTheServersStagesAndSendsTheChosenStage()
        {
            enterWith(new Proto_PlayerInfo());
            var panel = UIManager.GetUIPanel<LandBossPanel>();
            // Secs 95 for stage 1 is shown as 1 minute 35 seconds (95 = 60 + 35).
            game.Push(LSSPROTO.LSSPROTO_CS_LAND_BOOS, new Proto_SC_LandBoos { Type = "挑战信息", Id = 1, Pass = { [1] = 2 }, Secs = { [1] = 95 } });
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("1分钟35秒", panel.m_Txt_Time.text);

            panel.m_Btn_Challenge.onClick.Invoke();
            // Received is read under its lock, here and below, while game may still be adding to
            // it.
            Assert.True(RunUntil(() => { lock (game.Received) return game.Received.Any(r => r.Key == LSSPROTO.LSSPROTO_CS_LAND_BOOS); }));
            lock (game.Received)
            {
                var ask = Proto_CS_LandBoos.Parser.ParseFrom(game.Received.Last(r => r.Key == LSSPROTO.LSSPROTO_CS_LAND_BOOS).Value);
                // The sent request names stage Id 1, Star 10 and the role.
                Assert.Equal(("确定挑战", 1, 10, role), (ask.Type, ask.Id, ask.Star, ask.KUid));
            }
        }

        [Fact]
        public void HonourOpensFromTheRoleScreenAndTheUpgradeLightsTheNextStar()
        {
            // HonorStar 2 leaves star 3 unlit until the upgrade.
            enterWith(new Proto_PlayerInfo { Level = 5, Fame = 300, HonorStar = 2 });
            UIManager.GetUIPanel<PlayerSidebarPanel>().OnPlayerClick();
            // This local role hides the class's role field for the rest of the method.
            var role = UIManager.GetChildPanel<RoleChildPanel>();
            Assert.True(RunUntil(() => role.eUIState == EUIState.IsReady && role.m_Btn_Honour.gameObject.activeSelf));
            var panel = UIManager.GetUIPanel<HonourPanel>();
            role.m_Btn_Honour.onClick.Invoke();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.False(panel.m_Com_HonourTemplate3.m_Img_Hight.gameObject.activeSelf);

            panel.m_Btn_UpGrade.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_Com_HonourTemplate3.m_Img_Hight.gameObject.activeSelf));
            panel.Close();
            // The role screen opened by OnPlayerClick is closed as well.
            UIManager.GetUIPanel<RoleInfoPanel>().Close();
        }

        [Fact]
        public void TowerBuysATimeAndRefusesEntryWithoutAParty()
        {
            enterWith(new Proto_PlayerInfo());
            // game's tower record for the role; the push below opens the panel on layer 2 with no
            // entry left, so Enter starts hidden.
            game.Towers[role] = new Proto_SC_MonsterTower { Layer = 2 };
            var panel = UIManager.GetUIPanel<TowerEctypePanel>();
            game.Push(LSSPROTO.LSSPROTO_MONSTERTOWER_FUNC, new Proto_SC_MonsterTower { Type = "界面信息", Layer = 2, Cycle = 1 });
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.False(panel.m_Btn_Enter.gameObject.activeSelf);

            panel.m_Btn_BuyNum.onClick.Invoke();
            // Buy, then the panel's own confirm: one bought entry shows Enter with 1 left.
            panel.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => panel.m_Btn_Enter.gameObject.activeSelf));
            Assert.Equal("当日挑战剩余次数：1次", panel.m_Txt_EnterNum.text);
            panel.m_Btn_Enter.onClick.Invoke();
            // Entering alone is refused by the client with a party tip, read at once.
            Assert.Equal("需要组队才能进入", Manager<NotifyManager>.Instance.Tips.Last());
            panel.Close();
        }

        [Fact]
        public void RubyTrialClaimsLastWeeksAwardOnceAndRefusesAChallengeWithoutFiveRoles()
        {
            enterWith(new Proto_PlayerInfo());
            // The role's team, 勇者队, heads last week's rank, so its own rank row offers a claim.
            var trial = new Proto_SC_LoopyTrial { Name = "勇者队", WeekRank = { new Proto_LoopyTrialRank { Name = "勇者队", Score = 90 } } };
            game.RubyTrials[role] = trial;
            var panel = UIManager.GetUIPanel<RubyTrialPanel>();
            // The push copies trial and adds its Type and KUid, leaving game's record unchanged.
            game.Push(LSSPROTO.LSSPROTO_LOOPY_TRIAL_FUNC, new Proto_SC_LoopyTrial(trial) { Type = "同步数据", KUid = role });
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));

            // The second class toggle switches to the view that holds the self rank row tested
            // here.
            panel.m_Tog_Class2.isOn = true;
            var get = panel.m_Com_RubyRankSelf.m_Btn_Get;
            Assert.True(get.gameObject.activeSelf);
            get.onClick.Invoke();
            Assert.True(RunUntil(() => !get.gameObject.activeSelf));
            // The challenge needs five roles; the refusal is a tip, checked with no wait.
            panel.m_Btn_Challenge.onClick.Invoke();
            Assert.Equal("必须5个多控组队才能开启挑战", Manager<NotifyManager>.Instance.Tips.Last());
            panel.Close();
        }
    }
}
