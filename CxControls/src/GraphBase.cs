using System;
using System.Collections.Generic;
using System.Linq;

    /// <summary>
    /// Graph whose edges carry data of type E. Directed graphs keep edges one way; undirected
    /// graphs see each edge from both ends. Self-loops are refused unless allowed.
    /// </summary>
    public class Graph<T, E>
        where T : IEquatable<T>
    {
        private readonly bool m_Directed;
        private readonly bool m_AllowsReflexivity;
        private readonly List<T> m_Nodes = new List<T>();
        private readonly List<Edge<T, E>> m_Edges = new List<Edge<T, E>>();

        public Graph(bool directed, bool allowsReflexivity)
        {
            m_Directed = directed;
            m_AllowsReflexivity = allowsReflexivity;
        }

        public Graph(bool directed)
            : this(directed, false)
        {
        }

        public Graph()
            : this(false, false)
        {
        }

        public IEnumerable<T> Nodes
        {
            get { return m_Nodes; }
        }

        public IEnumerable<Edge<T, E>> Edges
        {
            get { return m_Edges; }
        }

        public void Add(T node)
        {
            if (!Contains(node))
                m_Nodes.Add(node);
        }

        /// <summary>
        /// Removes the vertex and every edge that touches it.
        /// </summary>
        public void Remove(T node)
        {
            m_Edges.RemoveAll(e => e.Start.Equals(node) || e.End.Equals(node));
            m_Nodes.RemoveAll(n => n.Equals(node));
        }

        public bool Contains(T node)
        {
            return m_Nodes.Any(n => n.Equals(node));
        }

        public bool ContainsEdge(T start, T end)
        {
            return m_Edges.Any(e => isEdge(e, start, end));
        }

        /// <summary>
        /// Adds the edge (and any vertex not yet in the graph); an existing edge is kept as is.
        /// </summary>
        public void AddEdge(T start, T end, E data)
        {
            if (!m_AllowsReflexivity && start.Equals(end))
                throw new ArgumentException("The graph does not allow an edge from a vertex to itself.");
            Add(start);
            Add(end);
            if (!ContainsEdge(start, end))
                m_Edges.Add(new Edge<T, E>(start, end, data));
        }

        public IEnumerable<Edge<T, E>> GetEdgesFrom(T node)
        {
            return m_Edges.Where(e => e.Start.Equals(node) || (!m_Directed && e.End.Equals(node))).ToList();
        }

        public IEnumerable<Edge<T, E>> GetEdgesTo(T node)
        {
            return m_Edges.Where(e => e.End.Equals(node) || (!m_Directed && e.Start.Equals(node))).ToList();
        }

        public int CountFromConnections(T node)
        {
            return GetEdgesFrom(node).Count();
        }

        public int CountToConnections(T node)
        {
            return GetEdgesTo(node).Count();
        }

        private bool isEdge(Edge<T, E> e, T start, T end)
        {
            return (e.Start.Equals(start) && e.End.Equals(end)) || (!m_Directed && e.Start.Equals(end) && e.End.Equals(start));
        }
    }
