/*
 * Message carrying one corporate id and an array of project ids, both serialized as data members
 * alongside the GeneralMessage base fields.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "CorporateReportRequestMessage")]
    public class CorporateReportRequestMessage : GeneralMessage
    {
        [DataMember]
        public long CorporateId { get; set; }
        [DataMember]
        public long[] Projects { get; set; }
    }
}
