/*
 * Request message that names a scan by id, the kind of report wanted and an array of path ids. It
 * has no logic of its own.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "ScanReportRequestMessage")]
    public class ScanReportRequestMessage:GeneralMessage
    {
        #region Properties
        [DataMember]
        public long ScanId { get; set; }
        [DataMember]
        public ScanReportType ReportType { get; set; }
        [DataMember]
        public long[] PathIds { get; set; }
        
        #endregion
    }
}
