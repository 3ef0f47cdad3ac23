/*
 * Opens the HUD with NetManager connected to a local game server, then pushes server messages and
 * drives the HUD's buttons and its hot key. The constructor sets both the main and selected player
 * uid to Uid and forces RoleManager and RedDotManager into being before connecting, so they exist
 * when pushes arrive. Dispose closes the HUD through GameWorld.CloseHud and then both network
 * ends. Tests wait with RunUntil, since panel loads and pushed messages are not applied at once.
 */
using System;
using Bian;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Hud
{
    /// <summary>
    /// The HUD ("Main" group) as the game shows it on entering: its panels open on their views and
    /// follow what the server sends.
    /// </summary>
    [Collection("Engine")]
    public class HudMainTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;
        const string Uid = "player1";

        public HudMainTests()
        {
            GameWorld.InitUI();
            PlayerDataHolder.MainPlayerUid = PlayerDataHolder.SelectPlayerUid = Uid;
            Manager<RoleManager>.Instance.ToString();
            Manager<RedDotManager>.Instance.ToString();
            Assert.True(net.Connect("127.0.0.1", server.Port));
            Assert.True(RunUntil(() => server.ClientCount == 1));
        }

        public void Dispose()
        {
            GameWorld.CloseHud();
            net.Close();
            server.Dispose();
        }

        [Fact]
        public void TheHudOpensOnEnteringAndShowsTheServersBuffsAndRedPoints()
        {
            // Showing the group opens the four sidebar panels, each loading its own view.
            UIGroupLoader.ShowGroup("Main");
            var player = UIManager.GetUIPanel<PlayerSidebarPanel>();
            var map = UIManager.GetUIPanel<MapSidebarPanel>();
            Assert.True(RunUntil(() => player.eUIState == EUIState.IsReady && map.eUIState == EUIState.IsReady
                && UIManager.GetUIPanel<MissionSidebarPanel>().eUIState == EUIState.IsReady
                && UIManager.GetUIPanel<MiddleBtnsPanel>().eUIState == EUIState.IsReady));

            var buffs = new Proto_SC_PlayerBuff { Type = "玩家BUFF数据", KUid = Uid };
            buffs.Info.Add(new Proto_BuffInfo { Id = 5, Icon = 12, Time = 3600, Str2 = "血池" });
            buffs.Info.Add(new Proto_BuffInfo { Id = 7, Icon = 13, Time = -1, Str2 = "经验加成" });
            server.Push(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC, buffs);
            // Both buffs pushed for Uid become rows in the sidebar's buff list.
            Assert.True(RunUntil(() => player.m_URollv_Buffs.content.childCount == 2));

            // Clicking the buff list opens PlayerBuffPanel with the same two buffs, so its
            // empty-state text stays hidden.
            player.m_URollv_Buffs.GetComponent<CustomButton>().onClick.Invoke();
            var list = UIManager.GetUIPanel<PlayerBuffPanel>();
            Assert.True(RunUntil(() => list.eUIState == EUIState.IsReady));
            Assert.Equal(2, list.m_URollv_Buffs.content.childCount);
            Assert.False(list.m_Txt_Empty.gameObject.activeSelf);
            list.m_Btn_Close.onClick.Invoke();

            var dot = player.m_Com_PlayerHead.collector.transform.Find("dot").gameObject;
            // The dot is switched off first, so only the red-point push can turn it back on.
            dot.SetActive(false);
            // A player-type red point for Uid lights the dot on the player head.
            server.Push(LSSPROTO.LSSPROTO_RED_POINT_FUNC, new Proto_SC_RedPoint { Type = PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_PLAYER, Status = true, KUid = Uid });
            Assert.True(RunUntil(() => dot.activeSelf));

            map.m_Btn_Top.onClick.Invoke();
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<LeaderboardPanel>()));

            // The minimap opens the world map, which closes on its button.
            map.m_Btn_Bg.onClick.Invoke();
            var world = UIManager.GetUIPanel<WorldMapPanel>();
            Assert.True(RunUntil(() => world.eUIState == EUIState.IsReady));
            world.m_Btn_Close.onClick.Invoke();
            Assert.False(UIManager.IsPanleOpen<WorldMapPanel>());
        }

        [Fact]
        public void AHotKeyOpensItsScreenOnceTheRoleIsIn_NotWhileAnInputFieldHasTheFocus()
        {
            // Only forces LoginManager into being before the select-player push; the middle bar
            // reaching IsReady shows the role is in.
            _ = Manager<LoginManager>.Instance;
            server.Push(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, new Proto_SC_SelectPlayerNo { Uid = Uid });
            Assert.True(RunUntil(() => UIManager.GetUIPanel<MiddleBtnsPanel>().eUIState == EUIState.IsReady));
            var world = UIManager.GetUIPanel<WorldMapPanel>();
            void pressM()
            {
                Input.SetKey(KeyCode.M, true);
                EngineHost.Step();
                EventCenter.Instance.UpdateBeat.Dispatch();
                Input.SetKey(KeyCode.M, false);
            }
            var field = new GameObject("field").AddComponent<TMPro.TMP_InputField>();
            EventSystem.current.SetSelectedGameObject(field.gameObject);
            // With the input field selected, the press is ignored and the world map never opens.
            pressM();
            Assert.False(world.alived);

            EventSystem.current.SetSelectedGameObject(null);
            pressM();
            Assert.True(RunUntil(() => world.eUIState == EUIState.IsReady));
            world.m_Btn_Close.onClick.Invoke();
            // Destroying the HotKeyCallBack singleton keeps its key handling from carrying into
            // later tests.
            Manager<HotKeyCallBack>.Instance.DestroySingleton();
        }

        [Fact]
        public void TheHudShowsTheRolesLineAndARowOfTheLineListMovesItThere()
        {
            server.Lines.Add(new LineInfo { LineId = 2 });
            server.Push(LSSPROTO.LSSPROTO_ONLINE_INFO_FUNC, new Proto_SC_OnLineInfo { LineInfos = { server.Lines }, LineId = 1 });
            // The ?. covers OnLineInfo being null until the push has been handled.
            Assert.True(RunUntil(() => Manager<RoleManager>.Instance.OnLineInfo?.LineInfos.Count == 2));
            UIGroupLoader.ShowGroup("Main");
            var map = UIManager.GetUIPanel<MapSidebarPanel>();
            Assert.True(RunUntil(() => map.eUIState == EUIState.IsReady));
            Timer.Update(0.5f, 0.5f);
            Assert.Equal("一线", map.m_Txt_Server.text);

            map.m_Btn_Server.onClick.Invoke();
            var lines = UIManager.GetUIPanel<LineSelectPanel>();
            Assert.True(RunUntil(() => lines.eUIState == EUIState.IsReady));
            lines.m_URollv_Lines.content.GetChild(1).GetComponent<CustomButton>().onClick.Invoke();
            Assert.True(RunUntil(() => map.m_Txt_Server.text == "二线"));
            Assert.Equal(2, server.RoleLines[Uid]);
            Assert.False(UIManager.IsPanleOpen<LineSelectPanel>());
        }

        [Fact]
        public void TheBuffListPutsTheAskedBuffFirstAndSaysWhenThereIsNone()
        {
            var list = UIManager.GetUIPanel<PlayerBuffPanel>();
            list.Open();
            Assert.True(RunUntil(() => list.eUIState == EUIState.IsReady));
            // With no buffs received for Uid yet, the list shows its empty-state text.
            Assert.True(list.m_Txt_Empty.gameObject.activeSelf);
            list.Close();

            var buffs = new Proto_SC_PlayerBuff { Type = "玩家BUFF数据", KUid = Uid };
            buffs.Info.Add(new Proto_BuffInfo { Id = 7, Icon = 13, Time = -1, Str2 = "经验加成" });
            buffs.Info.Add(new Proto_BuffInfo { Id = 5, Icon = 12, Time = 3600, Str2 = "血池" });
            server.Push(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC, buffs);
            // Waits until RoleManager holds the buffs for Uid before the list is opened on them.
            Assert.True(RunUntil(() => Manager<RoleManager>.Instance.m_buffInfo.ContainsKey(Uid)));
            // Open(5) puts buff 5 first even though it arrived second, and its Time of 3600 shows
            // as "01:00" after its name.
            list.Open(5);
            Assert.True(RunUntil(() => list.eUIState == EUIState.IsReady));
            var first = new Com_Buff();
            first.InitGeneralObjects(list.m_URollv_Buffs.content.GetChild(0).gameObject);
            Assert.Equal("血池 01:00", first.m_Txt_Value.text);
            list.Close();
        }

        // A screen opened over the HUD: once ready, it hides the player bar, and its close button gives the bar back.
        static void hidesThePlayerBarWhileOpen<T>(PlayerSidebarPanel player, T screen, Func<T, UnityEngine.UI.Button> close) where T : UIPanel
        {
            Assert.True(RunUntil(() => screen.eUIState == EUIState.IsReady));
            Assert.True(player.isHided);
            close(screen).onClick.Invoke();
            Assert.True(RunUntil(() => !player.isHided));
        }

        [Fact]
        public void TheDailyTasksHideTheHudsPlayerBarWhileOpenAndGiveItBackOnClosing()
        {
            UIGroupLoader.ShowGroup("Main");
            var player = UIManager.GetUIPanel<PlayerSidebarPanel>();
            var map = UIManager.GetUIPanel<MapSidebarPanel>();
            Assert.True(RunUntil(() => player.eUIState == EUIState.IsReady && map.eUIState == EUIState.IsReady));
            // The map sidebar's daily-task button opens DailyActivityTaskPanel.
            map.m_Btn_DailyTask.onClick.Invoke();
            var daily = UIManager.GetUIPanel<DailyActivityTaskPanel>();
            hidesThePlayerBarWhileOpen(player, daily, p => p.m_Btn_Close);
            // The player bar is still IsReady afterwards, so it was hidden, not closed.
            Assert.Equal(EUIState.IsReady, player.eUIState);
        }

        [Fact]
        public void TheRedPacketAndTheScoreStoreHideTheHudsPlayerBarWhileOpenAndGiveItBackOnClosing()
        {
            // Both managers are forced into being so the family and score-shop pushes are handled.
            _ = Manager<FamilyManager>.Instance;
            _ = Manager<ShopManager>.Instance;
            UIGroupLoader.ShowGroup("Main");
            var player = UIManager.GetUIPanel<PlayerSidebarPanel>();
            var middle = UIManager.GetUIPanel<MiddleBtnsPanel>();
            Assert.True(RunUntil(() => player.eUIState == EUIState.IsReady && middle.eUIState == EUIState.IsReady));
            server.Push(LSSPROTO.LSSPROTO_FAMILY_FUNC, new Proto_SC_Family { Type = "红包", RedPacket = new Proto_RedPacket_Info { Fname = 12, Id = 7 } });
            // The red-packet push makes the middle bar's red-packet button visible.
            Assert.True(RunUntil(() => middle.m_Btn_RedPacket.gameObject.activeSelf));
            middle.m_Btn_RedPacket.onClick.Invoke();
            var packet = UIManager.GetUIPanel<RedPacketPanel>();
            // The red-packet panel closes on its background button.
            hidesThePlayerBarWhileOpen(player, packet, p => p.m_Btn_Bg);

            // This push brings up ScoreStorePanel by itself, with no button click.
            server.Push(LSSPROTO.LSSPROTO_SCORE_SHOP_FUNC, new Proto_SC_ScoreShop { KUid = Uid, Tabs = { new Proto_ShopTabScore { Id = 1, Name = "积分" } } });
            var store = UIManager.GetUIPanel<ScoreStorePanel>();
            hidesThePlayerBarWhileOpen(player, store, p => p.m_Btn_Close);
            Assert.Equal(EUIState.IsReady, player.eUIState);
        }

        [Fact]
        public void TheFamilyBattleScreenHidesTheHudsPlayerBarWhileOpenAndGivesItBackOnClosing()
        {
            _ = Manager<FamilyManager>.Instance;
            UIGroupLoader.ShowGroup("Main");
            var player = UIManager.GetUIPanel<PlayerSidebarPanel>();
            Assert.True(RunUntil(() => player.eUIState == EUIState.IsReady));
            // A family-battle push opens FamilyPVPPanel directly.
            server.Push(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, new Proto_SC_FamilyBattle { Zone = 1 });
            var pvp = UIManager.GetUIPanel<FamilyPVPPanel>();
            hidesThePlayerBarWhileOpen(player, pvp, p => p.m_Btn_Close);
            Assert.Equal(EUIState.IsReady, player.eUIState);
        }
    }
}
