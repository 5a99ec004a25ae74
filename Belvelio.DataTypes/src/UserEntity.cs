/*
 * User variant of TeamEntity that adds personal, contact and account fields. It replaces the
 * Status logic with its own copy on a separate field. Because TeamEntity's setters call the
 * virtual Status, every base-class change also goes through this override.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    [Serializable]
    public class UserEntity : TeamEntity
    {
        #region Prop
        [DataMember(Order = 1)]
        [XmlElement(ElementName = "FirstName")]
        public string FirstName { get; set; }

        [DataMember(Order = 2)]
        [XmlElement(ElementName = "LastName")]
        public string LastName { get; set; }

        [XmlElement(ElementName = "Password")]
        [DataMember(Order = 3)]
        public string Password { get; set; }

        [XmlElement(ElementName = "DateCreated")]
        [DataMember(Order = 4)]
        public DateTime DateCreated { get; set; }

        [XmlElement(ElementName = "EMail")]
        [DataMember(Order = 5)]
        public string EMail { get; set; }

        [XmlElement(ElementName = "JobTitle")]
        [DataMember(Order = 6)]
        public string JobTitle { get; set; }

        [XmlElement(ElementName = "Phone")]
        [DataMember(Order = 7)]
        public string Phone { get; set; }

        public string CellPhone { get; set; }

        [DataMember(Order = 8)]
        [XmlElement(ElementName = "IsActive")]
        public bool IsActive { get; set; }

        [XmlElement(ElementName = "Status", IsNullable = false)]
        [DataMember(Order = 9)]
        public override DataStatus Status
        {
            get
            {
                return _status;
            }
            // Unlike the base rule, a New user does accept Updated once Id is above 0. Trace: the
            // base constructor's empty-roles assignment arrives with Id 0 and is dropped. Setting
            // Id to 7 also sees Id 0, since the base setter calls Status before storing. A later
            // Name change then moves the user to Updated.
            set
            {
                if (_status == DataStatus.Deprecated || _status == DataStatus.Deleted)
                    return;

                if (_status == DataStatus.New)
                {
                    if (value != DataStatus.Updated)
                    {
                        _status = value;
                    }
                    else if (value == DataStatus.Updated && Id > 0)
                    {
                        _status = value;
                    }
                }
                else if (_status == DataStatus.Deleted)
                {
                    if ((value == DataStatus.Deprecated) || (value == DataStatus.Updated))
                        _status = value;
                }
                else
                    _status = value;
            }
        }

        [XmlElement(ElementName = "ExpirationDate")]
        [DataMember(Order = 10)]
        public DateTime ExpirationDate { get; set; }

        [DataMember(Order = 11)]
        [XmlElement(ElementName = "Country")]
        public string Country { get; set; }

        [XmlElement(ElementName = "Language")]
        [DataMember(Order = 12)]
        public int Language { get; set; }

        /// <summary>
        /// This field is initialised before the TeamEntity constructor runs, so the override
        /// already reads New when that constructor assigns SerializedRoles.
        /// </summary>
        DataStatus _status = DataStatus.New;
        #endregion

        #region Constructor
        public UserEntity() { }
        #endregion Constructor

    }
}
