/*
 * A plain data contract of auto-properties; every property is a DataMember, and setting one leaves
 * the GeneralData Status untouched.
 */
using System;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// A user's account and profile details as the Users and PendingUsers tables hold them.
    /// </summary>
    [DataContract]
    public class AppUser : GeneralData
    {
        [DataMember] public string UserName { get; set; }
        [DataMember] public string Password { get; set; }
        [DataMember] public string ValidationKey { get; set; }
        [DataMember] public string FirstName { get; set; }
        [DataMember] public string LastName { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string JobTitle { get; set; }
        [DataMember] public string Phone { get; set; }
        [DataMember] public string CellPhone { get; set; }
        [DataMember] public string Skype { get; set; }
        [DataMember] public string Company { get; set; }
        [DataMember] public string Country { get; set; }
        [DataMember] public int Language { get; set; }
        [DataMember] public DateTime CreationDate { get; set; }
        [DataMember] public DateTime ExpirationDate { get; set; }
        /// <summary>
        /// IsAdmin, IsActive and IsBusinessUnitAdmin are independent flags. This class keeps no
        /// rule tying IsBusinessUnitAdmin to BusinessUnitID or making the flags exclusive.
        /// </summary>
        [DataMember] public bool IsAdmin { get; set; }
        [DataMember] public bool IsActive { get; set; }
        [DataMember] public bool IsBusinessUnitAdmin { get; set; }
        [DataMember] public int BusinessUnitID { get; set; }
    }
}
