using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Mapent
{
    /// <summary>
    /// The player's input on the map after a role enters the game through the game server stand-in: a press on the
    /// map, a drag of the joystick, a press on an NPC.
    /// </summary>
    [Collection("Engine")]
    public class InputTests : IDisposable
    {
        readonly GameServerStandIn game = new GameServerStandIn();
        readonly AccountServiceStandIn accounts;
        readonly LoginPanel login;
        CharacterEntity player;

        public InputTests()
        {
            accounts = new AccountServiceStandIn(game.Port);
            accounts.AddAccount("13800000000", "secret");
            GameSetting.Instance.ServerUrl = accounts.Url;
            // The joystick works on the UI's positions: on a fresh engine world the UI root and its layers are made anew.
            EngineHost.Reset();
            GameWorld.InitUI();
            GameWorld.CloseHud();
            login = GameWorld.Enter("13800000000", "secret");
            Assert.True(RunUntil(() => (player = Manager<PlayerManager>.Instance.playerEntity) != null
                && PlayerDataHolder.MainPlayerUid == AccountServiceStandIn.RoleOf("13800000000")));
            // Floor 1005: 8 by 8, all open; the server puts the player (object 1) on it at (1,1).
            string path = MapManager.GetMapFileNameByFloor(0, PlayerDataHolder.serverNumber, 1005);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(8);
                writer.Write(8);
                writer.Write(new byte[128]);
            }
            var update = new Proto_SC_UpdatePlayer { KUid = PlayerDataHolder.MainPlayerUid };
            update.Players.Add(new Proto_PlayerInfo { Type = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FLOOR, Floor = 1005 });
            update.Players.Add(new Proto_PlayerInfo { Type = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_OBJINDEX, Objindex = 1 });
            game.Push(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, update);
            Assert.True(RunUntil(() => MapManager.instance.currentFloor == 1005));
            game.Push(LSSPROTO.LSSPROTO_FIX_POS_FUNC, new Proto_SC_PlayerFixPos { KUid = PlayerDataHolder.MainPlayerUid, X = 1, Y = 1 });
            Assert.True(RunUntil(() => player.location == Vector2Int.one));
            // The minimap draws on the Launcher's coroutines, which these tests do not start.
            var sidebar = UIManager.GetUIPanel<MapSidebarPanel>();
            Assert.True(RunUntil(() => sidebar.eUIState == EUIState.IsReady && UIManager.GetUIPanel<MiddleBtnsPanel>().eUIState == EUIState.IsReady));
            Timer.Update(0.5f, 0.5f);
            sidebar.Close();
        }

        public void Dispose()
        {
            Input.SetMouseButton(0, false);
            GameConfig.systemConfig.joystickSwitch = false;
            GameWorld.CloseHud();
            login.Close();
            Manager<NetManager>.Instance.Close();
            accounts.Dispose();
            game.Dispose();
        }

        // Frames as the Launcher runs them: the engine's, then the hotfix side's beat.
        static bool frames(Func<bool> done, int max = 300)
        {
            for (int i = 0; i < max && !done(); i++)
            {
                EngineHost.Step(0.05f);
                HotfixEntry.Update();
            }
            return done();
        }

        static Vector2 screenOf(Vector2Int tile) => CameraManager.instance.MainCamera.WorldToScreenPoint(MapManager.LocationToWorldPos(tile));

        int sent(LSSPROTO id)
        {
            lock (game.Received) return game.Received.Count(r => r.Key == id);
        }

        [Fact]
        public void APressOnTheMapWalksThePlayerToThatTileAndMarksIt()
        {
            var target = new Vector2Int(4, 3);
            Input.mousePosition = screenOf(target);
            Input.SetMouseButton(0, true);
            frames(() => player.walkSys.IsMoving);
            Input.SetMouseButton(0, false);

            Assert.True(frames(() => player.location == target && !player.walkSys.IsMoving));
            Assert.True(MapManager.instance.clickFlagGameObject.activeSelf);
            Assert.Equal(MapManager.LocationToWorldPos(target), (Vector2)MapManager.instance.clickFlagTransform.position);
            // The stand-in reads requests on its own thread: the walk may still be on its way.
            Assert.True(RunUntil(() => sent(LSSPROTO.LSSPROTO_WALK_FUNC) > 0));
        }

        [Fact]
        public void WithTheJoystickOnADragWalksThePlayerItsWayUntilReleased()
        {
            var joystick = UIManager.GetUIPanel<MiddleBtnsPanel>().m_Com_Joystick;
            var start = player.location;
            // Pressed on the player, dragged down and right: the player heads for higher columns; with the joystick
            // off (as it starts) the drag does nothing.
            Vector2 press = screenOf(start);
            void drag()
            {
                Input.mousePosition = press;
                Input.SetMouseButton(0, true);
                frames(() => false, 2);
                Input.mousePosition = press + new Vector2(120, -120);
            }
            drag();
            frames(() => false, 5);
            Assert.False(MapManager.instance.isJoystickMoving);
            Assert.False(player.walkSys.IsMoving);
            Input.SetMouseButton(0, false);
            frames(() => false, 2);

            GameConfig.systemConfig.joystickSwitch = true;
            drag();
            Assert.True(frames(() => player.location.x > start.x));
            Assert.True(joystick.m_Tran_Direction.gameObject.activeSelf);
            Assert.True(MapManager.instance.isJoystickMoving);

            Input.SetMouseButton(0, false);
            Assert.True(frames(() => !player.walkSys.IsMoving && !MapManager.instance.isJoystickMoving));
            Assert.False(joystick.m_Tran_Direction.gameObject.activeSelf);
            Assert.True(player.location.x > start.x && player.location.y >= start.y);
        }

        [Fact]
        public void APressOnAFarNpcWalksThePlayerToItAndTalksToItThereAndOnANearOneOnlyTalks()
        {
            var store = new Proto_Shop { Type = Bian.PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_BUY, WelcomeMsg = "欢迎" };
            game.NpcStores[77] = store;
            var update = new Proto_SC_UpdateObj();
            update.Objs.Add(new Proto_ObjData { Type = (int)CHAROBJ_TYPE.OBJTYPE_CHARA,
                Char = new Proto_Obj_Char { Index = 77, Type = (int)CharacterEntityType.Shop, Name = "商人", Grano = 100002, X = 6, Y = 1, Npcindex = 5 } });
            // Another NPC stands in front of it, three tiles down: the press is not its.
            update.Objs.Add(new Proto_ObjData { Type = (int)CHAROBJ_TYPE.OBJTYPE_CHARA,
                Char = new Proto_Obj_Char { Index = 78, Type = (int)CharacterEntityType.Shop, Name = "技能导师", Grano = 100001, X = 6, Y = 4, Npcindex = 5 } });
            game.Push(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, update);
            Assert.True(RunUntil(() => EntityContainer.entities.ContainsKey(77) && EntityContainer.entities.ContainsKey(78)));

            Input.mousePosition = screenOf(new Vector2Int(6, 1));
            Input.SetMouseButton(0, true);
            frames(() => player.walkSys.IsMoving);
            Input.SetMouseButton(0, false);
            Assert.Equal(0, sent(LSSPROTO.LSSPROTO_LOOK_NPC_FUNC));

            Assert.True(frames(() => UIManager.IsPanleOpen<NPCStorePanel>()));
            Assert.True(Math.Abs(player.location.x - 6) < 2);
            var look = Proto_CS_LookNpc.Parser.ParseFrom(game.Received.Last(r => r.Key == LSSPROTO.LSSPROTO_LOOK_NPC_FUNC).Value);
            Assert.Equal(77, look.Objindex);
            // Pressed again from two tiles off: its window opens and the player stays where he is.
            UIManager.GetUIPanel<NPCStorePanel>().Close();
            var beside = new Vector2Int(4, 1);
            game.Push(LSSPROTO.LSSPROTO_FIX_POS_FUNC, new Proto_SC_PlayerFixPos { KUid = PlayerDataHolder.MainPlayerUid, X = 4, Y = 1 });
            Assert.True(RunUntil(() => player.location == beside));
            Input.mousePosition = screenOf(new Vector2Int(6, 1));
            Input.SetMouseButton(0, true);
            frames(() => false, 2);
            Input.SetMouseButton(0, false);
            Assert.True(frames(() => UIManager.IsPanleOpen<NPCStorePanel>()));
            frames(() => false, 20);
            Assert.Equal(beside, player.location);
            // From afar again, pressed on its figure's top, over another tile: walked to, it opens.
            UIManager.GetUIPanel<NPCStorePanel>().Close();
            game.Push(LSSPROTO.LSSPROTO_FIX_POS_FUNC, new Proto_SC_PlayerFixPos { KUid = PlayerDataHolder.MainPlayerUid, X = 1, Y = 1 });
            Assert.True(RunUntil(() => player.location == Vector2Int.one));
            var bounds = EntityContainer.entities[77].trigger.bounds;
            var top = new Vector2(bounds.center.x, bounds.max.y - 0.05f);
            Assert.NotEqual(new Vector2Int(6, 1), MapManager.WorldPosToLocation(top, true));
            Input.mousePosition = CameraManager.instance.MainCamera.WorldToScreenPoint(top);
            Input.SetMouseButton(0, true);
            frames(() => player.walkSys.IsMoving);
            Input.SetMouseButton(0, false);
            Assert.True(frames(() => UIManager.IsPanleOpen<NPCStorePanel>()));
            // It leaves the map.
            var clear = new Proto_SC_ClearObj();
            clear.Indexs.Add(new[] { 77, 78 });
            game.Push(LSSPROTO.LSSPROTO_CLEAR_OBJ_FUNC, clear);
            Assert.True(RunUntil(() => !EntityContainer.entities.ContainsKey(77)));
            UIManager.GetUIPanel<NPCStorePanel>().Close();
        }

        [Fact]
        public void APressOnAStallOnTheMapWalksThePlayerThereAndItsEntryLooksAtIt()
        {
            game.Stalls["role_other"] = new Proto_SC_Street { Name = "杂货摊", Info = new Proto_commodityInfoArr { Id = "role_other" } };
            var update = new Proto_SC_UpdateObj();
            update.Objs.Add(new Proto_ObjData { Type = (int)CHAROBJ_TYPE.OBJTYPE_CHARA,
                Char = new Proto_Obj_Char { Index = 78, Type = (int)CharacterEntityType.Vender, Id = "role_other", Name = "杂货摊", Grano = 100002, X = 4, Y = 1 } });
            game.Push(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, update);
            VenderEntity stall = null;
            Assert.True(RunUntil(() => EntityContainer.TryGetStall(78, out stall)));

            // A press on its picture (just above its tile) is on the stall, not on the map; one two tiles off is on the map.
            Input.mousePosition = screenOf(new Vector2Int(2, 3));
            Assert.False(UIManager.IsClickUI());
            Input.mousePosition = screenOf(new Vector2Int(4, 1)) + new Vector2(0, 10);
            Input.SetMouseButton(0, true);
            frames(() => false, 2);
            Input.SetMouseButton(0, false);
            var entities = UIManager.GetUIPanel<EntityInteractionPanel>();
            Assert.True(frames(() => entities.eUIState == EUIState.IsReady));
            Assert.Equal(new Vector2Int(4, 1), player.location);
            // Stalls are looked at from the stall town (floor 1000).
            PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.MainPlayerUid).floor = 1000;
            entities.collector.GetComponentsInChildren<CustomButton>().Last().onClick.Invoke();
            var check = UIManager.GetUIPanel<StallCheckPanel>();
            Assert.True(RunUntil(() => check.eUIState == EUIState.IsReady));
            Assert.Equal("杂货摊", check.m_Txt_Name.text);
            check.Close();
            EntityContainer.Remove(78);
        }
    }
}
