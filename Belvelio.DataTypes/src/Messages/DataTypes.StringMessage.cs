/*
 * Message carrying one string, Str, marked for XML serialization as StringMessage and for
 * data-contract serialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Belvelio.DataTypes.Messages
{
  [DataContract]
  [XmlRootAttribute(Namespace = "http://DT", IsNullable = false, ElementName = "StringMessage")]
  public class StringMessage : GeneralMessage
  {
    [DataMember]
    public string Str { get; set; }
  }
}
