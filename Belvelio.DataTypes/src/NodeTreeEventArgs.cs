using System;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// NodeTreeEventArgs, represents an event which a Node in a Nodes tree data was inserted or removed.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class NodeTreeDataEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Holds the value given to the constructor; it is read-only after construction.
        /// </summary>
        private T _Data = default(T);

        /// <summary>
        /// Node info
        /// </summary>
        public T Data
        {
            get
            {
                return this._Data;
            }
        }
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="data"></param>
        public NodeTreeDataEventArgs(T data)
        {
            // Any value is accepted, including null for reference types.
            this._Data = data;
        }
    }
    /// <summary>
    /// NodeTreeEventArgs, represents an event which a Node in a Nodes tree data was inserted or removed.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class NodeTreeNodeEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed without a setter.
        /// </summary>
        private INode<T> _Node;

        /// <summary>
        /// Node info
        /// </summary>
        public INode<T> Node
        {
            get
            {
                return this._Node;
            }
        }
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="node"></param>
        public NodeTreeNodeEventArgs(INode<T> node)
        {
            // The node is stored as given; null is not rejected.
            this._Node = node;
        }
    }
}
