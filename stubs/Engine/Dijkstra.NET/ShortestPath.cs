// Stand-in for the Dijkstra.NET package (Dijkstra.NET.ShortestPath): Dijkstra's shortest path over
// Dijkstra.NET.Graph.Graph, with the result the game reads (IsFounded, Distance, GetPath).
using System.Collections.Generic;
using Dijkstra.NET.Graph;

namespace Dijkstra.NET.ShortestPath
{
    public struct ShortestPathResult
    {
        private readonly List<uint> m_Path;

        internal ShortestPathResult(List<uint> path, int distance)
        {
            m_Path = path;
            Distance = distance;
        }

        public bool IsFounded => m_Path != null;

        /// <summary>Total cost of the path; int.MaxValue when none was found.</summary>
        public int Distance { get; }

        /// <summary>Node keys from the start to the end, both included.</summary>
        public IEnumerable<uint> GetPath() => m_Path ?? new List<uint>();
    }

    public static class GraphShortestPathExtensions
    {
        public static ShortestPathResult Dijkstra<T, TEdgeCustom>(this Graph<T, TEdgeCustom> graph, uint from, uint to)
        {
            int count = graph.NodesCount;
            if (from >= count || to >= count)
            {
                return new ShortestPathResult(null, int.MaxValue);
            }
            var distance = new Dictionary<uint, int> { [from] = 0 };
            var previous = new Dictionary<uint, uint>();
            var done = new HashSet<uint>();
            var queue = new PriorityQueue<uint, int>();
            queue.Enqueue(from, 0);
            while (queue.TryDequeue(out uint key, out int cost))
            {
                if (!done.Add(key))
                {
                    continue;
                }
                if (key == to)
                {
                    var path = new List<uint> { to };
                    while (path[path.Count - 1] != from)
                    {
                        path.Add(previous[path[path.Count - 1]]);
                    }
                    path.Reverse();
                    return new ShortestPathResult(path, cost);
                }
                foreach (var edge in graph.GetNode(key).Edges)
                {
                    uint next = edge.Node.Key;
                    int nextCost = cost + edge.Cost;
                    if (!done.Contains(next) && (!distance.TryGetValue(next, out int known) || nextCost < known))
                    {
                        distance[next] = nextCost;
                        previous[next] = key;
                        queue.Enqueue(next, nextCost);
                    }
                }
            }
            return new ShortestPathResult(null, int.MaxValue);
        }
    }
}
