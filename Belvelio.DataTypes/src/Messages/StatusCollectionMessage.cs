/*
 * Carries a StatusCollection in a GeneralMessage; with no GetContent override, its text dump is
 * whatever the base class produces.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Belvelio.DataTypes.Messages;

[DataContract]
[XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "StatusCollectionMessage")]
public class StatusCollectionMessage : GeneralMessage
{
    [DataMember]
    public StatusCollection StatusCollection { get; set; }
}
