/*
 * Empty GeneralData subtype, serialized as an element in the DT XML namespace.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public class IgnorePath:GeneralData
    {
    }
}
