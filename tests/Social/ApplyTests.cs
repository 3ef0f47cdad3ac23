/*
 * Runs another player's requests through BattleWorld, whose enter() brings this account's role
 * into the world and whose game server object takes pushes and records what the client sends. The
 * first test shows a second player by an object update, then sends a team invitation and a trade
 * request to ApplyConfirmPanel, trying refuse and agree and reading the messages sent back. The
 * second test puts a family name on the server's record and checks that FamilyPVPPanel's sign-up
 * list shows it.
 */
using System.Linq;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Social
{
    /// <summary>
    /// Another player's requests, once the account's role is in: ApplyConfirmPanel shows who asks and what, and answers.
    /// </summary>
    [Collection("Engine")]
    public class ApplyTests : Tests.Battle.BattleWorld
    {
        [Fact]
        public void AnInvitationAndATradeRequestShowTheAskerAndTheAcceptedTradeOpens()
        {
            enter();
            var me = PlayerDataHolder.MainPlayerUid;
            var update = new Proto_SC_UpdateObj();
            // The other player gets object index 9; the team and trade messages name role 9, so
            // the character must exist before they arrive.
            update.Objs.Add(new Proto_ObjData { Type = (int)CHAROBJ_TYPE.OBJTYPE_CHARA,
                Char = new Proto_Obj_Char { Index = 9, Type = (int)CharacterEntityType.Player, Id = "role_other", Name = "阿强", Grano = 100001, X = 3, Y = 3 } });
            game.Push(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, update);
            Assert.True(RunUntil(() => EntityDataHolder.characterDatas.ContainsKey(9)));

            // Refused, the invitation closes and nothing is sent; accepted, the join goes to the server and the role is in
            // the inviter's party, next to him.
            game.Players["role_other"] = new Proto_PlayerInfo { Uid = "role_other", Name = "阿强", Level = 9 };
            var panel = UIManager.GetUIPanel<ApplyConfirmPanel>();
            var invite = new Proto_SC_Team { Type = "邀请组队", Role = 9, Id = "role_other", KUid = me };
            game.Push(LSSPROTO.LSSPROTO_TEAM_FUNC, invite);
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("阿强邀请你加入队伍", panel.m_Txt_Content.text);
            // The count before agreeing lets Skip(asked) look only at messages sent after it.
            int asked = game.Received.Count;
            panel.m_Btn_Refuse.onClick.Invoke();
            // Refusing closes the box at once, so no wait is needed before checking.
            Assert.False(panel.alived);
            game.Push(LSSPROTO.LSSPROTO_TEAM_FUNC, invite);
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            panel.m_Btn_Agree.onClick.Invoke();
            Assert.True(RunUntil(() => game.Received.Skip(asked).Any(r => r.Key == LSSPROTO.LSSPROTO_TEAM_FUNC)));
            // The last team message sent is parsed to check the join's type and target.
            var join = Proto_CS_Team.Parser.ParseFrom(game.Received.Last(r => r.Key == LSSPROTO.LSSPROTO_TEAM_FUNC).Value);
            Assert.Equal(("加入队伍", "role_other"), (join.Type, join.Id));
            Assert.True(RunUntil(() => Manager<TeamManager>.Instance.GetTeamNum() == 2));
            // The inviter sits in the first place and this role in the second.
            Assert.Equal(("阿强", me), (PlayerDataHolder.teamData[0].Player.Name, PlayerDataHolder.teamData[1].Player.Uid));
            // The team data is cleared so the trade step and later tests do not see this team.
            System.Array.Clear(PlayerDataHolder.teamData);

            // A request to another role is not shown; one to this role, accepted, starts the trade.
            game.Push(LSSPROTO.LSSPROTO_TRADE_FUNC, new Proto_SC_Trade { Type = "请求交易", Role = 9, Cdkey = "role_other", KUid = "role_third" });
            Assert.False(RunUntil(() => panel.alived, 1));
            game.Push(LSSPROTO.LSSPROTO_TRADE_FUNC, new Proto_SC_Trade { Type = "请求交易", Role = 9, Cdkey = "role_other", KUid = me });
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("阿强请求与你交易", panel.m_Txt_Content.text);
            panel.m_Btn_Agree.onClick.Invoke();
            var trade = UIManager.GetUIPanel<PlayerTradePanel>();
            Assert.True(RunUntil(() => trade.eUIState == EUIState.IsReady));
            Assert.Equal("开始交易", trade.m_Txt_State.text);
            trade.m_Btn_Close.onClick.Invoke();
            // Object 9 is removed so the next test's world does not hold this player.
            EntityContainer.Remove(9);
        }

        [Fact]
        public void TheFamilyBattleSignUpListsTheRolesFamilyAndClosesTheApplyWindow()
        {
            enter();
            // The family name is put on the server's record so the sign-up list it sends back
            // carries it.
            lock (game.Players) game.Players[PlayerDataHolder.MainPlayerUid].FamilyName = "勇者之家";
            // ToString only serves to create FamilyManager before the family battle push.
            Manager<FamilyManager>.Instance.ToString();
            game.Push(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, new Proto_SC_FamilyBattle { Zone = 1 });
            var pvp = UIManager.GetUIPanel<FamilyPVPPanel>();
            Assert.True(RunUntil(() => pvp.eUIState == EUIState.IsReady));
            pvp.m_Btn_Start.onClick.Invoke();
            pvp.m_Btn_ApplyConfirm.onClick.Invoke();
            // The sign-up is done once the apply window hides and the rank list shows.
            Assert.True(RunUntil(() => !pvp.m_Obj_ApplyWindow.activeSelf && pvp.m_GRoll_RankList.gameObject.activeSelf));
            Assert.Contains(pvp.m_GRoll_RankList.GetComponentsInChildren<TMPro.TextMeshProUGUI>(), t => t.text == "勇者之家");
            pvp.Close();
        }
    }
}
