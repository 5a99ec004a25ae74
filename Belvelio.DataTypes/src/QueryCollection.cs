/*
 * Holds an array of SimpleQueryGroup items and lets callers enumerate the groups directly. A null
 * array is not dereferenced during enumeration; the shared NullEnumerator instance is returned
 * instead. Replacing the array marks the collection Updated. GetContent builds its text from the
 * groups it enumerates, each cast to GeneralData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;


namespace Belvelio.DataTypes
{
    [XmlRoot(Namespace = @"http://DT", IsNullable = false)]
    [Serializable()]
    public class QueryCollection : GeneralData, IEnumerable<SimpleQueryGroup>
    {
        private SimpleQueryGroup[] _group_Array;
        [DataMember]
        [XmlElement("Group_Array", IsNullable = false, ElementName = "Group_Array")]
        public SimpleQueryGroup[] Group_Array { get { return _group_Array; } set { _group_Array = value; Status = DataStatus.Updated; } }

        public override string GetContent()
        {
            return "QueryCollection" + GetChildrenContent(this.Cast<GeneralData>(),"SimpleQueryGroup");
        }

     

        #region IEnumerable<SimpleQueryGroup> Members

        public IEnumerator<SimpleQueryGroup> GetEnumerator()
        {
            // Group_Array is null until it is assigned, so this check keeps foreach over a fresh
            // or empty-XML collection from dereferencing null.
            if (Group_Array == null)
            {
                return NullEnumerator<SimpleQueryGroup>.Instance;
            }
            return Group_Array.AsEnumerable().GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The non-generic path delegates to the generic one, so both handle a null array the same
        /// way.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }

}
