/*
 * Message carrying two long identifiers, QueryId and ResultId, marked for XML serialization as
 * QueryResultIdMessage and for data-contract serialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Belvelio.DataTypes.Messages
{
  [XmlRootAttribute(Namespace = "http://DT", IsNullable = false, ElementName = "QueryResultIdMessage")]
  [DataContract]
  public class QueryResultIdMessage : GeneralMessage
  {
    [DataMember]
    public long QueryId { get; set; }
    [DataMember]
    public long ResultId { get; set; }
  }
}
