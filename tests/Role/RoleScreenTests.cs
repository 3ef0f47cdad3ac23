using System.Linq;
using Bian;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Role
{
    /// <summary>
    /// The role screen and the making screen of an entered role, as the game server stand-in answers them.
    /// </summary>
    [Collection("Engine")]
    public class RoleScreenTests : Tests.Battle.BattleWorld
    {
        public override void Dispose()
        {
            UIManager.GetUIPanel<RoleInfoPanel>().Close();
            UIManager.GetUIPanel<makePanel>().Close();
            UIManager.GetUIPanel<EffectCultivatePanel>().Close();
            base.Dispose();
        }

        [Fact]
        public void TheTitleTabOpensOnTheShownRoleScreenAndTheBPTabSpendsAPoint()
        {
            enter();
            string uid = PlayerDataHolder.MainPlayerUid;
            lock (game.Titles) game.Titles[uid] = new() { new Proto_SC_TitleEx.Types.Data { Id = 11, TitleId = 1 } };
            lock (game.Players) game.Players[uid].Pointvalue = 3;
            game.Push(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, new Proto_SC_UpdatePlayer { KUid = uid, Players =
                { new Proto_PlayerInfo { Type = PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_POINTVALUE, Pointvalue = 3 } } });
            Assert.True(RunUntil(() => PlayerDataHolder.GetPlayerFromUid(uid).pointvalue == 3));
            var screen = UIManager.GetUIPanel<RoleInfoPanel>();
            screen.Open(false);
            Assert.True(RunUntil(() => screen.eUIState == EUIState.IsReady));

            screen.m_Tog_Title.IsOn = true;
            Assert.True(RunUntil(() => UIManager.GetChildPanel<RoleTitleChildPanel>().eUIState == EUIState.IsReady));

            screen.m_Tog_BP.IsOn = true;
            var bp = UIManager.GetChildPanel<RoleBPChildPanel>();
            Assert.True(RunUntil(() => bp.eUIState == EUIState.IsReady));
            bp.m_Btn_Adds[0].onClick.Invoke();
            bp.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => PlayerDataHolder.GetPlayerFromUid(uid).pointvalue == 2));
        }

        [Fact]
        public void MakingOpensOnTheRecipesAnswerAndTheMadeItemReachesTheBag()
        {
            enter();
            string uid = PlayerDataHolder.MainPlayerUid;
            lock (game.Recipes) game.Recipes[1] = new Proto_RecipeOne { Id = 1, Maxnum = 5, Gold = 100, Level = 1, Canmake = true,
                Item = new Proto_ItemData { Id = 2001, Type = 0, Name = "铁剑", Level = 1, MinDurable = 100, MaxDurable = 100 } };
            Manager<MakeManager>.Instance.Open(0);
            var make = UIManager.GetUIPanel<makePanel>();
            Assert.True(RunUntil(() => make.eUIState == EUIState.IsReady));

            make.m_Btn_MakeSubmit.onClick.Invoke();
            Assert.True(RunUntil(() => make.m_Obj_SuccessWin.activeSelf));
            Assert.True(RunUntil(() => PlayerDataHolder.GetItemCount(uid, 2001) == 1));
        }
    
        [Fact]
        public void TheHaloListOpensTheCultivationScreenAndAnActivationComesBackDone()
        {
            enter();
            string uid = PlayerDataHolder.MainPlayerUid;
            var halo = new Proto_RoleHaloData { Id = 1, Level = 0 };
            lock (game.Halos) game.Halos[uid] = new() { halo };
            Manager<SkinManager>.Instance.SendFrame("角色光环列表", uid);
            var panel = UIManager.GetUIPanel<EffectCultivatePanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));

            panel.m_Btn_Activate.onClick.Invoke();
            var box = UIManager.GetUIPanel<MessageBoxPanel>();
            Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
            box.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => Manager<NotifyManager>.Instance.Tips.LastOrDefault() == "操作成功"));
            Assert.Equal(1, halo.Level);
        }
    }
}
