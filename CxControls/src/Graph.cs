using System;

    /// <summary>
    /// Graph without data in the edges
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Graph<T>
        : Graph<T, object>
        where T : IEquatable<T>
    {
        public Graph(bool directed, bool allowsReflexivity)
            : base(directed, allowsReflexivity)
        {

        }
        public Graph(bool directed)
            : base(directed)
        {

        }

        public Graph() { }

        /// <summary>
        /// Adds an edge to the graph
        /// </summary>
        /// <param name="start">Source vertex</param>
        /// <param name="end">Target vertex</param>
        public void AddEdge(T start, T end)
        {
            // Edges in this graph carry no data, so null is stored as the edge's object payload.
            AddEdge(start, end, null);
        }
    }
