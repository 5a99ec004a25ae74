/*
 * Team record with a write-once Id, a name and a parent team id. It is XML-serializable and marked
 * Serializable instead of using a data contract like the other types here. The Name and ParentId
 * setters set the inherited Status to Updated on every assignment, and a successful first Id
 * assignment does the same.
 */
using System;
using System.Xml.Serialization;
using Belvelio.DataTypes;

namespace Belvelio.DataTypes
{
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public class Team
        :GeneralData
    {
        private System.Int64 _id;
        [XmlElement(ElementName = "Id", IsNullable = false)]
        public System.Int64 Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Id is write-once: only a positive value, and only while still unset (zero). Assigning
                // zero while unset is ignored; any other assignment throws, including setting the same id again.
                if (value > 0 && _id == 0)
                {
                    _id = value;
                    Status = DataStatus.Updated;
                }
                else if (value == 0 && _id == 0)
                    return;
                else
                    throw new Exception("Cannot update Id");
            }
        }

        private string _name;
        [XmlElement(ElementName = "Name", IsNullable = false)]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                Status = DataStatus.Updated;
            }
        }

        private System.Int64 _parentId;
        [XmlElement(ElementName = "ParentId", IsNullable = false)]
        public System.Int64 ParentId
        {
            get
            {
                return _parentId;
            }
            // ParentId accepts any value, including zero or the team's own Id, and this setter
            // does no check.
            set
            {
                _parentId = value;
                Status = DataStatus.Updated;
            }
        }

        /// <summary>
        /// Appends Id, Name and ParentId after the base content, each on its own CRLF-prefixed
        /// line.
        /// </summary>
        public override string GetContent()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(base.GetContent());
            sb.Append("\r\nId = " + Id);
            sb.Append("\r\nName = " + Name);
            sb.Append("\r\nParentId = " + ParentId);
            return sb.ToString();
        }
    }
}
