/*
 * Finds routes that can cross maps. Setting graphDataPath reads a binary graph of map points
 * joined by warp edges and weighted edges, keeps copies of the nodes and edges, and records the
 * warp pairs in a static list. Each query rebuilds the graph from those copies and adds the start
 * and end as temporary nodes. It links them to record points and same-area warp points using
 * AStarUtil's map data, then runs Dijkstra. GeneratePath then merges runs of in-map legs so that
 * only waypoints remain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dijkstra.NET.Graph;
using Dijkstra.NET.ShortestPath;
using Newtonsoft.Json;
using UniRx;

public class PathFinder
{
    /// <summary>
    /// Edge tags carried in the graph: 1 marks a link within one map and 2 a warp link. The code
    /// below passes these values as literals.
    /// </summary>
    private const int AstarConnect = 1;
    private const int WarpConnect = 2;

    private Graph<MapPoint, int> m_Graph;
    
    private IDisposable m_LastGenerateAction;
    private readonly object m_GenerateLock = new object();
    
    
    public string graphDataPath {
        get {
            return m_GraphDataPath;
        }
        // Setting the path reloads the graph at once.
        set {
            m_GraphDataPath = value;
            LoadGraph();
        }
    }

    // Map的结构图, 存储的ID为m_NodeIndex
    private Dictionary<MapPoint, UInt32> m_NodeIndexDic = new Dictionary<MapPoint, UInt32>();
    private string m_GraphDataPath;
    /// <summary>
    /// Edges are kept from the file so RestoreGraph can rebuild a clean graph for each query.
    /// m_SingleEdges holds the warp edges and m_DoubleEdges the weighted ones.
    /// </summary>
    private List<EdgeInfo> m_SingleEdges = new List<EdgeInfo>();
    private List<EdgeInfo> m_DoubleEdges = new List<EdgeInfo>();
    private List<UInt32> m_RecordPointIndexs = new List<UInt32>();
    private AStarUtil astarUtil = new AStarUtil();

    /// <summary>
    /// Static and rebuilt by every LoadGraph, so all PathFinder instances see the warp pairs of the
    /// last graph loaded.
    /// </summary>
    private static List<MapWarpInfo> s_MapWarpInfos = new List<MapWarpInfo>();

    /// <summary>
    /// 传送记录点
    /// </summary>
    public static MapPoint[] recordPoints { get; } = new MapPoint[]
    {
        new MapPoint(1000, 141, 148),
        new MapPoint(1000, 63, 79),
        new MapPoint(1000, 242, 100),
        new MapPoint(1000, 72, 123),
        new MapPoint(1000, 162, 130),
        new MapPoint(1000, 233, 78)
    };

    public static int[] bigMapIndex = new int[] { 100, 300, 400, 30001, 30002, 33298, 33000, 43000 };

    private struct EdgeInfo
    {
        public uint from;
        public uint to;
        public int distance;
    }


    #region 图

    private bool LoadGraph() {
        m_Graph = null;
        m_NodeIndexDic.Clear();
        m_SingleEdges.Clear();
        m_DoubleEdges.Clear();
        m_RecordPointIndexs.Clear();
        // Stored data is cleared before this check, so a missing file leaves m_Graph null and
        // nothing to search.
        if (!File.Exists(graphDataPath)) //图数据不存在
        {
            return false;
        }
        
        m_Graph = new Graph<MapPoint, int>();

        s_MapWarpInfos.Clear();
          
        UInt32 index;  
  
        // File layout: an int node count, then mapIndex, x and y as UInt16 for each node. Next
        // comes an int warp-edge count with from and to as UInt16 (cost 1, tag 2). Last comes an
        // int weighted-edge count with from, to and distance as UInt16 (tag 1).
        using (BinaryReader reader1 = new BinaryReader(File.OpenRead(m_GraphDataPath))) {
            int count = reader1.ReadInt32();
            for (ushort i = 0; i < count; ++i)
            {
                MapPoint point = new MapPoint();//需要存储到图结构中的节点
                point.mapIndex = reader1.ReadUInt16();
                point.x = reader1.ReadUInt16();
                point.y = reader1.ReadUInt16();
                // Edge records pass their UInt16 indices straight to Connect, so they must equal
                // the keys AddNode returns here in file order.
                index = m_Graph.AddNode(point);
                m_NodeIndexDic[point] = index;//存储地图坐标点和图结构中的索引
            }

            count = reader1.ReadInt32();
            for (ushort i = 0; i < count; ++i)
            {
                UInt16 from_32 = reader1.ReadUInt16();
                UInt16 to_32 = reader1.ReadUInt16();

                EdgeInfo temp = new EdgeInfo();
                temp.from = from_32;
                temp.to = to_32;
                temp.distance = 1;
                m_SingleEdges.Add(temp);
                // An index with no node makes the indexer throw. That pair is logged and left out
                // of the warp list, but Connect is still called for it.
                try
                {
                    MapWarpInfo info = new MapWarpInfo();
                    info.from = m_Graph[from_32].Item;
                    info.to = m_Graph[to_32].Item;
                    s_MapWarpInfos.Add(info);
                }
                catch
                {
                    UnityEngine.Debug.LogError($"from {from_32}  to {to_32}");
                }

                m_Graph.Connect(from_32, to_32, 1, 2);
            }
            //重生点
            count = reader1.ReadInt32();
            for (ushort i = 0; i < count; ++i)
            {
                UInt16 from_32 = reader1.ReadUInt16();
                UInt16 to_32 = reader1.ReadUInt16();
                UInt16 distance = reader1.ReadUInt16();

                EdgeInfo temp = new EdgeInfo();
                temp.from = from_32;
                temp.to = to_32;
                temp.distance = distance;
                m_DoubleEdges.Add(temp);
                m_Graph.Connect(from_32, to_32, distance, 1);
            }

        }

        //存储传送记录点信息
        foreach (var info in recordPoints)
        {
            // Record points absent from the graph are skipped and get no link from the start.
            if (m_NodeIndexDic.TryGetValue(info, out index)) {
                m_RecordPointIndexs.Add(index);
            }
        }
    
        return true;
    }

    /// <summary>
    /// 移除数据
    /// </summary>
    private void RestoreGraph() {
        // A fresh graph drops the previous query's temporary nodes and links. Nodes are re-added
        // in the dictionary's enumeration order while the saved edges reuse the keys from
        // LoadGraph, so that order must reproduce those keys.
        m_Graph = new Graph<MapPoint, int>();
        foreach (var point in m_NodeIndexDic.Keys)
        {
            m_Graph.AddNode(point);
        }

        foreach (var edge in m_SingleEdges)
        {
            m_Graph.Connect(edge.from, edge.to, edge.distance, 2);
        }

        foreach (var edge in m_DoubleEdges)
        {
            m_Graph.Connect(edge.from, edge.to, edge.distance, 1);
        }
    }

    #endregion

    #region 算法(请注意!!!寻路过程中是不喜欢重复填数据的, 因此在这些函数中添加了RestoreGraph)
    public List<MapPoint> GeneratePath(MapPoint sp, MapPoint ep)
    {
        List<MapPoint> result  = new List<MapPoint >();

        if (!sp.IsValid() || !ep.IsValid())
        {
            return result;
        }

        RestoreGraph();
        if (m_Graph == null)
        {
            return result;
        }

        // Start and end become new nodes even when they coincide with graph points; buildConnect
        // links such matches with cost 1.
        var startIndex = m_Graph.AddNode(sp);
        var endIndex = m_Graph.AddNode(ep);
        //将这两个新建的点接入导航图
        if (!buildConnect(sp, ep, startIndex, endIndex))
        {
            return result;
        }

        ShortestPathResult path = m_Graph.Dijkstra(startIndex, endIndex);
        if (path.IsFounded)
        {
            var enumer = path.GetPath();
            Node<MapPoint, int> from = null;
            int connect = -1;
            // Consecutive tag-1 edges are merged by dropping the point between them. For example,
            // S -1-> W -1-> E yields [S, E], while S -1-> W -2-> V -1-> E yields [S, W, V, E]. A
            // missing edge counts as tag 2, so the leg that follows it is not merged.
            foreach (var point in enumer)
        {
            var to = m_Graph[point] as Node<MapPoint, int>;
            if (from != null)
            {
                Edge<MapPoint, int> edge = default;
                if (from.TryGetEdge(to, out edge))
                {
                    if (connect == 1 && edge.Item == 1)
                    {
                        result.RemoveAt(result.Count - 1);
                    }
                    connect = edge.Item;
                }
                else
                {
                    connect = 2;
                }
            }
            from = to;
            result.Add(to.Item);
        }

        return result;
        }

    return result;
    }
    
    public bool CanReach(MapPoint sp, MapPoint ep)
    {
        if (!sp.IsValid() || !ep.IsValid() || m_Graph == null)
        {
            return false;
        }

        RestoreGraph();
        if (m_Graph == null)
        {
            return false;
        }

        var startIndex = m_Graph.AddNode(sp);
        var endIndex = m_Graph.AddNode(ep);
        //将这两个新建的点接入导航图
        if (!buildConnect(sp, ep, startIndex, endIndex))
        {
            return false;
        }

        ShortestPathResult path = m_Graph.Dijkstra(startIndex, endIndex);
        return path.IsFounded;
    }
    #endregion


    #region 初始化图的关系
    
    /// <summary>
    /// 创建大地图链接
    /// </summary>
    /// <param name="startP"></param>
    /// <param name="endP"></param>
    /// <param name="xKey"></param>
    /// <param name="yKey"></param>
    /// <returns></returns>
    public bool buildConnect(MapPoint startP, MapPoint endP, UInt32 xKey, UInt32 yKey )
    {
        AstarDataItem startStarData;
        AstarDataItem endStarData;
        // Fails when the start or end map has no data file.
        if (!astarUtil.TryGetAStar(startP.mapIndex, endP.mapIndex, out startStarData, out endStarData))
        {
            return false;
        }

        MonoSingleton<MapManager>.instance.SetCurrentWarpPointsWalkable(true);

        //如果起点和结束点在同一张地图上
        //且起点和终点在同一个连通块上(连通块请参看思路.txt), 那么我们可以采用直线的链接
        bool startPJumpToEnd = false;//开始点是否直接跳转到endp
        // Costs are flat, not distances: 1 joins identical points and 10 joins points in one
        // connected area. When start and end share an area, only the direct edge is added and the
        // links below are skipped. Identical points get a cost-1 edge and still get those links.
        if (startP.mapIndex == endP.mapIndex)
        {
            if (startP.Equals(endP)) {
                m_Graph.Connect(xKey, yKey, 1, 1);
            }
            else if (startStarData.mapData.IsSameArea(startP.x, startP.y, endP.x, endP.y))
            {
                startPJumpToEnd = true;
                m_Graph.Connect(xKey, yKey, 10, 1);
            }
        }

        if (!startPJumpToEnd)
        {
            //起点连接记录点
            foreach (var recordIndex in m_RecordPointIndexs)
            {
                // Every record point is linked from the start at cost 10 with tag 2, whatever map
                // it is on.
                m_Graph.Connect(xKey, recordIndex, 10, 2);
            }

            //起点连接所在地图的传送点
            foreach (var warpPoint in GetWarpPointsByMapIndex_From(startP.mapIndex))
            {
                UInt32 warpIndex = m_NodeIndexDic[warpPoint];
                if (startP.Equals(warpPoint))
                {
                    m_Graph.Connect(xKey, warpIndex, 1, 1);
                }
                else if (startStarData.mapData.IsSameArea(startP.x, startP.y, warpPoint.x, warpPoint.y))
                {
                    m_Graph.Connect(xKey, warpIndex, 10, 1);
                }
            }

            //终点所在地图的传送点/记录点连接终点
            foreach (var item in GetWarpPointsByMapIndex_To(endP.mapIndex))
            {
                // Record points on the end map are included here, so each must exist in the graph
                // or this lookup throws.
                UInt32 warpIndex = m_NodeIndexDic[item.Key];
                if (endP.Equals(item.Key))
                {
                    m_Graph.Connect(warpIndex, yKey, 1, 1);
                }
                else if (endStarData.mapData.IsSameArea(item.Key.x, item.Key.y, endP.x, endP.y))
                {
                    m_Graph.Connect(warpIndex, yKey, 10, 1);
                }
            }
        }

        return true;
    }

    public void GeneratePathAsync(MapPoint x, MapPoint y, Action<List<MapPoint>> onGenerated) {
        // Disposing the previous subscription stops delivery of its result, so only the latest
        // request's callback runs.
        m_LastGenerateAction?.Dispose();
        m_LastGenerateAction = Observable
            .Start(() => {
                // GeneratePath runs off the main thread and replaces the shared graph, so the lock
                // keeps async requests from interleaving. The result is delivered on the main
                // thread.
                lock (m_GenerateLock)
                {
                    return GeneratePath(x, y);
                }
            })
            .ObserveOnMainThread()
            .Subscribe((List<MapPoint> path) =>
            {
                onGenerated?.Invoke(path);
            }, ex => { 
            });
    }
    #endregion

    #region 获取所有连接点

    /// <summary>
    /// Departure points of warps on this map; a point with several warps appears once per warp.
    /// </summary>
    private List<MapPoint> GetWarpPointsByMapIndex_From(int mapIndex)
    {
        List<MapPoint> result = new List<MapPoint>();
        foreach (var info in s_MapWarpInfos)
        {
            if (info.from.mapIndex == mapIndex)
            {
                result.Add(info.from);
            }
        }

        return result;
    }

    private Dictionary<MapPoint, bool> GetWarpPointsByMapIndex_To(int mapIndex)
    {
        // Arrival points of warps on this map plus the record points on it, with duplicates
        // removed by the dictionary.
        Dictionary<MapPoint, bool> result = new Dictionary<MapPoint, bool>();
        foreach (var info in s_MapWarpInfos)
        {
            if (info.to.mapIndex == mapIndex)
            {
                result[info.to] = true;
            }
        }

        foreach (var point in recordPoints)
        {
            if (point.mapIndex == mapIndex)
            {
                result[point] = false;
            }
        }

        return result;
    }

    #endregion

    public static int GetRecordPointIndex(MapPoint mapPoint)
    {
        for (int i = 0; i < recordPoints.Length; i++)
        {
            if (recordPoints[i].Equals(mapPoint))
            {
                return i;
            }
        }

        return -1;
    }

    public static bool CanWarpFromAToB(MapPoint A, MapPoint B)
    {
        // Find returns a default MapWarpInfo when no pair matches, so this relies on IsValid
        // rejecting the default points.
        if (s_MapWarpInfos.Find(info => info.from.Equals(A) && info.to.Equals(B)).IsValid())
        {
            return true;
        }

        return false;
    }

    public bool isBigMap(int mapIndex)
    {
        for (int i = 0; i < bigMapIndex.Length; i++)
        {
            if (bigMapIndex[i] == mapIndex)
            {
                return true;
            }
        }

        return false;
    }
}
