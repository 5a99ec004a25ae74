/*
 * Directory-style entry for a user, group or team, with change tracking and a role list. When a
 * property setter gets a value that differs from the stored one, it sets Status to Updated before
 * storing the value. Status follows the same rules as GeneralData, so a New entry stays New and a
 * Deprecated or Deleted one is frozen. Roles persist only in SerializedRoles as a comma-separated
 * string: each role query or change first rebuilds the private RoleIdCollection from it, and each
 * change writes the list back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Belvelio.DataTypes
{
    [Serializable]
    [XmlInclude(typeof(UserEntity))]
    public class TeamEntity
    {
        #region Prop.
        private long _id;
        [DataMember(Order = 1)]
        [XmlElement(ElementName = "Id")]
        public long Id
        {
            get { return _id; }
            // Status is set before _id changes. This matters for UserEntity, whose Status override
            // reads Id, so the assignment that first gives a user its Id still sees the old value.
            set
            {
                if (_id != value)
                {
                    Status = DataStatus.Updated;
                }
                _id = value;
            }
        }

        private string _aDPath;
        [DataMember(Order = 2)]
        [XmlElement(ElementName = "ADPath")]
        public string ADPath
        {
            // Null or empty reads back as an empty string, so this getter never returns null even
            // when the field holds it.
            get
            {
                if (!String.IsNullOrEmpty(_aDPath))
                    return _aDPath;
                return "";
            }
            set
            {
                if (_aDPath != value)
                {
                    Status = DataStatus.Updated;
                }
                _aDPath = value;
            }
        }

        private string _class;
        [XmlElement(ElementName = "Class")]
        [DataMember(Order = 3)]
        public string Class
        {
            get { return _class; }
            set
            {
                if (_class != value)
                {
                    Status = DataStatus.Updated;
                }
                _class = value;
            }
        }

        private string _name;
        [XmlElement(ElementName = "Name")]
        [DataMember(Order = 4)]
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    Status = DataStatus.Updated;
                }
                _name = value;
            }
        }

        private string _upn;
        [DataMember(Order = 5)]
        [XmlElement(ElementName = "UPN")]
        public string UPN
        {
            // Like ADPath, null or empty reads back as an empty string, and UPNWithoutDomain
            // relies on that.
            get
            {
                if (!String.IsNullOrEmpty(_upn))
                    return _upn;
                return "";
            }
            set
            {
                if (_upn != value)
                {
                    Status = DataStatus.Updated;
                }
                _upn = value;
            }
        }

        private bool _isTeam;
        [DataMember(Order = 6)]
        [XmlElement(ElementName = "IsTeam")]
        public bool IsTeam
        {
            get { return _isTeam; }
            set
            {
                if (_isTeam != value)
                {
                    Status = DataStatus.Updated;
                }
                _isTeam = value;
            }
        }

        private Guid _teamId;
        [XmlElement(ElementName = "TeamId")]
        [DataMember(Order = 7)]
        public Guid TeamId
        {
            get { return _teamId; }
            set
            {
                if (_teamId != value)
                {
                    Status = DataStatus.Updated;
                }
                _teamId = value;
            }
        }

        private Guid _parentTeamId;
        [XmlElement(ElementName = "ParentTeamId")]
        [DataMember(Order = 8)]
        public Guid ParentTeamId
        {
            get { return _parentTeamId; }
            set
            {
                if (_parentTeamId != value)
                {
                    Status = DataStatus.Updated;
                }
                _parentTeamId = value;
            }
        }

        private bool _isDeprecated;
        [DataMember(Order = 9)]
        [XmlElement(ElementName = "IsDeprecated")]
        public bool IsDeprecated
        {
            get { return _isDeprecated; }
            set
            {
                if (_isDeprecated != value)
                {
                    Status = DataStatus.Updated;
                }
                _isDeprecated = value;
            }
        }

        private string _serializedRoles;
        [DataMember(Order = 10)]
        [XmlElement(ElementName = "SerializedRoles")]
        public string SerializedRoles
        {
            get { return _serializedRoles; }

            set
            {
                // The constructor's initial assignment leaves a new entry New, because Status
                // keeps New when marked Updated.
                if (_serializedRoles != value)
                    Status = DataStatus.Updated;

                _serializedRoles = value;
            }
        }

        private string _fullName;
        [XmlElement(ElementName = "FullPath")]
        [DataMember(Order = 11)]
        public string FullPath
        {
            get { return _fullName; }
            set
            {
                if (_fullName != value)
                {
                    Status = DataStatus.Updated;
                }
                _fullName = value;
            }
        }

        /// <summary>
        /// Same transitions as GeneralData.Status, kept on this class's own field because
        /// TeamEntity doesn't derive from GeneralData; it is virtual so UserEntity can change the
        /// New rule.
        /// </summary>
        private DataStatus _status = DataStatus.New;
        [XmlElement(ElementName = "Status", IsNullable = false)]
        [DataMember(Order = 12)]
        public virtual DataStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                if (_status == DataStatus.Deprecated || _status == DataStatus.Deleted)
                    return;

                if (_status == DataStatus.New)
                {
                    if (value != DataStatus.Updated)
                        _status = value;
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
        /// <summary>
        /// Cuts at the last '@' when that '@' isn't the first character, so "user@domain" gives
        /// "user". With no '@' the whole UPN is returned, and with '@' only at the start the Split
        /// gives an empty string.
        /// </summary>
        public string UPNWithoutDomain
        {
            get
            {
                const string seperator = "@";

                int i = UPN.LastIndexOf(seperator[0]);
                if (i > 0)
                    return UPN.Substring(0, i);
                return UPN.Split(seperator[0])[0];
            }
        }
        /// <summary>
        /// Upper-cases Class before comparing, so case doesn't matter, but Class must be non-null
        /// or this throws; IsUser works the same way with "USER".
        /// </summary>
        public bool IsGroup
        {
            get
            {
                return Class.ToUpper().Equals("GROUP");
            }
        }
        public bool IsUser
        {
            get
            {
                return Class.ToUpper().Equals("USER");
            }
        }
        /// <summary>
        /// Scratch list rebuilt from SerializedRoles by deSerializeList; changes to it count only
        /// after serializeList writes them back.
        /// </summary>
        private IList<long> RoleIdCollection { get; set; }
        #endregion Prop.

        #region Conststructor
        /// <summary>
        /// Gives SerializedRoles an empty string so the role helpers can split it without a null
        /// check.
        /// </summary>
        public TeamEntity()
        {
            SerializedRoles = string.Empty;
        }
        #endregion

        #region Methodes

        /// <summary>
        /// True when the stored roles include id 5 or id 6; an empty role string gives false.
        /// </summary>
        public bool IsCorporateUser
        {
            get
            {
                deSerializeList();

                if (RoleIdCollection != null)
                {
                    if (RoleIdCollection.Contains(5))
                    {
                        return true;
                    }
                    if (RoleIdCollection.Contains(6))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// False when the rebuilt list is empty. That includes a SerializedRoles holding one id
        /// with no comma, because deSerializeList skips that case.
        /// </summary>
        public bool HasRoles
        {
            get
            {
                deSerializeList();

                if (RoleIdCollection == null || RoleIdCollection.Count() == 0)
                {
                    return false;

                }
                return true;
            }
        }

        /// <summary>
        /// Emptying the string drops every role and, if the string was non-empty, marks the entry
        /// Updated.
        /// </summary>
        public void ClearRoles()
        {
            SerializedRoles = string.Empty;
        }
        /// <summary>
        /// Writes each id followed by a comma, so ids 5 and 12 become "5,12,". The trailing comma
        /// lets a single role read back, because "5," splits into two pieces. Each append passes
        /// through the SerializedRoles setter.
        /// </summary>
        private void serializeList()
        {
            SerializedRoles = string.Empty;
            foreach (long roleId in RoleIdCollection)
            {
                SerializedRoles += roleId + ",";
            }
        }
        public IList<long> GetRoles()
        {
            deSerializeList();
            return RoleIdCollection;
        }
        /// <summary>
        /// Always replaces RoleIdCollection with a new list. If the split gives one piece, such as
        /// an empty string or a bare "5", it returns with no roles. Otherwise empty pieces are
        /// skipped and the rest go through int.Parse, so each stored id must be an integer within
        /// int range or this throws.
        /// </summary>
        private void deSerializeList()
        {
            RoleIdCollection = new List<long>();
            var temp = SerializedRoles.Split(',');
            if (temp.Count() == 1)
                return;
            foreach (string roleId in temp)
            {
                if (!roleId.Equals(string.Empty))
                {
                    RoleIdCollection.Add(int.Parse(roleId));
                }
            }

        }

        /// <summary>
        /// Throws NotSupportedException for teams. A role already present isn't added twice, but
        /// the string is rewritten either way.
        /// </summary>
        public void AssignRoleId(long roleId)
        {
            deSerializeList();

            if (IsTeam)
            {
                throw new NotSupportedException("assign role id apply only on user/group");
            }
            if (RoleIdCollection == null)
            {
                RoleIdCollection = new List<long>();
            }
            if (!RoleIdCollection.Contains(roleId))
                RoleIdCollection.Add(roleId);
            serializeList();
        }
        /// <summary>
        /// Checks IsTeam before reading any roles; removing an id that isn't there leaves the list
        /// unchanged before it is written back.
        /// </summary>
        public void RevokeRoleId(long roleId)
        {
            if (IsTeam)
            {
                throw new NotSupportedException("revoke role id apply only on user/group");
            }
            deSerializeList();

            if (RoleIdCollection != null)
            {
                RoleIdCollection.Remove(roleId);
            }
            serializeList();
        }

        public override string ToString()
        {

            return Name;
        }

        /// <summary>
        /// Answers from a freshly rebuilt list, so the result follows the current SerializedRoles.
        /// </summary>
        public bool ContainsRoleId(long id)
        {
            deSerializeList();
            return RoleIdCollection.Contains(id);
        }
        #endregion
    }


}
