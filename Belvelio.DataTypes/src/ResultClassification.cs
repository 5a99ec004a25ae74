/*
 * Holds one classification of a result: its ids, label type, last state and a history list of
 * detail entries. Every property setter marks the object DataStatus.Updated, including the setter
 * for the list. Both deserializers assign through these setters, so a freshly read object comes
 * back flagged. Each property carries both DataMember and XmlElement, so DataContractSerializer
 * and XmlSerializer use the same element names.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Belvelio.DataTypes
{
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://DT", IsNullable=false)]
	[DataContract()]
	public class ResultClassification : GeneralData
	{
		private long _id = 0;
		private ResultLabelTypeEnum _labelType;
		private long _projectId = 0;
		private long _resultId = 0;
		private long _pathId = 0;
		private long _similarityId = 0;
		private ResultState _lastState;
		/// <summary>
		/// Starts as an empty list only for objects built with new. DataContractSerializer skips
		/// field initializers, so a payload lacking this element leaves the field null.
		/// </summary>
		private List<ResultClassificationDetails> _resultClassificationDetails = new List<ResultClassificationDetails>();
		
		[DataMember(), XmlElement(ElementName="ID", IsNullable=false)]
		public long ID
		{
			get { return _id; }
			set { _id = value; this.Status = DataStatus.Updated; }
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="LabelType", IsNullable=false), DataMember()]
		public ResultLabelTypeEnum LabelType
		{
			get { return _labelType; }
			set { _labelType = value; this.Status = DataStatus.Updated; }
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="ProjectId", IsNullable=false), DataMember()]
		public long ProjectId
		{
			get { return _projectId; }
			set { _projectId = value; this.Status = DataStatus.Updated; }
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="ResultId", IsNullable=false), DataMember()]
		public long ResultId
		{
			get { return _resultId; }
			set { _resultId = value; this.Status = DataStatus.Updated; }
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="PathId", IsNullable=false), DataMember()]
		public long PathId
		{
			get { return _pathId; }
			set { _pathId = value; this.Status = DataStatus.Updated; }
		}
		
		[DataMember(), XmlElement(ElementName="SimilarityId", IsNullable=false)]
		public long SimilarityId
		{
			get { return _similarityId; }
			set { _similarityId = value; this.Status = DataStatus.Updated; }
		}
		
		[DataMember(), XmlElement(ElementName="LastState", IsNullable=false)]
		public ResultState LastState
		{
			get { return _lastState; }
			set { _lastState = value; this.Status = DataStatus.Updated; }
		}


		[System.Xml.Serialization.XmlElementAttribute(ElementName="ResultClassificationDetails", IsNullable=false), DataMember()]
		public List<ResultClassificationDetails> ResultClassificationDetails
		{
			// Adding to or removing from the returned list does not change Status; only assigning
			// a new list does.
			get { return _resultClassificationDetails; }
			set { _resultClassificationDetails = value; this.Status = DataStatus.Updated; }
		}
	}
	
}
