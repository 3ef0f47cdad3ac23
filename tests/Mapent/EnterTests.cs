/*
 * Logs a role in through AccountServiceStandIn and GameServerStandIn with GameWorld.Enter, then
 * checks what the client built from the server's data. This covers the player, bag, pets, lines
 * and online roles, map objects spawned from the Entity pool, moves, floor changes and the ride
 * and halo shown on the player's figure. The constructor points GameSetting's server url at the
 * account service, which is built with the game server's port. Each test closes its own login, and
 * Dispose restores any table a test overwrote before closing the connection and both services.
 */
using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;
using static Tests.Battle.MapPathTests;

namespace Tests.Mapent
{
    /// <summary>
    /// The map's figures after a role enters the game through the game server stand-in: they spawn from the "Entity"
    /// pool that the world start makes.
    /// </summary>
    [Collection("Engine")]
    public class EnterTests : IDisposable
    {
        readonly GameServerStandIn game = new GameServerStandIn();
        /// <summary>
        /// Set in the constructor rather than with an initializer, because it needs game.Port and a
        /// field initializer cannot read another instance field.
        /// </summary>
        readonly AccountServiceStandIn accounts;

        public EnterTests()
        {
            accounts = new AccountServiceStandIn(game.Port);
            accounts.AddAccount("13800000000", "secret");
            // Every GameWorld.Enter in this class looks the account up through this url.
            GameSetting.Instance.ServerUrl = accounts.Url;
            GameWorld.InitUI();
            // An earlier test's HUD, its views gone with that test's engine, would hear the player's data first.
            GameWorld.CloseHud();
        }

        public void Dispose()
        {
            // Undoes writeTable calls such as the ride skin row written in the ride test.
            restoreTables();
            Manager<NetManager>.Instance.Close();
            accounts.Dispose();
            game.Dispose();
        }

        [Fact]
        public void TheEnteringRoleGetsItsOwnInfoBagAndPetsTheLinesAndTheOnlineRoles()
        {
            // The game server keys its players, bags and pets by this role uid, so the data below
            // is what it sends when that role enters.
            string role = AccountServiceStandIn.RoleOf("13800000000");
            game.Players[role] = new Proto_PlayerInfo { Uid = role, Name = "勇者", Level = 5, UnbindMagicCoin = 300 };
            game.Bags[role] = new List<Proto_ItemData> { new Proto_ItemData { Index = 8, Id = 1001, Pile = 5 } };
            lock (game.Pets.Pets)
            {
                // Only slot 1 is filled for the entering role, which is why slot 0 is asserted
                // unused below.
                game.Pets.Pets[role] = new() { [1] = new Proto_PetInfo { Index = 1, Id = 1, Name = "乌力", PetSkills = { new Proto_TechData { SkillId = 101 } } } };
                // A pet held for another role; the assertions read only the entering role's slots,
                // so it must not show up there.
                game.Pets.Pets["role_other"] = new() { [0] = new Proto_PetInfo { Index = 0, Id = 2, Name = "猛犸" } };
            }
            // The line count asserted below is two in all, this added line included.
            game.Lines.Add(new LineInfo { LineId = 2 });
            var login = GameWorld.Enter("13800000000", "secret");

            // The null-conditional chain lets the wait run while the pet list or its slot is not
            // filled yet.
            Assert.True(RunUntil(() => PlayerDataHolder.GetPetDatasFromUid(role)?[1]?.data?.Name == "乌力"));
            Assert.Equal(0, PlayerDataHolder.GetPetDatasFromUid(role)[0].useFlag);
            var player = PlayerDataHolder.GetPlayerFromUid(role);
            Assert.Equal(("勇者", 5, 300), (player.name, player.level, player.unBindGold));
            Assert.Equal(5, PlayerDataHolder.GetItemDatasFromUid(role)[8].data.Pile);
            // The HUD's line button lists both lines; the auto-skill picker counts the online roles of the party.
            Assert.Equal(2, Manager<RoleManager>.Instance.OnLineInfo.LineInfos.Count);
            Assert.Contains(Manager<TeamManager>.Instance.MultiInfo.Players, p => p.Uid == role);
            // The role appears in MultiInfo.Players, yet the count read here is expected to be 0.
            Assert.Equal(0, Manager<TeamManager>.Instance.GetTeamMulitCount());
            // Only one skill was sent, but the client's list is expected to reach ten entries, so
            // the test waits for that later change.
            Assert.True(RunUntil(() => PlayerDataHolder.GetPetDatasFromUid(role)[1].data.PetSkills.Count == 10));
            login.Close();
        }

