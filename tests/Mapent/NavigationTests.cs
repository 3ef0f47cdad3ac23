using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Battle.MapPathTests;
using static Tests.GameWorld;

namespace Tests.Mapent
{
    /// <summary>
    /// Navigation after a role enters the game through the stand-ins: a walk to another floor's point with its
    /// auto path finding screen, and the auto battle navigation screen of the HUD.
    /// </summary>
    [Collection("Engine")]
    public class NavigationTests : IDisposable
    {
        readonly GameServerStandIn game = new GameServerStandIn();
        readonly AccountServiceStandIn accounts;

        public NavigationTests()
        {
            // A new world (the map reads its route graph once a game).
            EngineHost.Reset();
            accounts = new AccountServiceStandIn(game.Port);
            accounts.AddAccount("13800000000", "secret");
            GameSetting.Instance.ServerUrl = accounts.Url;
            GameWorld.InitUI();
            GameWorld.CloseHud();
        }

        public void Dispose()
        {
            // The role's month card (kept on the client's role) is the transmit test's alone.
            PlayerDataHolder.GetPlayerFromUid(AccountServiceStandIn.RoleOf("13800000000")).MonthCardTime = 0;
            restoreTables();
            GameWorld.CloseHud();
            Manager<NetManager>.Instance.Close();
            accounts.Dispose();
            game.Dispose();
        }

        // Frames of 0.1 s with the hotfix side's beat, as MoliEntry drives it (a walk of 4 tiles a second).
        internal static bool walkUntil(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
            {
                EngineHost.Step(0.1f);
                HotfixEntry.Update();
                System.Threading.Thread.Sleep(1);
            }
            return done();
        }

        [Fact]
        public void AnItemSourceWalksThePlayerAcrossTheWarpWithTheAutoPathScreenShown()
        {
            // The auto path screen hears the walk of the player it was made with (once a game): an earlier world's
            // screen gives way to a new one.
            ((System.Collections.IDictionary)typeof(UIManager).GetField("panels", System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Static).GetValue(null)).Remove(typeof(AutoPathFindingPanel));
            var login = GameWorld.Enter("13800000000", "secret");
            Assert.True(RunUntil(() => UIManager.GetUIPanel<MapSidebarPanel>().eUIState == EUIState.IsReady));
            login.Close();
            // The HUD's minimap draws in the Launcher's coroutines, and no Launcher runs here.
            GameWorld.CloseHud();
            var player = Manager<PlayerManager>.Instance.playerEntity;
            // The server puts him on floor 1100 at (2,2), beyond the warp (1100,0,0) -> (1000,12,9).
            game.Push(LSSPROTO.LSSPROTO_FIX_POS_FUNC, new Proto_SC_PlayerFixPos { KUid = PlayerDataHolder.MainPlayerUid, X = 2, Y = 2 });
            var update = new Proto_SC_UpdatePlayer { KUid = PlayerDataHolder.MainPlayerUid };
            update.Players.Add(new Proto_PlayerInfo { Type = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FLOOR, Floor = 1100 });
            game.Push(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, update);
            Assert.True(RunUntil(() => MapManager.instance.currentFloor == 1100));

            // Source 4, the town's merchant, is at floor 1000 (3,5) (the town's record points are in the route graph).
            Manager<ItemManager>.Instance.GoToSource(4);
            var screen = UIManager.GetUIPanel<AutoPathFindingPanel>();
            Assert.True(walkUntil(() => screen.eUIState == EUIState.IsReady && !screen.isHided));
            // Its route shows as arrows on the map.
            Assert.True(MapManager.instance.transform.Find("PathNodes").childCount > 0);
            // He stops on the warp, the server moves him to its other end, and the walk goes on there.
            Assert.True(walkUntil(() => !player.walkSys.IsMoving && MapManager.instance.currentFloor == 1000));
            Assert.Equal(new Vector2Int(3, 5), player.location);
            Assert.True(screen.isHided);
        }

        [Fact]
        public void TheBattleNavigationScreenListsTheTablesSpotsAndGoesOnlyWhereTheLevelAllows()
        {
            // Two spots of the 1-10 range: the first asks level 99, the second none; their monster is row 1 of the
            // shipped enemy table.
            writeTable("battle_tbautobattlenavigationconfig",
                new object[] { 7, "雪原", 2, 1, 10, 1, 99, 0, -1, 1, 1, 1, 1f, 5f, 11 },
                new object[] { 8, "山洞", 2, 1, 10, 1, 0, 1, "fire", 3, -1, 1, 1, 1, 1f, 5f, 12 });
            Manager<TaskManager>.Instance.DestroySingleton(); // it groups the spots once
            var panel = openNavigation();
            // Without a month card its transmit button offers to activate one.
            Assert.Equal("传送激活", panel.m_Btn_Transmit.Title.text);
            Timer.Update(0.1f, 0.1f);
            var rows = panel.m_Rollv_NameScrollView.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
            Assert.Equal(new[] { "1-10级", "雪原", "山洞" }, rows.Select(t => t.Find("Txt_Name").GetComponent<TMPro.TextMeshProUGUI>().text));
            panel.m_Btn_Go.onClick.Invoke();
            Assert.True(UIManager.IsPanleOpen<AutoBattleNavigationPanel>());

            rows[2].Find("Btn_Select").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.Contains(panel.m_Rollv_ScrollView.content.GetComponentsInChildren<TMPro.TextMeshProUGUI>(), t => t.text == "乌力");
            Assert.True(panel.m_Img_AttributeFire.gameObject.activeSelf);
            panel.m_Btn_Go.onClick.Invoke();
            Assert.Equal(12, Manager<TaskManager>.Instance.WayId);
            Assert.False(UIManager.IsPanleOpen<AutoBattleNavigationPanel>());
            // The HUD slides back a few frames after the screen that pushed it aside closes.
            for (int i = 0; i < 5; i++)
                Timer.Update(0.1f, 0.1f);
        }

        // Enters the world and opens the battle navigation screen from the side bar.
        static AutoBattleNavigationPanel openNavigation()
        {
            var login = GameWorld.Enter("13800000000", "secret");
            var sidebar = UIManager.GetUIPanel<MapSidebarPanel>();
            Assert.True(RunUntil(() => sidebar.eUIState == EUIState.IsReady));
            login.Close();

            sidebar.m_Btn_BattleNavigation.onClick.Invoke();
            var panel = UIManager.GetUIPanel<AutoBattleNavigationPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            return panel;
        }

        [Fact]
        public void ASoloRolesTransmitSendsTheSpot()
        {
            // A role in no party, with a month card: its party slots are the five empty ones the server sends on entering.
            var role = AccountServiceStandIn.RoleOf("13800000000");
            game.Players[role] = new Proto_PlayerInfo { Uid = role, PrivilegeTime = 2000000000 };
            Array.Clear(PlayerDataHolder.teamData);
            var panel = openNavigation();
            Timer.Update(0.1f, 0.1f);
            panel.m_Btn_Transmit.onClick.Invoke();
            Assert.True(RunUntil(() => game.Received.ToList().Any(r => r.Key == LSSPROTO.LSSPROTO_MENU_FUNC)));
            Assert.False(UIManager.IsPanleOpen<AutoBattleNavigationPanel>());
            for (int i = 0; i < 5; i++)
                Timer.Update(0.1f, 0.1f);
        }
    }
}
