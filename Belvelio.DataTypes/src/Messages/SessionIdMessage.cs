/*
 * Message whose only payload is a session id.
 */
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "SessionIdMessage")]
    public class SessionIdMessage : GeneralMessage
    {
        [DataMember]
        public override string SessionId { get; set; }

        /// <summary>
        /// The base text already shows the session id through the virtual property; this line adds
        /// it again and writes [NULL] when it is unset.
        /// </summary>
        public override string GetContent()
        {
            StringBuilder sb = new StringBuilder(base.GetContent());

            sb.Append("\r\n" + "SessionId = " + (SessionId == null ? "[NULL]" : SessionId.ToString()));

            return sb.ToString();
        }
    }
}