        [Fact]
        public void TheStoresHearTheServerFromTheWorldsStart()
        {
            // A world started anew: its managers are those its start makes.
            Manager<ShopManager>.Instance.DestroySingleton();
            EngineHost.Reset();
            GameWorld.InitUI();
            GameWorld.CloseHud();
            var login = GameWorld.Enter("13800000000", "secret");
            // The score shop message names the entering role, and its arrival alone must open
            // ScoreStorePanel.
            game.Push(LSSPROTO.LSSPROTO_SCORE_SHOP_FUNC, new Proto_SC_ScoreShop { KUid = AccountServiceStandIn.RoleOf("13800000000"), Tabs = { new Proto_ShopTabScore { Id = 1, Name = "积分" } } });
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<ScoreStorePanel>()));
            // Closed so the panel does not stay open in the static UI for later tests.
            UIManager.GetUIPanel<ScoreStorePanel>().Close();
            login.Close();
        }

        [Fact]
        public void AnItemTheServerPutsOnTheMapSpawnsFromTheEntityPool()
        {
            var login = GameWorld.Enter("13800000000", "secret");
            // The entering role gets its figure from the pool, under Entity/Game.
            Assert.True(RunUntil(() => Manager<PlayerManager>.Instance.playerEntity != null));
            // Spawned figures are parented under a Game object inside the Entity pool's hierarchy.
            Assert.Equal("Game", Manager<PlayerManager>.Instance.playerEntity.transform.parent.name);

            var update = new Proto_SC_UpdateObj();
            // One item object with index 4321 at tile (12,7); the index becomes its key in
            // EntityContainer.
            update.Objs.Add(new Proto_ObjData { Type = (int)CHAROBJ_TYPE.OBJTYPE_ITEM, Item = new Proto_Obj_Item { Index = 4321, X = 12, Y = 7, Name = "stone", Pile = 1 } });
            game.Push(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, update);

            Assert.True(RunUntil(() => EntityContainer.entities.ContainsKey(4321)));
            var item = Assert.IsType<ItemEntity>(EntityContainer.entities[4321]);
            Assert.Equal(new Vector2Int(12, 7), item.location);
            Assert.Equal("Game", item.transform.parent.name);
            // Proves the item came out of the Entity pool rather than being created on its own.
            Assert.True(PoolManager.Pools["Entity"].IsSpawned(item.transform));
            // EntityContainer is static, so the item is removed before later tests read it.
            EntityContainer.Remove(4321);
            login.Close();
        }

        [Fact]
        public void AStaleMoveForOneFigureLeavesTheNextFiguresInTheSameMessageToMove()
        {
            var login = GameWorld.Enter("13800000000", "secret");
            Assert.True(RunUntil(() => Manager<PlayerManager>.Instance.playerEntity != null));
            var update = new Proto_SC_UpdateObj();
            foreach (var index in new[] { 5001, 5002 })
                update.Objs.Add(new Proto_ObjData { Type = (int)CHAROBJ_TYPE.OBJTYPE_CHARA, Char = new Proto_Obj_Char
                    { Index = index, Type = (int)CharacterEntityType.Player, Grano = 100001, X = 3, Y = 3, Name = "路人" } });
            game.Push(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, update);
            Assert.True(RunUntil(() => EntityContainer.entities.ContainsKey(5001) && EntityContainer.entities.ContainsKey(5002)));

            // The first figure's order id is not newer than his last; the second one's is.
            var moves = new Proto_SC_ObjAdditional();
            moves.Objs.Add(new Proto_ObjEx { Index = 5001, Orderid = 0, X = 4, Y = 4, Act = (int)CharacterEntityAction.CharacterEntityAction_StandBy });
            moves.Objs.Add(new Proto_ObjEx { Index = 5002, Orderid = 1, X = 6, Y = 5, Act = (int)CharacterEntityAction.CharacterEntityAction_StandBy });
            game.Push(LSSPROTO.LSSPROTO_OBJ_ADDITIONAL_FUNC, moves);

            var second = (CharacterEntity)EntityContainer.entities[5002];
            Assert.True(RunUntil(() => second.location == new Vector2Int(6, 5)));
            // 5001 stays at (3,3): its move was dropped, while 5002's move in the same message
            // still applied.
            Assert.Equal(new Vector2Int(3, 3), ((CharacterEntity)EntityContainer.entities[5001]).location);
            // Both figures are removed from the static container so later tests do not see them.
            EntityContainer.Remove(5001);
            EntityContainer.Remove(5002);
            login.Close();
        }

        [Fact]
        public void TheServerWarpsThePlayerByChangingHisFloorAndTheMapLoadsIt()
        {
            var login = GameWorld.Enter("13800000000", "secret");
            // Waits until the entered role is the main player, because the update below is
            // addressed to MainPlayerUid.
            Assert.True(RunUntil(() => PlayerDataHolder.MainPlayerUid == AccountServiceStandIn.RoleOf("13800000000")));
            // The map file is written at the path MapManager derives for floor 1003 and this
            // server number, so the floor change can load it; the directory may not exist yet.
            string path = MapManager.GetMapFileNameByFloor(0, PlayerDataHolder.serverNumber, 1003);
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            System.IO.File.WriteAllBytes(path, new byte[] { 2, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0 });
            var update = new Proto_SC_UpdatePlayer { KUid = PlayerDataHolder.MainPlayerUid };
            // Two entries in one message, the map id first and then the floor; the assertion below
            // reads the floor as CurMapId and the map id 4 as CurServerMapId.
            update.Players.Add(new Proto_PlayerInfo { Type = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAPID, MapId = 4 });
            update.Players.Add(new Proto_PlayerInfo { Type = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FLOOR, Floor = 1003 });
            game.Push(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, update);

            Assert.True(RunUntil(() => MapManager.instance.currentFloor == 1003));
            var map = GameManagerHotfix.instance.mapProcesser;
            Assert.Equal((1003, 4, true), (map.CurMapId, map.CurServerMapId, map.warpCompleted));
            // The width read back from the loaded map data shows that the file written above was
            // the one loaded.
            Assert.Equal(2, MapManager.instance.currentMapData.width);
            login.Close();
        }

        [Fact]
        public void ThePlayersFigureRidesTheSkinTheServerGivesAndGetsOffAtNone()
        {
            var login = GameWorld.Enter("13800000000", "secret");
            Assert.True(RunUntil(() => Manager<PlayerManager>.Instance.playerEntity != null));
            // Ride skin 1 is the placeholder figure 100001.
            writeTable("other_tbridepetskinconfig", new object[] { 1, 100001, 0, 0, "", "", 0 });
            var player = Manager<PlayerManager>.Instance.playerEntity;
            // Resends the player's own object, with the same figure and tile, so that only the
            // ride skin and halo change between calls.
            void update(int rideSkin, int halo = 0)
            {
                var update = new Proto_SC_UpdateObj();
                update.Objs.Add(new Proto_ObjData { Type = (int)CHAROBJ_TYPE.OBJTYPE_CHARA, Char = new Proto_Obj_Char
                    { Index = PlayerDataHolder.playerData.objindex, Grano = 100001, X = player.location.x, Y = player.location.y, Rideskin = rideSkin, Rolehalo = halo } });
                game.Push(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, update);
            }
            update(1);
            Assert.True(RunUntil(() => player.DisplaySys.GetRideRenderSystem() != null));
            // Ride skin 0 removes the ride render system again.
            update(0);
            Assert.True(RunUntil(() => player.DisplaySys.GetRideRenderSystem() == null));
            // The role's halo (a picture of 100 or more: the placeholder figure) shows under him, and goes at none.
            update(0, 100001);
            Assert.True(RunUntil(() => player.DisplaySys.GetCurHaloId() == 100001));
            update(0);
            Assert.True(RunUntil(() => player.DisplaySys.GetCurHaloId() == 0));
            login.Close();
        }
    }
}
