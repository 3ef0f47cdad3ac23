using System;
using System.Collections.Generic;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Battle
{
    /// <summary>
    /// The stand-ins that the battle tests enter the game and fight with, and the screens a battle leaves behind.
    /// </summary>
    public abstract class BattleWorld : IDisposable
    {
        protected readonly GameServerStandIn game = new GameServerStandIn();
        protected readonly AccountServiceStandIn accounts;
        protected readonly BattleStandIn battle;

        protected BattleWorld()
        {
            battle = new BattleStandIn(game);
            accounts = new AccountServiceStandIn(game.Port);
            accounts.AddAccount("13800000000", "secret");
            GameSetting.Instance.ServerUrl = accounts.Url;
            GameWorld.InitUI();
        }

        public virtual void Dispose()
        {
            // A battle the test leaves running is ended by the server (its exit command): the map is back for the next.
            if (BattleDataHolder.IsInBattle)
            {
                game.PushRaw(GameServerStandIn.Frame(LSSPROTO.LSSPROTO_BATTLE_COMMAND_EXIT_FUNC, new byte[0]));
                RunUntil(() => !BattleDataHolder.IsInBattle);
            }
            CloseHud();
            UIManager.GetUIPanel<BattlePanel>().Close();
            var transition = UIManager.GetUIPanel<ScreenTransitionPanel>();
            transition.Close();
            // Its transition effects stay cached with the view just closed (the game keeps it open).
            ((System.Collections.IDictionary)typeof(ScreenTransitionPanel).GetField("m_TransitionEffectDic",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(transition)).Clear();
            Manager<NetManager>.Instance.Close();
            accounts.Dispose();
            game.Dispose();
        }

        // Enters the game with the account's role.
        protected static void enter()
        {
            var login = Enter("13800000000", "secret");
            Assert.True(RunUntil(() => Manager<PlayerManager>.Instance.playerEntity != null));
            login.Close();
        }

        // The player (slot 2, 50 HP) against one enemy (slot 12, 10 HP), on the placeholder figure the client ships.
        protected static List<Proto_BattleChar> playerAndEnemy() => new List<Proto_BattleChar>
        {
            new Proto_BattleChar { Index = 2, Name = "me", Level = 5, Hp = 50, MaxHp = 50, Bcflag = (int)BC_FLAG.PLAYER, AnimationId = 100001 },
            new Proto_BattleChar { Index = 12, Name = "乌力", Level = 1, Hp = 10, MaxHp = 10, AnimationId = 100001 },
        };

        // The server starts the battle of these figures for the player in slot 2; its screen comes up.
        protected BattlePanel startBattle(List<Proto_BattleChar> chars)
        {
            battle.Start(2, PlayerDataHolder.MainPlayerUid, chars);
            var panel = UIManager.GetUIPanel<BattlePanel>();
            Assert.True(RunUntil(() => BattleRoleContainer.BattleRoleDic.Count == chars.Count && panel.eUIState == EUIState.IsReady));
            return panel;
        }
    }
}
