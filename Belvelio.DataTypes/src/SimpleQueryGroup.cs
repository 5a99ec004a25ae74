/*
 * Defines SimpleQueryGroup, a package of SimpleQuery items with name, language, severity, impacts
 * and package type, which can be enumerated over its queries. Most setters mark the group Updated;
 * the auto-properties LanguageName, PackageTypeName and ProjectId do not. Setting PackageId also
 * copies that id into every query already in Query_Array, so assign the queries first; queries
 * added later keep their own id. GetContent dumps the group's fields and impacts, then the content
 * of its queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes
{
    [XmlRoot(Namespace = @"http://DT", IsNullable = false)]
    [Serializable()]
    public class SimpleQueryGroup : GeneralData, IEnumerable<SimpleQuery>
    {
        private string _name = string.Empty;
        [DataMember]
        [XmlElement("Name", IsNullable = false, ElementName = "Name")]
        public string Name { get { return _name; } set { _name = value; Status = DataStatus.Updated; } }

        private int[] _impacts;
        [XmlElement("Impacts", IsNullable = false)]
        [DataMember]
        public int[] Impacts { get { return _impacts; } set { _impacts = value; Status = DataStatus.Updated; } }

        private long _packageId;
        [DataMember]
        [XmlElement("PackageId", IsNullable = false)]
        public long PackageId { get { return _packageId; } set { _packageId = value; Status = DataStatus.Updated; UpdateChildren(); } }
                
        private SimpleQuery[] _query_Array;
        [XmlElement("Query_Array", IsNullable = false)]
        [DataMember]
        public SimpleQuery[] Query_Array { get { return _query_Array; } set { _query_Array = value; Status = DataStatus.Updated; } }


        #region Properties

        private string _fileName = string.Empty;
        [DataMember]
        [XmlElement("FileName", IsNullable = false)]
        public string FileName { get { return _fileName; } set { _fileName = value; Status = DataStatus.Updated; } }
   

        private bool _isReadOnly;
        [DataMember]
        [XmlElement(ElementName = "isReadOnly", IsNullable = false)]
        public bool isReadOnly { get { return _isReadOnly; } set { _isReadOnly = value; Status = DataStatus.Updated; } }


        private int _severity;
        [DataMember]
        [XmlElement(ElementName = "Severity", IsNullable = false)]
        public int Severity
        {
            get { return _severity; }
            set 
            {
                _severity = value;
                Status = DataStatus.Updated;
            }
        }

        private bool _isEncrypted;
        [DataMember]
        [XmlElement(ElementName = "isEncrypted", IsNullable = false)]
        public bool isEncrypted { get { return _isEncrypted; } set { _isEncrypted = value; Status = DataStatus.Updated; } }

        private string _description = string.Empty;
        [DataMember]
        [XmlElement(ElementName = "Description", IsNullable = false)]
        public string Description { get { return _description; } set { _description = value; Status = DataStatus.Updated; } }

        private int _language;
        [DataMember]
        [XmlElement(ElementName = "Language", IsNullable = false)]
        public int Language { get { return _language; } set { _language = value; Status = DataStatus.Updated; } }
        
        [DataMember]
        [XmlElement(ElementName = "LanguageName", IsNullable = false)]
        public string LanguageName { get; set; }

        [DataMember]
        [XmlElement(ElementName = "PackageTypeName", IsNullable = false)]
        public string PackageTypeName { get; set; }

        [DataMember]
        [XmlElement(ElementName = "ProjectId", IsNullable = false)]
        public long ProjectId { get;  set; }

        /// <summary>
        /// Get-only, so XmlSerializer does not write it. Example: LanguageName "Java",
        /// PackageTypeName "Project", Name "Common", ProjectId 5 gives "Java:Project:Common:5". A
        /// null part becomes empty text, for example "::Common:0".
        /// </summary>
        public string PackageFullName
        {
            get
            {
                return LanguageName + ":" + PackageTypeName + ":" + Name + ":" + ProjectId;
            }
        }

        
        public override string ToString()
        {
            return PackageFullName;
        }

        /// <summary>
        /// Members take the values 0, 1 and 2 in this order, so an unset PackageType is the first
        /// member, Lordavio.
        /// </summary>
        public enum PackageTypeEnum { Lordavio, Corporate, Project};

        private PackageTypeEnum _packageType;
        [DataMember]
        [XmlElement(ElementName = "PackageType", IsNullable = false)]
        public PackageTypeEnum PackageType
        {
            get { return _packageType; }
            set
            {
                _packageType = value;
                Status = DataStatus.Updated;
            }
        }


        #endregion

        
        /// <summary>
        /// XmlSerializer runs this constructor and then the property setters, so a deserialized
        /// group ends up Updated rather than New whenever any marking property is present.
        /// </summary>
        public SimpleQueryGroup()
        {
            Status = DataStatus.New;
        }

        /// <summary>
        /// Returns null for null Impacts and an empty string for an empty array. For {1, 3, 7} it
        /// returns "1,3,7".
        /// </summary>
        public string Impacts2Str()
        {
            if (Impacts==null) return null;
            return string.Join(",",Impacts.Select(i=>i.ToString()).ToArray());

        }

        /// <summary>
        /// Impacts goes in as its joined string. The child queries go in last, through this group's
        /// own enumerator, so a null Query_Array adds no children.
        /// </summary>
        public override string GetContent()
        {
            return GetContent("SimpleQueryGroup", GetContent("PackageId", PackageId), 
                GetContent ("Name",Name), GetContent ("FileName",FileName), GetContent ("isReadOnly",isReadOnly), GetContent ("Severity",Severity),
                GetContent ("isEncrypted",isEncrypted), GetContent ("Description",Description), GetContent ("Language",Language), GetContent ("Impacts",Impacts2Str()),
              GetChildrenContent(this.Cast<GeneralData>(),"SimpleQuery")  );
        }


        /// <summary>
        /// A null array is skipped. Otherwise each query's PackageId setter runs, which marks that
        /// query Updated.
        /// </summary>
        private void UpdateChildren()
        {
            if (Query_Array == null) return;
            foreach (SimpleQuery q in Query_Array)
                q.PackageId = PackageId;
        }

        #region IEnumerable<SimpleQuery> Members

        public IEnumerator<SimpleQuery> GetEnumerator()
        {
            // Query_Array is null until assigned; the shared NullEnumerator instance is returned
            // in its place so enumeration does not dereference null.
            if (Query_Array == null)
            {
                return NullEnumerator<SimpleQuery>.Instance;
            }
            return Query_Array.AsEnumerable().GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Delegates to the generic enumerator so both paths treat a null array the same.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
