using System;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// The privileges a role has on one item type.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class RolePriviledge : GeneralData
    {
        /// <summary>
        /// Backing fields let each RolePriviledge setter mark the record as changed. Cwe and
        /// CweCollection use auto-properties, so setting them leaves Status alone.
        /// </summary>
        private long _id;
        private long _roleId;
        private ItemTypeEnum _item;
        private PrivilegesEnum _create;
        private PrivilegesEnum _delete;
        private PrivilegesEnum _update;
        private PrivilegesEnum _view;
        private PrivilegesEnum _run;
        private PrivilegesEnum _investigate;

        /// <summary>
        /// Every setter here sets Status to DataStatus.Updated, even when the new value equals the
        /// old one. That includes the XmlSerializer filling a record from XML, since it assigns
        /// through these setters.
        /// </summary>
        [XmlElement(ElementName = "Id", IsNullable = false)]
        public long Id { get { return _id; } set { _id = value; Status = DataStatus.Updated; } }

        [XmlElement(ElementName = "RoleId", IsNullable = false)]
        public long RoleId { get { return _roleId; } set { _roleId = value; Status = DataStatus.Updated; } }

        [XmlElement(ElementName = "Item", IsNullable = false)]
        public ItemTypeEnum Item { get { return _item; } set { _item = value; Status = DataStatus.Updated; } }

        [XmlElement(ElementName = "Create", IsNullable = false)]
        public PrivilegesEnum Create { get { return _create; } set { _create = value; Status = DataStatus.Updated; } }

        [XmlElement(ElementName = "Delete", IsNullable = false)]
        public PrivilegesEnum Delete { get { return _delete; } set { _delete = value; Status = DataStatus.Updated; } }

        [XmlElement(ElementName = "Update", IsNullable = false)]
        public PrivilegesEnum Update { get { return _update; } set { _update = value; Status = DataStatus.Updated; } }

        [XmlElement(ElementName = "View", IsNullable = false)]
        public PrivilegesEnum View { get { return _view; } set { _view = value; Status = DataStatus.Updated; } }

        [XmlElement(ElementName = "Run", IsNullable = false)]
        public PrivilegesEnum Run { get { return _run; } set { _run = value; Status = DataStatus.Updated; } }

        [XmlElement(ElementName = "Investigate", IsNullable = false)]
        public PrivilegesEnum Investigate { get { return _investigate; } set { _investigate = value; Status = DataStatus.Updated; } }

        public override string GetContent()
        {
            // Builds one name/value pair per property, in declaration order, through GeneralData's
            // GetContent overloads, then combines them into the record's text.
            return GetContent(GetContent("Id", Id), GetContent("RoleId", RoleId), GetContent("Item", Item), GetContent("Create", Create),
                GetContent("Delete", Delete), GetContent("Update", Update), GetContent("View", View), GetContent("Run", Run),
                GetContent("Investigate", Investigate));
        }
    }

    /// <summary>
    /// A CWE entry: id and description.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class Cwe : GeneralData
    {
        [XmlElement(ElementName = "CweId", IsNullable = false)]
        public long CweId { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// With CweId 12 and Description "Example" this gives "12: Example". A null Description
        /// gives "12: ", because string concatenation treats null as empty.
        /// </summary>
        public override string ToString()
        {
            return CweId + ": " + Description;
        }
    }

    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class CweCollection : GeneralData
    {
        /// <summary>
        /// XmlElement on an array writes each Cwe as its own repeated Cwe_Array element, with no
        /// wrapping element around the list.
        /// </summary>
        [XmlElement(ElementName = "Cwe_Array", IsNullable = false)]
        public Cwe[] Cwe_Array { get; set; }
    }
}
