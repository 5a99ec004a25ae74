/*
 * TransportedQuery is a flat, XML-only form of a query that also carries its group's details:
 * group name, language, package type as a number and a read-only flag. TransportedQueryCollection
 * wraps a list of them under a Queries root, with one Query element per item. Unlike SimpleQuery,
 * setters only store the value; there is no status tracking and no DataMember marking.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace Belvelio.DataTypes
{
	/// <summary>
	/// Query internal representation 
	/// </summary>
	[Serializable]
	[XmlRoot("Query")]
	public class TransportedQuery
	{
		private string _name = string.Empty;
		[XmlElement(ElementName = "Name", IsNullable = false)]
		public string Name { get { return _name; } set { _name = value; } }

		private long _queryId;
		[XmlElement("QueryId", IsNullable = false)]
		public long QueryId { get { return _queryId; } set { _queryId = value; } }

		private bool _isExecutable = true;
		[XmlElement("IsExecutable", IsNullable = false)]
		public bool IsExecutable { get { return _isExecutable; } set { _isExecutable = value; } }

		/// <summary>
		/// IsEncrypted, IsReadOnly and IsExecutable all default to true. An element missing from
		/// the XML leaves that default in place after deserialization.
		/// </summary>
		private bool _isEncrypted = true;
		[XmlElement("IsEncrypted", IsNullable = false)]
		public bool IsEncrypted { get { return _isEncrypted; } set { _isEncrypted = value; } }

		private long _cwe;
		[XmlElement("Cwe", IsNullable = false)]
		public long Cwe { get { return _cwe; } set { _cwe = value; } }

		private int _severity;
		[XmlElement("Severity", IsNullable = false)]
		public int Severity { get { return _severity; } set { _severity = value; } }

		private long _packageId;
		[XmlElement("PackageId", IsNullable = false)]
		public long PackageId { get { return _packageId; } set { _packageId = value; } }

		private bool _isReadOnly = true;
		[XmlElement("IsReadOnly", IsNullable = false)]
		public bool IsReadOnly { get { return _isReadOnly; } set { _isReadOnly = value; } }

		private string _languageName = string.Empty;
		[XmlElement("LanguageName", IsNullable = false)]
		public string LanguageName { get { return _languageName; } set { _languageName = value; } }

		private int _language;
		[XmlElement("Language", IsNullable = false)]
		public int Language { get { return _language; } set { _language = value; } }

		private string _description = string.Empty;
		[XmlElement("Description", IsNullable = false)]
		public string Description { get { return _description; } set { _description = value; } }

		private string _packageTypeName = string.Empty;
		[XmlElement("PackageTypeName", IsNullable = false)]
		public string PackageTypeName { get { return _packageTypeName; } set { _packageTypeName = value; } }

		/// <summary>
		/// Stored as a plain int rather than SimpleQueryGroup.PackageTypeEnum, so any integer
		/// round-trips through XML without being checked against that enum's members.
		/// </summary>
		private int _packageType;
		[XmlElement("PackageType", IsNullable = false)]
		public int PackageType { get { return _packageType; } set { _packageType = value; } }

        private string _groupName = string.Empty;
        [XmlElement("GroupName", IsNullable = false)]
        public string GroupName { get { return _groupName; } set { _groupName = value; } }

        private string _source = string.Empty;
        [XmlElement("Source", IsNullable = false)]
        public string Source { get { return _source; } set { _source = value; } }

		public TransportedQuery()
		{
		}
		

	}

	[Serializable]
	[XmlRoot("Queries")]
	public class TransportedQueryCollection
	{
		/// <summary>
		/// A public field, not a property, and null until assigned. Each item is written as a Query
		/// element directly under Queries, with no wrapper element around the list.
		/// </summary>
		[XmlElement("Query")]
		public List<TransportedQuery> Queries;
	}

}
