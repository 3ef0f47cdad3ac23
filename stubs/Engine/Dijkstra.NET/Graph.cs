// Stand-in for the Dijkstra.NET package (Dijkstra.NET.Graph): a directed graph whose nodes carry an
// item and whose edges carry a cost and a custom item. Only the members the game calls.
using System.Collections.Generic;

namespace Dijkstra.NET.Graph
{
    public interface INode<T, TEdgeCustom>
    {
        uint Key { get; }
        T Item { get; }
    }

    public struct Edge<T, TEdgeCustom>
    {
        public Edge(Node<T, TEdgeCustom> node, int cost, TEdgeCustom item)
        {
            Node = node;
            Cost = cost;
            Item = item;
        }

        public Node<T, TEdgeCustom> Node { get; }
        public int Cost { get; }
        public TEdgeCustom Item { get; }
    }

    public class Node<T, TEdgeCustom> : INode<T, TEdgeCustom>
    {
        internal readonly List<Edge<T, TEdgeCustom>> Edges = new List<Edge<T, TEdgeCustom>>();

        public Node(uint key, T item)
        {
            Key = key;
            Item = item;
        }

        public uint Key { get; }
        public T Item { get; }

        /// <summary>The cheapest edge from this node to the given one, if any.</summary>
        public bool TryGetEdge(Node<T, TEdgeCustom> node, out Edge<T, TEdgeCustom> edge)
        {
            edge = default;
            bool found = false;
            foreach (var e in Edges)
            {
                if (e.Node == node && (!found || e.Cost < edge.Cost))
                {
                    edge = e;
                    found = true;
                }
            }
            return found;
        }
    }

    public class Graph<T, TEdgeCustom>
    {
        private readonly List<Node<T, TEdgeCustom>> m_Nodes = new List<Node<T, TEdgeCustom>>();

        public int NodesCount => m_Nodes.Count;

        /// <summary>Throws when no node has that key.</summary>
        public INode<T, TEdgeCustom> this[uint key] => m_Nodes[(int)key];

        /// <summary>Adds a node and returns its key; keys count up from 0.</summary>
        public uint AddNode(T item)
        {
            uint key = (uint)m_Nodes.Count;
            m_Nodes.Add(new Node<T, TEdgeCustom>(key, item));
            return key;
        }

        /// <summary>Adds a directed edge; false when either node is missing.</summary>
        public bool Connect(uint node, uint destination, int cost, TEdgeCustom custom)
        {
            if (node >= m_Nodes.Count || destination >= m_Nodes.Count)
            {
                return false;
            }
            m_Nodes[(int)node].Edges.Add(new Edge<T, TEdgeCustom>(m_Nodes[(int)destination], cost, custom));
            return true;
        }

        internal Node<T, TEdgeCustom> GetNode(uint key) => m_Nodes[(int)key];
    }
}
