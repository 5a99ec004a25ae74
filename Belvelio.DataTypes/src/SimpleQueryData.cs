/*
 * Defines SimpleQuery, a serializable record of one query: ids, source and draft source,
 * classification numbers and several flags. Every setter marks the object Updated through the
 * Status property, which here only passes through to the base class. GetContent dumps QueryId,
 * PackageId, Name, Source, Cwe, Severity, IsEncrypted, IsExecutable and Comments; DraftSource,
 * IsCheckOut, WillBeExecuted and IsComplied are left out. ShortQueryDescription is a separate
 * plain holder keyed by query id and language id.
 */
using System;

using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes
{
	[XmlRoot(Namespace = @"http://DT", IsNullable = false)]
	[Serializable()]
	public class SimpleQuery : GeneralData
	{
		#region Public Properties
		private string _name = string.Empty;
		[DataMember]
		[XmlElement("Name", IsNullable = false)]
		public string Name { get { return _name; } set { _name = value; Status = DataStatus.Updated; } }

		private long _queryId;
		[DataMember]
		[XmlElement("QueryId", IsNullable = false)]
		public long QueryId { get { return _queryId; } set { _queryId = value; Status = DataStatus.Updated; } }

		private string _sourse = string.Empty;
		[DataMember]
		[XmlElement("Source", IsNullable = false)]
		public string Source { get { return _sourse; } set { _sourse = value; Status = DataStatus.Updated; } }

		private string _draftSourse = string.Empty;
		[DataMember]
		[XmlElement("DraftSource", IsNullable = false)]
		public string DraftSource
		{
			get { return _draftSourse; }
			set
			{
				// Only DraftSource turns null into an empty string, so it never reads back as
				// null. Name, Source and Comments store null as given.
				if (value == null) value = string.Empty;
				_draftSourse = value;
				Status = DataStatus.Updated;
			}
		}

		private long _cwe;
		[XmlElement("Cwe", IsNullable = false)]
		[DataMember]
		public long Cwe { get { return _cwe; } set { _cwe = value; Status = DataStatus.Updated; } }

		/// <summary>
		/// Defaults to true, unlike the other flags, which start false; XML without an IsExecutable
		/// element leaves it true.
		/// </summary>
		private bool _isExecutable = true;
		[DataMember]
		[XmlElement("IsExecutable", IsNullable = false)]
		public bool IsExecutable { get { return _isExecutable; } set { _isExecutable = value; Status = DataStatus.Updated; } }

		private bool _isEncrypted;
		[XmlElement("IsEncrypted", IsNullable = false)]
		[DataMember]
		public bool IsEncrypted { get { return _isEncrypted; } set { _isEncrypted = value; Status = DataStatus.Updated; } }

		private bool _isCheckOut;
		[DataMember]
		[XmlElement("IsCheckOut", IsNullable = false)]
		public bool IsCheckOut { get { return _isCheckOut; } set { _isCheckOut = value; Status = DataStatus.Updated; } }

		private string _comments = "";
		[DataMember]
		[XmlElement("Comments", IsNullable = false)]
		public string Comments { get { return _comments; } set { _comments = value; Status = DataStatus.Updated; } }


		private int _severity;
		[DataMember]
		[XmlElement("Severity", IsNullable = false)]
		public int Severity { get { return _severity; } set { _severity = value; Status = DataStatus.Updated; } }

		private bool _willBeExecuted;
		[XmlElement("WillBeExecuted", IsNullable = false)]
		[DataMember]
		public bool WillBeExecuted { get { return _willBeExecuted; } set { _willBeExecuted = value; Status = DataStatus.Updated; } }

		private bool _isCompiled;
		/// <summary>
		/// The XML element name is fixed by the attribute, so the written element stays IsCompiled
		/// whatever the property is called.
		/// </summary>
		[DataMember]
		[XmlElement("IsCompiled", IsNullable = false)]
		public bool IsComplied { get { return _isCompiled; } set { _isCompiled = value; Status = DataStatus.Updated; } }

		private long _packageId;
		[DataMember]
		[XmlElement("PackageId", IsNullable = false)]
		public long PackageId { get { return _packageId; } set { _packageId = value; Status = DataStatus.Updated; } }

		#endregion


		#region Ctor
		public SimpleQuery()
		{

		}
		#endregion

		public override string GetContent()
		{
			return GetContent("SimpleQuery", GetContent("QueryId", QueryId), GetContent("PackageId", PackageId), GetContent("Name", Name),
			GetContent("Source", Source), GetContent("Cwe", Cwe), GetContent("Severity", Severity), GetContent("isEncrypted", IsEncrypted),
			GetContent("IsExecutable", IsExecutable), GetContent("Comments", Comments)
			);
		}

		/// <summary>
		/// Overridden only to delegate to the base property; every setter in this class routes its
		/// Updated marking through here.
		/// </summary>
		public override DataStatus Status
		{
			get
			{
				return base.Status;
			}
			set
			{
				base.Status = value;
			}
		}

		/// <summary>
		/// Returns Name as is, so the result is null if a caller assigned null to Name.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// Plain holder with no serialization attributes. CweId and Description keep their defaults (0
	/// and null) until set after construction.
	/// </summary>
	public class ShortQueryDescription
	{

		// constructor takes query id and language id as arguments
		public long QueryId { get; set; }
		public ShortQueryDescription(long queryId, long LanguageId)
		{
			QueryId = queryId;
			// The parameter LanguageId hides the property of the same name, so "this." is
			// required; without it the parameter would be assigned to itself.
			this.LanguageId = LanguageId;
		}
		public long CweId { get; set; }
		public string Description { get; set; }
		public long LanguageId { get; set; }
	}
}
