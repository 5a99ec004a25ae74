/*
 * Holds six independent permission flags for an item. The parameterless constructor leaves every
 * flag false, while the bool constructor sets all six to one shared value.
 */
using System;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// Create, view, delete, update, execute and investigate permissions of an item.
    /// </summary>
    [Serializable]
    public class ItemCRUD
    {
        public ItemCRUD()
        {
        }

        /// <summary>
        /// Sets every flag to crudValue. ItemCRUD(true) grants all six permissions, and
        /// ItemCRUD(false) equals the default constructor; a new flag must be added here too.
        /// </summary>
        public ItemCRUD(bool crudValue)
        {
            Create = crudValue;
            View = crudValue;
            Delete = crudValue;
            Update = crudValue;
            Execute = crudValue;
            Investigate = crudValue;
        }

        [DataMember]
        public bool Create { get; set; }

        [DataMember]
        public bool View { get; set; }

        [DataMember]
        public bool Delete { get; set; }

        [DataMember]
        public bool Update { get; set; }

        [DataMember]
        public bool Execute { get; set; }

        [DataMember]
        public bool Investigate { get; set; }
    }
}
