/*
 * Holds a team tree and converts it to and from XML strings. Strings pass through two MemoryStream
 * helpers. One writes a string into a stream and leaves the position at its end, so callers seek
 * back to the start. The other rewinds a stream and reads it out. The tree itself is created
 * lazily the first time Hierarchy is read.
 */
using System.Xml.Serialization;
using System.IO;
using System;
using Belvelio.DataTypes;

namespace Belvelio.DataTypes
{
    using System.Runtime.Serialization;

    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public class TeamsHierarchy : GeneralData
    {
        private ITree<TeamTreeNode> _hierarchy;

        #region private helper methods
        /// <summary>
        /// Get a memory stream holding the given string
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static MemoryStream GetMemoryStreamFromString(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }
            MemoryStream ms = new MemoryStream();
            // The writer is flushed but not disposed, because disposing it would also close the
            // stream being returned.
            StreamWriter writer = new StreamWriter(ms);
            writer.Write(s);
            writer.Flush();
            return ms;
        }
        private string GetStringFromMemoryStream(Stream m)
        {
            if (m == null || m.Length == 0)
            {
                return null;
            }
            m.Flush();
            m.Position = 0;
            StreamReader reader = new StreamReader(m);
            return reader.ReadToEnd();
        }
        #endregion



        [DataMember]
        [XmlElement(ElementName = "Hierarchy", IsNullable = false)]
        public ITree<TeamTreeNode> Hierarchy
        {
            set
            {
                _hierarchy = value;
            }

            get
            {
                if (_hierarchy == null)
                {
                    _hierarchy = NodeTree<TeamTreeNode>.NewTree();
                }
                return _hierarchy;
            }
        }

        /// <summary>
        /// Never throws. Null input gives a new tree; empty input, whose helper stream is null, and
        /// any deserialization error are caught and also give a new tree.
        /// </summary>
        public static ITree<TeamTreeNode> GetHierarhyFromXML(string teamsHierarchyXml)
        {
            try
            {
                if (teamsHierarchyXml == null)
                    return NodeTree<TeamTreeNode>.NewTree();
                string serializedHierarchy = teamsHierarchyXml;
                using (MemoryStream mstream = GetMemoryStreamFromString(serializedHierarchy))
                {
                    mstream.Seek(0, SeekOrigin.Begin);
                    return NodeTree<TeamTreeNode>.XmlDeserialize(mstream);
                }
            }
            catch (Exception)
            {
                return NodeTree<TeamTreeNode>.NewTree();
            }
        }

        public string GetSerializedHierarchy()
        {
            using (MemoryStream xmlStream = new MemoryStream())
            {
                // Serializes the result of Hierarchy.Copy() rather than the live tree; the getter
                // makes sure a tree exists. Returns null if nothing was written.
                ITree<TeamTreeNode> tree = this.Hierarchy.Copy();
                tree.XmlSerialize(xmlStream);
                return GetStringFromMemoryStream(xmlStream);
            }
        }

        /// <summary>
        /// Unlike GetHierarhyFromXML, this catches nothing. For null or empty XML the helper
        /// returns null and the Seek throws, and parse errors propagate; in both cases Hierarchy
        /// keeps its previous value.
        /// </summary>
        public void SetHierarchy(string teamsHierarchyXml)
        {
            string serializedHierarchy = teamsHierarchyXml;
            using (MemoryStream mstream = GetMemoryStreamFromString(serializedHierarchy))
            {
                mstream.Seek(0, SeekOrigin.Begin);
                this.Hierarchy = NodeTree<TeamTreeNode>.XmlDeserialize(mstream);

            }

        }
    }
}
