/*
 * Base for messages: adds an error flag, error text and a session id to GeneralData.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "GeneralMessage")]
    public class GeneralMessage : GeneralData
    {
        [DataMember]
        public bool IsErrorOccured { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public virtual string SessionId { get; set; }

        /// <summary>
        /// Appends the session id and the error flag under the base content. ErrorMessage is not
        /// included, and a null SessionId adds nothing after its label.
        /// </summary>
        public override string GetContent()
        {
            string retMsg = "";

            retMsg = base.GetContent();
            retMsg += "\r\n" + "_sessionId: " + SessionId;
            retMsg += "\r\n" + "IsErrorOccured: " + IsErrorOccured.ToString();

            return retMsg;
        }
    }
}
