using System;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// NodeTreeInsertEventArgs, represents an event which a Node in a Nodes tree data was inserted or removed.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class NodeTreeInsertEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Operation and Node are fixed at construction, so a handler cannot change them.
        /// </summary>
        private NodeTreeInsertOperation _Operation;

        /// <summary>
        /// insert operation
        /// </summary>
        public NodeTreeInsertOperation Operation
        {
            get
            {
                return this._Operation;
            }
        }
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
        /// <param name="operation"></param>
        /// <param name="node"></param>
        public NodeTreeInsertEventArgs(NodeTreeInsertOperation operation, INode<T> node)
        {
            // Neither argument is checked; a null node is stored as is.
            this._Operation = operation;
            this._Node = node;
        }
    }
}
