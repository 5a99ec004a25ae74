using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// A node of a tree: holds one data item, knows its parent and its ordered children.
    /// </summary>
    public interface INode<T>
    {
        T Data { get; }
        INode<T> Parent { get; }
        INode<T> InsertChild(T data);
        string ToStringFullPath();
    }

    /// <summary>
    /// A tree: an empty root node (no data) above the top-level nodes.
    /// </summary>
    public interface ITree<T>
    {
        INode<T> Root { get; }
        ITree<T> Copy();
        void XmlSerialize(Stream stream);
    }

    /// <summary>
    /// Generic tree made of nodes; the root of a tree holds no data. Nodes lists the nodes below a
    /// node in depth-first order, each parent before its children; Values lists their data.
    /// </summary>
    public class NodeTree<T> : INode<T>, ITree<T>, IEnumerableCollectionPair<T>
    {
        private const string NodeElement = "Node";
        private const string DataElement = "Data";

        private T _data;
        private NodeTree<T> _parent;
        private readonly List<NodeTree<T>> _children = new List<NodeTree<T>>();

        protected NodeTree()
        {
        }

        public static INode<T> NewNode()
        {
            return new NodeTree<T>();
        }

        public static ITree<T> NewTree()
        {
            return new NodeTree<T>();
        }

        public T Data
        {
            get { return _data; }
        }

        public void SetData(T data)
        {
            _data = data;
        }

        public INode<T> Parent
        {
            get { return _parent; }
        }

        public INode<T> Root
        {
            get
            {
                NodeTree<T> node = this;
                while (node._parent != null)
                {
                    node = node._parent;
                }
                return node;
            }
        }

        /// <summary>
        /// Adds a new last child holding data and returns it.
        /// </summary>
        public INode<T> InsertChild(T data)
        {
            NodeTree<T> child = new NodeTree<T> { _data = data, _parent = this };
            _children.Add(child);
            return child;
        }

        /// <summary>
        /// The data of the node and its ancestors below the root, from the top, joined by '\'.
        /// </summary>
        public string ToStringFullPath()
        {
            List<string> names = new List<string>();
            for (NodeTree<T> node = this; node._parent != null; node = node._parent)
            {
                names.Insert(0, Convert.ToString(node._data));
            }
            return string.Join("\\", names.ToArray());
        }

        private IEnumerable<NodeTree<T>> Descendants()
        {
            foreach (NodeTree<T> child in _children)
            {
                yield return child;
                foreach (NodeTree<T> node in child.Descendants())
                {
                    yield return node;
                }
            }
        }

        public IEnumerableCollection<INode<T>> Nodes
        {
            get { return new EnumerableCollection<INode<T>>(Descendants().Cast<INode<T>>().ToList()); }
        }

        public IEnumerableCollection<T> Values
        {
            get { return new EnumerableCollection<T>(Descendants().Select(n => n._data).ToList()); }
        }

        /// <summary>
        /// Copies the structure of the tree from its root; data implementing IDeepCopy is copied
        /// too, other data is shared.
        /// </summary>
        public ITree<T> Copy()
        {
            return CopyNode((NodeTree<T>)Root, null);
        }

        private static NodeTree<T> CopyNode(NodeTree<T> source, NodeTree<T> parent)
        {
            IDeepCopy copyable = source._data as IDeepCopy;
            NodeTree<T> copy = new NodeTree<T> { _data = copyable != null ? (T)copyable.CreateDeepCopy() : source._data, _parent = parent };
            foreach (NodeTree<T> child in source._children)
            {
                copy._children.Add(CopyNode(child, copy));
            }
            return copy;
        }

        /// <summary>
        /// Writes the tree from its root as nested Node elements, each with its Data serialized by
        /// XmlSerializer.
        /// </summary>
        public void XmlSerialize(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { CloseOutput = false });
            WriteNode(writer, serializer, (NodeTree<T>)Root);
            writer.Flush();
        }

        private static void WriteNode(XmlWriter writer, XmlSerializer serializer, NodeTree<T> node)
        {
            writer.WriteStartElement(NodeElement);
            if (node._data != null)
            {
                writer.WriteStartElement(DataElement);
                serializer.Serialize(writer, node._data);
                writer.WriteEndElement();
            }
            foreach (NodeTree<T> child in node._children)
            {
                WriteNode(writer, serializer, child);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads a tree written by XmlSerialize.
        /// </summary>
        public static ITree<T> XmlDeserialize(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            XmlDocument document = new XmlDocument { XmlResolver = null };
            document.Load(stream);
            return ReadNode(document.DocumentElement, serializer, null);
        }

        private static NodeTree<T> ReadNode(XmlElement element, XmlSerializer serializer, NodeTree<T> parent)
        {
            if (element == null || element.Name != NodeElement)
            {
                throw new XmlException("Node element expected");
            }
            NodeTree<T> node = new NodeTree<T> { _parent = parent };
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                if (child.Name == DataElement)
                {
                    using (XmlNodeReader reader = new XmlNodeReader(child.FirstChild))
                    {
                        node._data = (T)serializer.Deserialize(reader);
                    }
                }
                else
                {
                    node._children.Add(ReadNode(child, serializer, node));
                }
            }
            return node;
        }

        /// <summary>
        /// A read-only list seen as an IEnumerableCollection.
        /// </summary>
        private class EnumerableCollection<TItem> : IEnumerableCollection<TItem>
        {
            private readonly List<TItem> _items;

            public EnumerableCollection(List<TItem> items)
            {
                _items = items;
            }

            public bool Contains(TItem item)
            {
                return _items.Contains(item);
            }

            public int Count
            {
                get { return _items.Count; }
            }

            public bool IsSynchronized
            {
                get { return false; }
            }

            public object SyncRoot
            {
                get { return ((ICollection)_items).SyncRoot; }
            }

            public void CopyTo(Array array, int index)
            {
                ((ICollection)_items).CopyTo(array, index);
            }

            public IEnumerator<TItem> GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return _items.GetEnumerator();
            }
        }
    }
}
