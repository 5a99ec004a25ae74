/*
 * Message type that adds no fields to GeneralMessage, so only the base message data travels, under
 * its own XML element name.
 */
using System.Xml.Serialization;
using Belvelio.DataTypes;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "ConnectionStatusMessage")]
    public class ConnectionStatusMessage:GeneralMessage
    {

    }
}
