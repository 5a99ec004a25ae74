/*
 * Generic message that pairs one integer with one string on top of GeneralMessage, both exposed as
 * data contract members.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "NumberAndStringMessage")]
    public class NumberAndStringMessage : GeneralMessage
    {
        [DataMember]
        public int Number { get; set; }
        [DataMember]
        public string Str { get; set; }
     }
}
