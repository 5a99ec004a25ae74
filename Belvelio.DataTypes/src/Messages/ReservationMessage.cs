/*
 * Message that carries a single ReservationStatus value on top of the GeneralMessage base fields.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Belvelio.DataTypes.Messages
{
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "ReservationMessage")]
    [DataContract]
    public class ReservationMessage : GeneralMessage
    {
        [DataMember]
        public ReservationStatus ReservationStatus { get; set; }
    }
}
