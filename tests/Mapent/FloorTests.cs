using PathologicalGames;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;
using static Tests.Mapent.NavigationTests;

namespace Tests.Mapent
{
    /// <summary>
    /// The floors the client ships (assets/clientres/map) as a role that enters through the stand-ins walks them.
    /// </summary>
    [Collection("Engine")]
    public class FloorTests : Battle.BattleWorld
    {
        [Fact]
        public void TheRoleEntersOnTheTownFloorAndAWalkRoundItsWallOntoTheWarpTakesHimToTheNextFloor()
        {
            enter();
            // The HUD's minimap draws in the Launcher's coroutines, and no Launcher runs here.
            Assert.True(RunUntil(() => UIManager.GetUIPanel<MapSidebarPanel>().eUIState == EUIState.IsReady));
            CloseHud();
            var player = Manager<PlayerManager>.Instance.playerEntity;
            Assert.Equal((1000, 16, new Vector2Int(2, 2)), (MapManager.instance.currentFloor, MapManager.instance.currentMapData.width, player.location));
            // The wall x = 6, y = 0..8 stands between him and the warp (13,9), which leads to floor 1100 (2,2).
            Assert.NotEqual(0, player.MoveTo(new Vector2Int(13, 9)));
            Assert.True(walkUntil(() => MapManager.instance.currentFloor == 1100));
            Assert.Equal(new Vector2Int(2, 2), player.location);
            Assert.Equal(12, MapManager.instance.currentMapData.width);
        }

        [Fact]
        public void TheOldFloorsFiguresGoWhenTheServerPutsThePlayerOnAnotherFloor()
        {
            enter();
            var update = new Proto_SC_UpdateObj();
            update.Objs.Add(new Proto_ObjData { Type = (int)CHAROBJ_TYPE.OBJTYPE_CHARA,
                Char = new Proto_Obj_Char { Index = 77, Type = (int)CharacterEntityType.Shop, Name = "商人", Grano = 100001, X = 4, Y = 4, Npcindex = 5 } });
            game.Push(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, update);
            Assert.True(RunUntil(() => EntityContainer.entities.ContainsKey(77)));
            var npc = EntityContainer.entities[77];

            var warp = new Proto_SC_UpdatePlayer { KUid = PlayerDataHolder.MainPlayerUid };
            warp.Players.Add(new Proto_PlayerInfo { Type = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FLOOR, Floor = 1100 });
            game.Push(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, warp);
            Assert.True(RunUntil(() => MapManager.instance.currentFloor == 1100));
            Assert.False(EntityContainer.entities.ContainsKey(77));
            Assert.False(PoolManager.Pools["Entity"].IsSpawned(npc.transform));
        }
    }
}
