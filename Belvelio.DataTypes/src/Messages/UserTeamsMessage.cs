/*
 * Message that carries a UserTeamsCollection on top of GeneralMessage's fields, with no logic of
 * its own.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "UserTeamsMessage")]
    public class UserTeamsMessage : GeneralMessage
    {
        #region Properties

        [DataMember]
        public UserTeamsCollection TeamsCollection { get; set; }
        #endregion
    }
}
