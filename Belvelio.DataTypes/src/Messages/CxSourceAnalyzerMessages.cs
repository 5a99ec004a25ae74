/*
 * Message types for report and classification requests. TaskReportRequestMessage names a task, and
 * ClassificationMessage carries a label type, a result and path pair and classification details
 * for data-contract or XML exchange.
 */
namespace Belvelio.DataTypes.Messages
{
	using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Belvelio.DataTypes;

	#region REPORTS Message Types
	[DataContract]
	[XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "TaskReportRequestMessage")]
	public class TaskReportRequestMessage : GeneralMessage
	{
		[DataMember]
		public long TaskId { get; set; }
	}

	[XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "ResultClassification")]
	[DataContract()]
	public class ClassificationMessage : GeneralMessage
	{
		[DataMember]
		public ResultLabelTypeEnum LabelType = new ResultLabelTypeEnum();
		/// <summary>
		/// Both ids start at -1 until the sender sets them, and the nested object starts non-null.
		/// </summary>
		[DataMember]
		public long ResultId = -1;
		[DataMember]
		public long PathId = -1;
		[DataMember]
		public ResultClassificationDetails ResultClassificationDetails = new ResultClassificationDetails();
	}
	#endregion
}
