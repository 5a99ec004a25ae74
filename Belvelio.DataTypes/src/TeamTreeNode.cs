/*
 * Tree node payload wrapping one TeamEntity; its text is the entity's Name, so ToString needs Data
 * to be set.
 */
using System;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    [Serializable]
    public class TeamTreeNode
    {

        TeamEntity _Data;

        [XmlElement(ElementName = "Data", IsNullable = false)]
        public TeamEntity Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
        private TeamTreeNode()
        {
        }
        public TeamTreeNode(TeamEntity data)
        {
            _Data = data;
        }
        public override string ToString()
        {
            return Data.Name;
        }
    }
}
