/*
 * Records a memory amount tied to a session id and a time, serializable to XML.
 */
using System;
using System.Xml.Serialization;

namespace Belvelio.DataTypes;

[Serializable]
[XmlRoot(Namespace = "http://DT", IsNullable = false)]
public class MemoryReservation
{
    public string SessionId { get; set; }
    public int Memory { get; set; }
    public DateTime Time { get; set; }
}
