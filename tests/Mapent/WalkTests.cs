/*
 * Tests CharacterEntity walking on a small floor that writeFloor writes and the constructor loads.
 * Covered are following a path, refused walks, stopping and aborting, saved requests, following a
 * leader, crossing to another floor through a warp, and the walk message the player sends.
 * character assembles an entity the way its prefab would. frames advances both the UI beat and
 * EngineHost until a condition holds. Dispose calls restoreTables after each test.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;
using static Tests.Battle.MapPathTests;

namespace Tests.Mapent
{
    [Collection("Engine")]
    public class WalkTests : IDisposable
    {
        public void Dispose() => restoreTables();

        // A map character as its prefab holds it: the entity with its figure below it.
        static CharacterEntity character(string name, Vector2Int at)
        {
            var go = new GameObject(name);
            var body = new GameObject("Character");
            body.AddComponent<SpriteRenderer>();
            body.transform.SetParent(go.transform, false);
            var entity = go.AddComponent<CharacterEntity>();
            // Private fields that the prefab would fill are set through reflection before Init, so
            // Init finds them set; VariantEffects gets an empty array.
            typeof(CharacterEntity).GetField("characterObj", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(entity, body);
            typeof(CharacterEntity).GetField("VariantEffects", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(entity, new EffectEntity[0]);
            // Init, OnSpawned and SetLocation run in the same order as a spawn from the pool.
            entity.Init();
            entity.OnSpawned();
            entity.SetLocation(at);
            return entity;
        }

        // Frames of 0.1 s until the condition holds (a walk of 4 tiles a second takes 3 a tile).
        static bool frames(Func<bool> done, int max = 200)
        {
            // The condition is checked before every frame, so a true condition costs no frame; 200
            // frames are 20 s of game time.
            for (int i = 0; i < max && !done(); i++)
            {
                UIBaseConfiger.UpdateBeat.Dispatch(0.1f);
                EngineHost.Step(0.1f);
            }
            // Checked once more after the loop, so a run that used up max frames returns false.
            return done();
        }

        public WalkTests()
        {
            EngineHost.Reset();
            // Floor 1001: 5 by 5 with a wall x = 1 from y = 0 to 3, so (0,0) to (2,0) goes round it.
            writeFloor(1001, 5, 5, (1, 0), (1, 1), (1, 2), (1, 3));
            MapManager.instance.LoadFloor(1001);
        }

        [Fact]
        public void ACharacterWalksItsPathTileByTileAndHearsItArrived()
        {
            var walker = character("Walker", new Vector2Int(0, 0));
            var shown = new List<List<Vector2Int>>();
            walker.walkSys.OnPathNodesChange.Add((id, nodes) => shown.Add(nodes));
            var result = (reached: false, error: EWalkError.None, called: 0);
            // MoveTo returns a request id, nonzero when the walk starts, and the callback counts
            // its own calls so the test can tell a single call from a repeated one.
            int id = walker.MoveTo(new Vector2Int(2, 0), (ok, error) => result = (ok, error, result.called + 1));

            Assert.NotEqual(0, id);
            Assert.True(walker.walkSys.IsMoving);
            Assert.True(frames(() => result.called > 0));
            // The first path shown ends on the target, and the second notice, at arrival, carries
            // null.
            Assert.Equal(new Vector2Int(2, 0), shown[0][shown[0].Count - 1]);
            Assert.Equal((true, EWalkError.Success, 1), result);
            Assert.Equal(new Vector2Int(2, 0), walker.location);
            Assert.False(walker.walkSys.IsMoving);
            Assert.Null(shown[1]);
        }

        [Fact]
        public void AWalkThatCannotStartSaysWhy()
        {
            var walker = character("Walker", new Vector2Int(0, 0));
            var errors = new List<EWalkError>();
            Action<bool, EWalkError> heard = (ok, error) => errors.Add(error);

            // Each refused walk returns 0 and reports at once: (1,1) is wall, so
            // TargetCannotReach; (0,0) is the walker's own tile, so HaveAtTarget; a frozen walker
            // gets StateWrong.
            Assert.Equal(0, walker.MoveTo(new Vector2Int(1, 1), heard));
            Assert.Equal(0, walker.MoveTo(new Vector2Int(0, 0), heard));
            walker.walkSys.FreezeMove(false);
            Assert.Equal(0, walker.MoveTo(new Vector2Int(0, 4), heard));
            // Unfrozen again so the walker is left in a usable state.
            walker.walkSys.UnFreezeMove();
            Assert.Equal(new[] { EWalkError.TargetCannotReach, EWalkError.HaveAtTarget, EWalkError.StateWrong }, errors);
            Assert.Equal(new Vector2Int(0, 0), walker.location);
        }

        [Fact]
        public void AStoppedWalkEndsOnTheNextTileAndANewOneAbortsTheOld()
        {
            var walker = character("Walker", new Vector2Int(0, 0));
            var errors = new List<EWalkError>();
            walker.MoveTo(new Vector2Int(0, 4), (ok, error) => errors.Add(error));
            // The second request aborts the first, so Abort is the first error heard.
            walker.MoveTo(new Vector2Int(0, 4), (ok, error) => errors.Add(error));
            UIBaseConfiger.UpdateBeat.Dispatch(0.1f);
            // One beat of walking, then a stop: the walker finishes the tile it started and ends
            // on (0,1) with CustomCancel.
            walker.walkSys.StopMove(false, EWalkError.CustomCancel);
            Assert.True(frames(() => errors.Count == 2));
            Assert.Equal(new[] { EWalkError.Abort, EWalkError.CustomCancel }, errors);
            Assert.Equal(new Vector2Int(0, 1), walker.location);

            // A saved walk goes on later from where the character stands.
            walker.MoveTo(new Vector2Int(0, 4));
            // Returns the running request and stops it; MoveTo on it resumes from (0,1) to (0,4).
            var saved = walker.walkSys.SaveAndStopCurRequest();
            Assert.True(saved.isValid);
            Assert.False(walker.walkSys.IsMoving);
            walker.walkSys.MoveTo(saved);
            Assert.True(frames(() => !walker.walkSys.IsMoving));
            Assert.Equal(new Vector2Int(0, 4), walker.location);
            // With no walk running, the request returned is invalid.
            Assert.False(walker.walkSys.SaveAndStopCurRequest().isValid);
        }

        [Fact]
        public void AFollowerStepsOntoTheTilesItsLeaderLeaves()
        {
            var leader = character("Leader", new Vector2Int(0, 4));
            var follower = character("Follower", new Vector2Int(0, 3));
            // The follower starts one tile behind the leader.
            follower.StartFollow(leader);
            // A follower does not walk on its own.
            Assert.Equal(0, follower.MoveTo(new Vector2Int(4, 4)));

            leader.MoveTo(new Vector2Int(3, 4));
            // The leader walks three tiles east, and the follower steps onto each tile he leaves,
            // ending at (2,4), one tile behind his end point (3,4).
            Assert.True(frames(() => !leader.walkSys.IsMoving && follower.location == new Vector2Int(2, 4)));
            Assert.Equal(new Vector2Int(3, 4), leader.location);

            follower.StopFollow();
            leader.MoveTo(new Vector2Int(4, 4));
            Assert.True(frames(() => !leader.walkSys.IsMoving));
            // After StopFollow the follower stays at (2,4) while the leader moves on.
            Assert.Equal(new Vector2Int(2, 4), follower.location);
        }

        [Fact]
        public void AWalkToAnotherFloorEndsOnTheWarpAndGoesOnWhenThatFloorIsLoaded()
        {
            // Floor 1002 is open; a warp joins (1001,4,4) to (1002,0,0).
            writeFloor(1002, 3, 3);
            writeGraph((1001, 4, 4), (1002, 0, 0));
            var walker = character("Walker", new Vector2Int(0, 4));
            bool? reached = null;
            walker.walkSys.MoveTo(new MapPoint(1002, 2, 2), (ok, error) => reached = ok);

            // On a walk to another floor the walker stops on the warp tile (4,4) and waits,
            // without calling back yet.
            Assert.True(frames(() => walker.walkSys.state == EWalkState.WaitTransport));
            Assert.Equal(new Vector2Int(4, 4), walker.location);
            Assert.Null(reached);

            // The server moves the player onto the next floor's warp tile, and that floor is loaded.
            walker.CorrectLocation(new Vector2Int(0, 0));
            MapManager.instance.LoadFloor(1002);
            Assert.True(frames(() => reached != null));
            Assert.True(reached);
            Assert.Equal(new Vector2Int(2, 2), walker.location);
        }

        [Fact]
        public void ThePlayerSendsHisPathToTheServer()
        {
            using var server = new GameServerStandIn();
            var net = Manager<NetManager>.Instance;
            Assert.True(net.Connect("127.0.0.1", server.Port));
            try
            {
                var player = character("Player", new Vector2Int(0, 0));
                // Only a player's walk is sent to the server.
                player.isPlayer = true;
                player.MoveTo(new Vector2Int(0, 2));
                byte[] body = null;
                // Polls up to 500 times with 5 ms sleeps; Received is read under its lock because
                // the server fills it from its own thread.
                for (int i = 0; i < 500 && body == null; i++)
                {
                    Thread.Sleep(5);
                    lock (server.Received) body = server.Received.Find(r => r.Key == LSSPROTO.LSSPROTO_WALK_FUNC).Value;
                }
                var walk = Proto_CS_Walk.Parser.ParseFrom(body);
                // The message carries the start tile (0,0), the direction string as sent, and
                // floor 1001.
                Assert.Equal((0, 0, "ee", 1001), (walk.X, walk.Y, walk.Direction, walk.Floor));
            }
            finally
            {
                // Closed in finally, so a failed assertion still leaves NetManager free for later
                // tests.
                net.Close();
            }
        }
    }
}
