/*
 * Exercises map figures and their helpers on an engine reset per test. Covered are the frame
 * animator reading animation data written into the client resource folder, pooled item entities,
 * halo reuse in EffectFactory, UIEventTrigger click listeners, and MapManager's camera and click
 * marker. animatedFigure swaps the shipped animation files for a one-action animation and keeps
 * the shipped bytes in static fields. Dispose writes those bytes back and starts ExternalAbManager
 * again, so later tests read the shipped data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests.Mapent
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which these tests need because they
    /// share the engine's static state.
    /// </summary>
    [Collection("Engine")]
    public class EntityTests : IDisposable
    {
        const uint AnimId = 100002;
        static string animDir => Path.Combine(GlobalDefine.ClientResourcePath, "animdata");
        /// <summary>
        /// Static so Dispose on the test instance can reach bytes stored by the static
        /// animatedFigure; null means nothing was swapped.
        /// </summary>
        static byte[] shippedInfo, shippedData;

        // The animation data that the client ships comes back for the tests after these.
        public void Dispose()
        {
            Tests.Battle.MapPathTests.restoreTables();
            // A test that never built an animated figure has nothing to put back.
            if (shippedInfo == null)
                return;
            File.WriteAllBytes(Path.Combine(animDir, "animdatainfo.bin"), shippedInfo);
            File.WriteAllBytes(Path.Combine(animDir, "animdata.bin"), shippedData);
            // Cleared so a later Dispose does not write the files again.
            shippedInfo = shippedData = null;
            ExternalAbManager.Destroy();
            // Destroy followed by Init makes the manager read the restored files instead of
            // keeping the test animation.
            ExternalAbManager.Init();
        }

        // Animation AnimId as the client resources hold it: one action (Walk) facing LeftUp and
        // Left, 4 frames over 400 ms; the frame after the first carries attack sound 7.
        static void writeAnimation()
        {
            string dir = animDir;
            Directory.CreateDirectory(dir);
            using (var info = new BinaryWriter(File.Create(Path.Combine(dir, "animdatainfo.bin"))))
            {
                info.Write(1);
                info.Write(AnimId);
                info.Write(0u);
            }
            using var data = new BinaryWriter(File.Create(Path.Combine(dir, "animdata.bin")));
            // Each count comes before the records it covers: one action, then the two directions
            // of that action.
            data.Write((short)1);
            data.Write((ushort)ActionType.Walk);
            data.Write((short)2);
            foreach (var direction in new[] { Direction.LeftUp, Direction.Left })
            {
                data.Write((ushort)direction);
                data.Write(400u);
                data.Write(4u);
                for (uint k = 0; k < 4; k++)
                {
                    data.Write(k + 1);
                    // The four frames carry sounds 0, 7, 0, 0, so the play test sees None, Sound,
                    // None, None from OnFrameChanged.
                    data.Write((ushort)(k == 1 ? 7 : 0));
                }
            }
            data.Write(0.5f);
            data.Write(0.1f);
            data.Write((ushort)80);
            data.Write((ushort)120);
        }

        static AnimatorBaseEntity animatedFigure()
        {
            // Both tables are written before ExternalAbManager restarts, and restoreTables in
            // Dispose puts them back.
            Tests.Battle.MapPathTests.writeTable("acessory_tbaccessoryconfig");
            Tests.Battle.MapPathTests.writeTable("other_tbanimatormirrorconfig");
            // The order matters: the manager is stopped, the shipped files are saved before
            // writeAnimation overwrites them, and Init comes last so it loads the new files.
            ExternalAbManager.Destroy();
            shippedInfo = File.ReadAllBytes(Path.Combine(animDir, "animdatainfo.bin"));
            shippedData = File.ReadAllBytes(Path.Combine(animDir, "animdata.bin"));
            writeAnimation();
            ExternalAbManager.Init();
            var go = new GameObject("Figure");
            go.AddComponent<Image>();
            var figure = new AnimatorBaseEntity(go);
            figure.Animator.SetAnimId(AnimId);
            return figure;
        }

        static void frames(int count, float deltaTime = 0.1f)
        {
            for (int i = 0; i < count; i++)
                UIBaseConfiger.UpdateBeat.Dispatch(deltaTime);
        }

        [Fact]
        public void AnimatorStepsFramesAndStopsAOnceOnlyActionOnItsLastFrame()
        {
            EngineHost.Reset();
            var animator = animatedFigure().Animator;
            var events = new List<string>();
            animator.OnFirstFrame += () => events.Add("first");
            animator.OnLastFrame += () => events.Add("last");
            animator.OnFrameChanged += sound => events.Add(sound.ToString());

            // A once-only play (loop false) of Walk facing LeftUp.
            animator.Play(ActionType.Walk, Direction.LeftUp, false, true);
            frames(5);

            // Trace over five beats of 0.1 s: OnFirstFrame fires, one OnFrameChanged follows per
            // frame (sound 7 on the second maps to Sound), then OnLastFrame fires and the action
            // stops on its last frame.
            Assert.Equal(new[] { "first", "None", "Sound", "None", "None", "last" }, events);
            Assert.False(animator.IsPlaying);
            Assert.True(animator.IsLastFrame);
        }

        [Fact]
        public void ALoopingActionStartsOverAndARightFacingOneIsTheLeftOneMirrored()
        {
            EngineHost.Reset();
            var figure = animatedFigure();
            var animator = figure.Animator;
            int firsts = 0;
            animator.OnFirstFrame += () => firsts++;

            // Right is not in the data, so the animator plays Left and the render system flips it
            // on X.
            animator.Play(ActionType.Walk, Direction.Right, true, true);
            frames(8);

            Assert.True(animator.IsPlaying);
            // Trace of eight beats of 0.1 s over a 400 ms loop: one first frame at the start and
            // one at each restart, after four and after eight beats, giving 3.
            Assert.Equal(3, firsts);
            Assert.True(figure.renderSys.FlipX);
            // An action the data does not hold plays nothing.
            animator.Play(ActionType.Jump, Direction.Left, true, true);
            Assert.False(animator.IsPlaying);
        }

        [Fact]
        public void APooledEntityIsTornDownOnDespawnAndCanBeSetUpAgain()
        {
            EngineHost.Reset();
            var go = new GameObject("Item");
            go.AddComponent<SpriteRenderer>();
            var item = go.AddComponent<ItemEntity>();
            // Runs the spawn cycle twice, so the second Init and OnSpawned work on an item that
            // was already despawned once.
            for (int use = 0; use < 2; use++)
            {
                item.Init();
                item.OnSpawned();
                item.SetLocation(new Vector2Int(3, 4));
                item.data = new ItemEntityData { name = "stone", x = 3, y = 4 };
                Assert.NotNull(item.GetSystem<RenderSystem>());
                Assert.Equal(new Vector2Int(3, 4), item.location);
                Assert.Equal("stone", item.GetDescription());
                item.OnDespawned();
                // Despawning drops the render system and gameObjectSys, and the next cycle must
                // build them anew.
                Assert.Null(item.GetSystem<RenderSystem>());
                Assert.Null(item.gameObjectSys);
            }
        }

        [Fact]
        public void HalosOfAnIdAreReusedOnceRecycled()
        {
            EngineHost.Reset();
            // A prefab exists for halo 3 only, so id 4 below has nothing to load.
            string view = Path.Combine(EngineHost.AssetRoot, "assets/res/prefabs/effect/halo/halo_3.prefab");
            Directory.CreateDirectory(Path.GetDirectoryName(view));
            File.WriteAllText(view, "Halo_3 SpriteRenderer+SimpleFrameAnim\n");
            var factory = Manager<EffectFactory>.Instance;

            var halo = factory.GetHaloEffect(3);
            Assert.NotNull(halo.gameObject);
            // A halo still in use is never handed out a second time; a new one is made.
            Assert.NotSame(halo, factory.GetHaloEffect(3));
            factory.RecycleHaloEffect(halo);
            Assert.False(halo.gameObject.activeSelf);
            // Once recycled, the same instance comes back and is switched on again.
            Assert.Same(halo, factory.GetHaloEffect(3));
            Assert.True(halo.gameObject.activeSelf);
            // A halo with no prefab has no instance, and one not made here is not taken back.
            Assert.Null(factory.GetHaloEffect(4).gameObject);
            // Passes as long as recycling a halo the factory did not make does not throw.
            factory.RecycleHaloEffect(new HaloEffect("elsewhere"));
        }

        [Fact]
        public void ClickListenersHearTheClickedObjectUntilRemoved()
        {
            EngineHost.Reset();
            var go = new GameObject("Button");
            int clicks = 0;
            Action<GameObject> listener = clicked => { Assert.Same(go, clicked); clicks++; };
            var trigger = UIEventTrigger.Get(go);
            trigger.AddClickListener(listener);
            // Added twice: one click below still counts once, and one removal silences it, so the
            // listener was held only once.
            trigger.AddClickListener(listener);
            // Get returns the trigger already on the object rather than adding another.
            Assert.Same(trigger, UIEventTrigger.Get(go));
            ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerClickHandler);
            trigger.RemoveClickListener(listener);
            ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerClickHandler);
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void TheViewFollowsThePlayersTileAndTheMarkerShowsWhereHeIsSent()
        {
            EngineHost.Reset();
            var map = MapManager.instance;
            var camera = CameraManager.instance.MainCamera.transform;
            map.DrawMapAtLocation(new Vector2Int(2, 5));
            Assert.Equal(MapManager.LocationToWorldPos(2, 5), (Vector2)camera.position);
            camera.position = Vector3.zero;
            // The same tile again, without the force flag, leaves the camera where the test moved
            // it.
            map.DrawMapAtLocation(new Vector2Int(2, 5));
            Assert.Equal(Vector2.zero, (Vector2)camera.position);
            // The true flag recentres the camera even on an unchanged tile.
            map.DrawMapAtLocation(new Vector2Int(2, 5), true);
            Assert.Equal(MapManager.LocationToWorldPos(2, 5), (Vector2)camera.position);

            // The marker is switched on and placed at the world position of tile (1,1).
            map.SetClickFlagLocation(new Vector2Int(1, 1));
            Assert.True(map.clickFlagGameObject.activeSelf);
            Assert.Equal(MapManager.LocationToWorldPos(1, 1), (Vector2)map.clickFlagTransform.position);
        }
    }
}
