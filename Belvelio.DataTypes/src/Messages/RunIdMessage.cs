/*
 * Message that adds a single string run id to the fields inherited from GeneralMessage,
 * serializable as XML or as a data contract.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "RunIdMessage")]
    public class RunIdMessage : GeneralMessage
    {
        #region Properties

        [DataMember]
        public string RunId { get; set; }
        #endregion
    }
}
