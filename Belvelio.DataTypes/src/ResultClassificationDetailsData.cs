/*
 * Holds one dated entry in a result classification's history: a sequence number, author, state,
 * remarks and a data string. An extended form adds project, label type, scan and path ids. The
 * base class flags itself DataStatus.Updated on every property assignment and serializes under
 * both XmlSerializer and DataContractSerializer. The extended class's added auto-properties carry
 * no attributes and leave Status unchanged.
 */
using System;

using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Belvelio.DataTypes
{
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://DT", IsNullable=false)]
	[DataContract()]
	public class ResultClassificationDetails : GeneralData
	{
		private long _id = 0;
		private long _seqId = 0;
		/// <summary>
		/// Holds DateTime.MinValue until assigned.
		/// </summary>
		private DateTime _dateCreated;
		private string _createdBy;
		private ResultState _state;
		private string _remarks;
		/// <summary>
		/// Defaults to an empty string, while CreatedBy and Remarks default to null. With
		/// IsNullable false, XmlSerializer writes no element for a null string but writes an empty
		/// element for this one.
		/// </summary>
		private string _data = "";
		
		[DataMember(), XmlElement(ElementName="ID", IsNullable=false)]
		public long ID
		{
			get { return _id; }
			set { _id = value; this.Status = DataStatus.Updated; }
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="SeqId", IsNullable=false), DataMember()]
		public long SeqId
		{
			get { return _seqId; }
			set { _seqId = value; this.Status = DataStatus.Updated; }
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="DateCreated", IsNullable=false), DataMember()]
		public DateTime DateCreated
		{
			get { return _dateCreated; }
			set { _dateCreated = value; this.Status = DataStatus.Updated; }
		}
		
		[DataMember(), XmlElement(ElementName="CreatedBy", IsNullable=false)]
		public string CreatedBy
		{
			get { return _createdBy; }
			set { _createdBy = value; this.Status = DataStatus.Updated; }
		}
		
		[DataMember(), XmlElement(ElementName="State", IsNullable=false)]
		public ResultState State
		{
			get { return _state; }
			set { _state = value; this.Status = DataStatus.Updated; }
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Remarks", IsNullable=false), DataMember()]
		public string Remarks
		{
			get { return _remarks; }
			set { _remarks = value; this.Status = DataStatus.Updated; }
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Data", IsNullable=false), DataMember()]
		public string Data
		{
			get { return _data; }
			set { _data = value; this.Status = DataStatus.Updated; }
		}
		

	}
	
    /// <summary>
    /// Under XmlSerializer these public read-write properties are still written, as elements named
    /// after the properties.
    /// </summary>
    public class ResultClassificationDetailsEx : ResultClassificationDetails
    {
         public long ProjectId
        {
            get;set;
        }

        public ResultLabelTypeEnum Type
        {
            get;
            set;
        }

        public long ScanId
        {
            get;
            set;
        }

        public long PathId
        {
            get;
            set;
        }
    }
}
