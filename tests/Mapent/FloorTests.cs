using System.Linq;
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
        public void TheWorldMapShowsTheFloorsEntriesAtTheirTilesAndOnePressedWalksThePlayerThere()
        {
            enter();
            var sidebar = UIManager.GetUIPanel<MapSidebarPanel>();
            Assert.True(RunUntil(() => sidebar.eUIState == EUIState.IsReady));
            sidebar.m_Btn_Bg.onClick.Invoke();
            var worldMap = UIManager.GetUIPanel<WorldMapPanel>();
            Assert.True(RunUntil(() => worldMap.eUIState == EUIState.IsReady));
            // The HUD's minimap draws in the Launcher's coroutines, and no Launcher runs here.
            CloseHud();
            // Floor 1000 (16 by 10) drawn a pixel a tile; its two rows: the town at (3,5) with its merchant, the warp at (13,9).
            Assert.Equal(("法兰城", 16), (worldMap.m_Txt_MapName.text, worldMap.m_RImg_Map.texture.width));
            Assert.Equal(new[] { ("法兰城", "商人"), ("城外草原入口", "") }, worldMap.m_Icons.Select(i => (i.m_Txt_Name.text, i.m_Txt_NpcName.text)));
            Assert.True(worldMap.m_Icons[1].collector.GetComponent<RectTransform>().anchoredPosition.x > worldMap.m_Icons[0].collector.GetComponent<RectTransform>().anchoredPosition.x);
            // The warp's entry walks him round the wall onto the warp, and the server takes him to floor 1100.
            worldMap.m_Icons[1].collector.GetComponent<CustomButton>().onClick.Invoke();
            Assert.False(UIManager.IsPanleOpen<WorldMapPanel>());
            Assert.True(walkUntil(() => MapManager.instance.currentFloor == 1100));
        }

        [Fact]
        public void TheOldFloorsFiguresGoAndTheHudNamesTheNewFloorWhenTheServerPutsThePlayerOnAnotherFloor()
        {
            enter();
            var update = new Proto_SC_UpdateObj();
            update.Objs.Add(new Proto_ObjData { Type = (int)CHAROBJ_TYPE.OBJTYPE_CHARA,
                Char = new Proto_Obj_Char { Index = 77, Type = (int)CharacterEntityType.Shop, Name = "商人", Grano = 100001, X = 4, Y = 4, Npcindex = 5 } });
            game.Push(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, update);
            Assert.True(RunUntil(() => EntityContainer.entities.ContainsKey(77)));
            var npc = EntityContainer.entities[77];
            var sidebar = UIManager.GetUIPanel<MapSidebarPanel>();
            Assert.True(RunUntil(() => sidebar.eUIState == EUIState.IsReady));
            Assert.Equal("法兰城", sidebar.m_Txt_Name.text);

            var warp = new Proto_SC_UpdatePlayer { KUid = PlayerDataHolder.MainPlayerUid };
            warp.Players.Add(new Proto_PlayerInfo { Type = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FLOOR, Floor = 1100 });
            game.Push(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, warp);
            Assert.True(RunUntil(() => MapManager.instance.currentFloor == 1100));
            Assert.False(EntityContainer.entities.ContainsKey(77));
            Assert.False(PoolManager.Pools["Entity"].IsSpawned(npc.transform));
            // The HUD's map name is the new floor's.
            Assert.Equal("城外草原", sidebar.m_Txt_Name.text);
        }
    }
}
