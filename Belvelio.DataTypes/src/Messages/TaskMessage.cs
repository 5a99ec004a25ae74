using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes.Messages
{
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "TaskMessage")]
    [DataContract]
    public class TaskMessage : GeneralMessage
    {
        /// <summary>
        /// New tasks read their sources as utf-8 unless a caller changes it.
        /// </summary>
        public TaskMessage()
        {
            Status = DataStatus.New;
            Source = new Sources();
            Source.EncodingValue = "utf-8";
        }

        [DataMember]
        public bool RunImmediate { get; set; }

        [DataMember]
        public string RunId { get; set; }

        [DataMember]
        public Sources Source { get; set; }

        [DataMember]
        public string Query { get; set; }

        [DataMember]
        public bool IsAudit { get; set; }

        [DataMember]
        public Task Task { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        bool _isIcremental = false;
        /// <summary>
        /// Indicates if the scan is an incremental scan
        /// </summary>
        [DataMember]
        public bool IsIcremental
        {
            get
            {
                return _isIcremental;
            }

            set
            {
                _isIcremental = value;
            }
        }

        /// <summary>
        /// Defaults to true, so only senders that clear it keep the task's stored data unchanged.
        /// </summary>
        bool updateTaskData = true;
        /// <summary>
        /// Indicate wether or not to update the task data from the queue message. Must be false for automatically triggered scans since we don't want to set the data of the task according to the values that were there when the task was created.
        /// </summary>
        [DataMember]
        public bool UpdateTaskData
        {
            get
            {
                return updateTaskData;
            }
            set
            {
                updateTaskData = value;
            }
        }
        /// <summary>
        /// A public field, so data contract serialization still includes it.
        /// </summary>
        [DataMember]
        public long[] QueriesToCheck;


        public override string GetContent()
        {
            StringBuilder sb = new StringBuilder(base.GetContent());

            sb.Append("\r\n" + "runImmediate = " + RunImmediate.ToString());
            sb.Append("\r\n" + "RunId = " + RunId);
            sb.Append("\r\n" + "Source = " + (Source != null ? Source.GetContent() : "NULL"));
            sb.Append("\r\n" + "Task = " + (Task != null ? Task.GetContent() : "NULL"));

            return sb.ToString();
        }
    }
}
