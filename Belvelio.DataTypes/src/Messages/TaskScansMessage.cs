/*
 * Message wrapping a TaskScanCollection; it inherits GeneralMessage's text dump, so the collection
 * itself isn't printed.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace Belvelio.DataTypes.Messages
{
    /// <summary>
    /// Class for WCF messages
    /// </summary>
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "TaskScansMessage")]
    public class TaskScansMessage : GeneralMessage
    {
        [DataMember]
        public TaskScanCollection TaskScanCollection { get; set; }
    }

}
