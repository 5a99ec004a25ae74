/*
 * Defines the license summary message and the types it holds: per-language support flags, per-role
 * user limits and counts, and per-depth team limits and counts. LicenseDetailsMessage adds overall
 * limits on external users, concurrent scans and lines of code, an expiration date, an HID string
 * and an error text. SupportedLanguage, RoleUses and TeamUses are containers only and hold no
 * logic. The message's debug text shows the session id and nothing else.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "SupportedLanguage")]
    public class SupportedLanguage
    {
        #region Properties

        [DataMember]
        public string LanguageName { get; set; }
        [DataMember]
        public bool Supported { get; set; }

        #endregion
    }

    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "RoleUses")]
    public class RoleUses
    {
        #region Properties

        [DataMember]
        public Role Role { get; set; }
        [DataMember]
        public Int64 MaximumUsersAllowed { get; set; }
        [DataMember]
        public Int64 CurrentUsersUses { get; set; }

        #endregion
    }

    /// <summary>
    /// Unlike the other classes here, it has no DataContract or XmlRoot attribute. It is the type
    /// of CompanyUses and ServiceProviderUses.
    /// </summary>
    public class TeamUses
    {
        #region Properties

        [DataMember]
        public int Depth { get; set; }
        [DataMember]
        public Int64 MaximumTeamsAllowed { get; set; }
        [DataMember]
        public Int64 CurrentTeamsUses { get; set; }

        #endregion
    }

    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "LicenseDetailsMessage")]
    public class LicenseDetailsMessage:GeneralMessage
    {
        #region Properties

        [DataMember]
        public IList<SupportedLanguage> SupportedLanguages { get; set; }
        [DataMember]
        public IList<RoleUses> RoleUseses { get; set; }
        [DataMember]
        public TeamUses CompanyUses { get; set; }
        [DataMember]
        public TeamUses ServiceProviderUses { get; set; }
        [DataMember]
        public Int64 ExternalUsersAllowed { get; set; }
        [DataMember]
        public System.DateTime ExpeirationDate { get; set; }
        [DataMember]
        public Int64 ConcurrentScansAllowed { get; set; }
        [DataMember]
        public Int64 MaximumLineOfCode { get; set; }
        [DataMember]
        public String HID { get; set; }
        /// <summary>
        /// This is a public field, not a property, but it is still marked as a data member, so it
        /// travels with the properties.
        /// </summary>
        [DataMember]
        public string ErrorOccurred;

        #endregion

        #region Override Methods

        /// <summary>
        /// Return a string of content for debug purposes
        /// </summary>
        /// <returns></returns>
        public override string GetContent()
        {
            StringBuilder content = new StringBuilder(base.GetContent());
            // Adds only the SessionId inherited from GeneralMessage. None of the license figures
            // appear in the text.
            content.Append("\r\nId = " + SessionId.ToString());
            
            return content.ToString();
        }
        #endregion Override Methods
    }
}
