/*
 * Writes small floors, a route graph and config tables as files, loads them through MapManager,
 * PathFinder and the config layer, and checks routes, A* paths, minimap pixels, tile sprites and
 * route arrows. A floor must be loaded with LoadFloor after its file is written. writeTable and
 * writeGraph save the shipped file before overwriting it, and Dispose calls restoreTables after
 * every test to write those files back and drop the cached copies.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Battle
{
    public class MapPathTests : System.IDisposable
    {
        public void Dispose() => restoreTables();

        // A floor file as MapData reads it: width, height, hit bytes (0 walkable), event bytes.
        internal static void writeFloor(int floor, int width, int height, params (int x, int y)[] walls)
        {
            string path = MapManager.GetMapFileNameByFloor(0, PlayerDataHolder.serverNumber, floor);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var hit = new byte[width * height];
            // Cells are stored row-major, so a wall at (1,2) on a width-3 floor sets hit[2 * 3 +
            // 1] = hit[7]. An index past the end throws, and an x of width or more marks a cell on
            // the next row.
            foreach (var (x, y) in walls)
                hit[y * width + x] = 1;
            using var writer = new BinaryWriter(File.Create(path));
            writer.Write(width);
            writer.Write(height);
            writer.Write(hit);
            writer.Write(new byte[width * height]);
        }

        // Floor 1001 is open; floor 1002 is cut in two by the wall column x = 1; a warp joins
        // (1001,2,2) to (1002,0,0).
        internal static PathFinder twoFloors()
        {
            // Walls at (1,0), (1,1) and (1,2) fill column x = 1 of floor 1002, so only cells with
            // x = 0 are reachable from the warp exit at (1002,0,0).
            writeFloor(1001, 3, 3);
            writeFloor(1002, 3, 3, (1, 0), (1, 1), (1, 2));
            MapManager.instance.LoadFloor(1001);
            return new PathFinder { graphDataPath = writeGraph((1001, 2, 2), (1002, 0, 0)) };
        }

        // The route graph (map/graph.bytes of the client resources) of one warp from a point to another; the shipped
        // file is kept until restoreTables puts it back.
        internal static string writeGraph((int floor, int x, int y) from, (int floor, int x, int y) to)
        {
            string graph = Path.Combine(GlobalDefine.ClientResourcePath, "map", "graph.bytes");
            // Only the first write to a path saves the shipped bytes, so repeated calls keep the
            // shipped content; a null entry makes restoreTables delete the written file instead.
            if (!shippedGraphs.ContainsKey(graph))
                shippedGraphs[graph] = File.Exists(graph) ? File.ReadAllBytes(graph) : null;
            using (var writer = new BinaryWriter(File.Create(graph)))
            {
                // Layout: an int node count of 2, then floor, x and y of each node as ushorts,
                // then an int 1, the node indices 0 and 1 as ushorts, and a final int 0.
                writer.Write(2);
                foreach (var p in new[] { from, to })
                {
                    writer.Write((ushort)p.floor);
                    writer.Write((ushort)p.x);
                    writer.Write((ushort)p.y);
                }
                writer.Write(1);
                writer.Write((ushort)0);
                writer.Write((ushort)1);
                writer.Write(0);
            }
            return graph;
        }

        [Fact]
        public void RouteCrossesTheWarpToAnotherFloor()
        {
            // The route lists the start, the warp entry, the cell where the warp lands and the
            // goal, not every tile walked between them.
            var path = twoFloors().GeneratePath(new MapPoint(1001, 0, 0), new MapPoint(1002, 0, 2));
            Assert.Equal(new[] { new MapPoint(1001, 0, 0), new MapPoint(1001, 2, 2), new MapPoint(1002, 0, 0), new MapPoint(1002, 0, 2) }, path);
            Assert.True(PathFinder.CanWarpFromAToB(new MapPoint(1001, 2, 2), new MapPoint(1002, 0, 0)));
        }

        [Fact]
        public void WalledOffOrMissingTargetsHaveNoRoute()
        {
            var finder = twoFloors();
            // (1002,2,2) lies right of the wall column, and the only way onto floor 1002 lands
            // left of it, so the route is empty rather than null.
            Assert.Empty(finder.GeneratePath(new MapPoint(1001, 0, 0), new MapPoint(1002, 2, 2)));
            // No file exists for floor 1003; a default MapPoint used as the start also gives an
            // empty route.
            Assert.False(finder.CanReach(new MapPoint(1001, 0, 0), new MapPoint(1003, 0, 0)));
            Assert.Empty(finder.GeneratePath(new MapPoint(), new MapPoint(1001, 1, 1)));
            // The graph's only link runs from 1001 to 1002, so the reverse warp is refused.
            Assert.False(PathFinder.CanWarpFromAToB(new MapPoint(1002, 0, 0), new MapPoint(1001, 2, 2)));
        }

        [Fact]
        public void AStarWalksAroundWallsAndDoesNotCutCorners()
        {
            // Walls at (1,0) and (1,1) leave row y = 2 as the only way from the left column to the
            // right.
            writeFloor(1002, 3, 3, (1, 0), (1, 1));
            MapManager.instance.LoadFloor(1002);
            // The result leaves out the start cell and moves only between side neighbours: from
            // (0,1) it goes to (0,2) and does not cut diagonally past the wall corner at (1,1).
            var path = MapManager.instance.AStar.FindPath(new Vector2Int(0, 0), new Vector2Int(2, 0));
            Assert.Equal(new List<Vector2Int> { new(0, 1), new(0, 2), new(1, 2), new(2, 2), new(2, 1), new(2, 0) }, path);
            // A wall cell as the goal gives null, where PathFinder gives an empty route.
            Assert.Null(MapManager.instance.AStar.FindPath(new Vector2Int(0, 0), new Vector2Int(1, 1)));
        }
    
        static readonly Dictionary<string, byte[]> shippedTables = new Dictionary<string, byte[]>();
        static readonly Dictionary<string, byte[]> shippedGraphs = new Dictionary<string, byte[]>();

        // A table file as the config bundle holds it: the row count, then the rows' values (ints, floats, texts).
        // The shipped file is kept until restoreTables puts it back.
        internal static void writeTable(string name, params System.Array[] rows)
        {
            string path = Path.Combine(EngineHost.AssetRoot, "assets/res/config/excelgeneral", name + ".bytes");
            // File.ReadAllBytes throws if the table file is missing, so the named table must
            // already exist.
            if (!shippedTables.ContainsKey(name))
                shippedTables[name] = File.ReadAllBytes(path);
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                // For example, rows { 1, 1002, 1001, 2, 0 } write an int 1 and then five ints, and
                // no rows writes just an int 0. Any value that is not a string or a float is
                // unboxed to int, which throws for any other boxed type.
                writer.Write(rows.Length);
                foreach (var row in rows)
                    foreach (object value in row)
                        if (value is string text)
                        {
                            writer.Write(System.Text.Encoding.UTF8.GetByteCount(text));
                            writer.Write(System.Text.Encoding.UTF8.GetBytes(text));
                        }
                        else if (value is float real)
                            writer.Write(real);
                        else
                            writer.Write((int)value);
            }
            forgetTable(name, path);
        }

        // The tables (and the route graph) the tests wrote are the shipped ones again.
        internal static void restoreTables()
        {
            foreach (var table in shippedTables)
            {
                string path = Path.Combine(EngineHost.AssetRoot, "assets/res/config/excelgeneral", table.Key + ".bytes");
                File.WriteAllBytes(path, table.Value);
                forgetTable(table.Key, path);
            }
            shippedTables.Clear();
            foreach (var graph in shippedGraphs)
                if (graph.Value == null)
                    File.Delete(graph.Key);
                else
                    File.WriteAllBytes(graph.Key, graph.Value);
            shippedGraphs.Clear();
        }

        static void forgetTable(string name, string path)
        {
            // A table that an earlier test read is read again: the loaded assets, the engine's copy and the table go.
            var hidden = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            ((System.Collections.IDictionary)typeof(EngineHost).GetField("assetCache", System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Static).GetValue(null)).Remove((path, typeof(TextAsset)));
            foreach (string cache in new[] { "loaded", "loadedKeys" })
                ((System.Collections.IDictionary)typeof(ResourceManager).GetField(cache, hidden).GetValue(ResourceManager.Instance)).Clear();
            // The field name is the table name after its first underscore, matched ignoring case,
            // so "map_tbwarpconfig" gives "tbwarpconfig"; if no field matches, ?. skips the reset.
            typeof(cfg.ConfigManager).GetField(name.Substring(name.IndexOf('_') + 1), hidden | System.Reflection.BindingFlags.IgnoreCase)
                ?.SetValue(Manager<cfg.ConfigManager>.Instance, null);
        }

        [Fact]
        public void MiniMapDrawsTheFloorsGroundWallsAndWarps()
        {
            writeTable("map_tbworldmapinfoconfig");
            writeTable("map_tbwarpconfig", new[] { 1, 1002, 1001, 2, 0 });
            writeFloor(1001, 3, 2, (0, 1));
            MapManager.instance.LoadFloor(1001);
            var minimap = Manager<MiniMapManager>.Instance;
            minimap.MiniMapGenerator.DrawMiniMap(MAP_MIN_TYPE.MINI);
            var texture = minimap.MiniMapGenerator.miniMapTextureToDraw;
            Assert.Equal((3, 2), (texture.width, texture.height));
            // Map row y is drawn as texture row height - 1 - y: the warp at map (2,0) is the red
            // pixel (2,1), and the wall at map (0,1) is pixel (0,0), which differs from the ground
            // pixels.
            Assert.Equal(Color.red, texture.GetPixel(2, 1));
            Assert.NotEqual(texture.GetPixel(1, 1), texture.GetPixel(0, 0));
            Assert.Equal(texture.GetPixel(1, 1), texture.GetPixel(1, 0));
            Assert.True(MapManager.instance.IsWarpPoint(2, 0));
            Assert.False(MapManager.instance.IsWarpPoint(0, 2));
        }
    
        [Fact]
        public void TileSpritesComeFromTheFloorsAtlasAndACancelledRequestGetsNone()
        {
            writeFloor(1001, 3, 3);
            MapManager.instance.LoadFloor(1001);
            Sprite got = null;
            bool cancelledCalled = false;
            // Both requests are made before any frame runs, so cancelling tile 18 through its
            // handle stops its callback before it can fire.
            MapManager.instance.LoadTileSprite(17, sprite => got = sprite);
            int handle = MapManager.instance.LoadTileSprite(18, sprite => cancelledCalled = true);
            MapManager.instance.RemoveTileLoadHandle(handle);
            // The engine is stepped until the sprite arrives or 30 steps pass; if it never comes,
            // got.name fails with a null reference.
            for (int i = 0; i < 30 && got == null; i++)
                EngineHost.Step();
            Assert.Equal("17", got.name);
            Assert.False(cancelledCalled);
        }
    
        [Fact]
        public void RouteArrowsFollowTheWalkAndGoWithIt()
        {
            writeFloor(1001, 8, 8);
            MapManager.instance.LoadFloor(1001);
            var path = MapManager.instance.AStar.FindPath(new Vector2Int(0, 0), new Vector2Int(0, 5));
            MapManager.instance.SetPathNavigate(path);
            var nodes = MapManager.instance.transform.Find("PathNodes");
            Assert.Equal(4, nodes.childCount); // every fourth tile gets no arrow
            int onMap() => Enumerable.Range(0, nodes.childCount).Count(i => nodes.GetChild(i).gameObject.activeInHierarchy
                && MapManager.instance.curCameraRect.Contains(nodes.GetChild(i).position));
            Assert.Equal(4, onMap());
            MapManager.instance.SetPathNavigate(null);
            Assert.Equal(0, onMap());
        }
    }
}
