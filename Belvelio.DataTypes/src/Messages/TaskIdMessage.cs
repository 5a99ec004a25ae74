using Belvelio.DataTypes.Messages;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

namespace Belvelio.DataTypes.Messages
{
    /// <summary>
    /// This ID message is used as a general purpose to pass specific Sql record ids in a message.
    /// Some examples: TaskId, TaskRunId, SourceFilesId etc.
    /// </summary>
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "TaskIdMessage")]
    public class TaskIdMessage : GeneralMessage
    {
        #region SP members

        [DataMember]
        public long TaskId { get; set; }

        #endregion

        #region Get content functions

        /// <summary>
        /// This method is implemented for log and debug use.
        /// In the future, it could also be used for the implementation of IComparable which override Equals and 
        /// operator == 
        /// <returns></returns>
        public override string GetContent()
        {
            #region get content

            // The base content comes first and the task fields follow, each on its own CRLF line.
            StringBuilder result = new StringBuilder(base.GetContent());

            // The SessionId is logged under the label "Id".
            result.Append("\r\nId = " + SessionId.ToString());
            result.Append("\r\nTaskId = " + TaskId.ToString());

            #endregion

            return result.ToString();
        }

        #endregion
    }//~class

    /// <summary>
    /// A message used to pass ReportBuffer between instances.
    /// </summary>
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "ReportStreamMessage")]
    public class ReportStreamMessage : GeneralMessage
    {
        /// <summary>
        /// Property access
        /// </summary>
        public byte[] ReportBuffer
        {
            get { return reportBuffer; }
            set { reportBuffer = value; }
        }

        /// <summary>
        /// Report buffer
        /// </summary>
        [DataMember]
        private byte[] reportBuffer = new byte[0];

    }//~class

}//~namespace
