using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// A ResultSummaryDetails entry
    /// </summary>
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public class ResultSummaryDetails : GeneralData
	{
        #region Constructors

        /// <summary>
        /// Default
        /// </summary>
        public ResultSummaryDetails()
		{
		}

		#endregion
        #region Public members

        #region SP fields

        /// <summary>
        /// As in SPResultSummary table's id field
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Id", IsNullable = false)]
        public long Id { get; set; }

        /// <summary>
        /// As in Query table's QueryId field
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "QueryId", IsNullable = false)]
        public long QueryId { get; set; }

        /// <summary>
        /// As in Query table's Name field
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "QueryName", IsNullable = false)]
        public string QueryName { get; set; }

        /// <summary>
        /// Translated from Guid to smaller int (for DB perfomance)
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Cwe", IsNullable = false)]
        public long Cwe { get; set; }

        /// <summary>
        /// Translated from Guid to QueryGroup.Name
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "QueryGroupName", IsNullable = false)]
        public string QueryGroupName { get; set; }

        /// <summary>
        /// Calculated according to Query's level (language and Language's level.
        /// 1 being query level; 2 being language level.)
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Severity", IsNullable = false)]
        public int Severity { get; set; }

        /// <summary>
        /// Number of results per this summary.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Count", IsNullable = false)]
        public long Count { get; set; }

        /// <summary>
        /// As in Task Run Id (e.g. /Dabild/run000012/)
        /// </summary>
        [DataMember]
        public string RunId { get; set; }

        /// <summary>
        /// Compilation message if occored. Empty is no message occored.
        /// </summary>
        [DataMember]
        public string ComplationMessage { get; set; }

        /// <summary>
        /// True if the result summary is false positive.
        /// </summary>
        public bool IsFalsePositive { get; set; }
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

            // Only five fields are logged here; RunId, Cwe, QueryGroupName, Date and
            // IsFalsePositive never appear in this text. The label "Count " keeps its trailing
            // space in the output.
            var result = GetContent(
                        "ResultSummaryDetails",
                        GetContent("Id", Id),
                        GetContent("QueryId", QueryId),
                        GetContent("QueryName", QueryName),
                        GetContent("Severity", Severity),
                        GetContent("Count ", Count)
                        );

            #endregion

            return result;
        }

        #endregion

        #endregion

        #region Private memebers

        /// <summary>
        /// As in SPResultSummary table's Date field
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Date", IsNullable = false)]
        public DateTime Date
        {
            // Unlike the auto-properties above, only Date marks the status as Updated when set.
            get { return _date; }
            set { _date = value; Status = DataStatus.Updated; }
        }
        /// <summary>
        /// As in SPResultSummary table's Date field
        /// </summary>
        private DateTime _date = DateTime.Now;

        #endregion

    } //~class

    /// <summary>
    /// A ResultSummary is a collection of ResultSummaryDetails for a run
    /// </summary>
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public class ResultSummary : GeneralData, IEnumerable<ResultSummaryDetails>
    {
		#region Constructors

		/// <summary>
		/// Consturctor
		/// </summary>
		public ResultSummary()
		{
		}

		#endregion

        #region Public members

        /// <summary>
        /// This is required for XML serializer according to 
        /// http://stackoverflow.com/questions/412693/net-why-does-xmlserializer-require-a-parameterless-constructor
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "ResultSummary_Array", IsNullable = false)]
        public List<ResultSummaryDetails> ResultSummary_Array
        {
            // The setter accepts null; GetEnumerator handles that case, but GetContent does not.
            get { return _resultSummary_Array; }
            set { _resultSummary_Array = value; }
        }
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

            // ToArray throws if ResultSummary_Array has been set to null.
            var result = GetChildrenContent(ResultSummary_Array.ToArray(), "--- ResultSummaryDetails");

            #endregion

            return result;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Starts as an empty list, so a new summary enumerates and logs with zero entries.
        /// </summary>
        private List<ResultSummaryDetails> _resultSummary_Array = new List<ResultSummaryDetails>();

        #endregion


        #region IEnumerable<ResultSummaryDetails> Members

        /// <summary>
        /// A null array yields an empty enumeration instead of throwing.
        /// </summary>
        public IEnumerator<ResultSummaryDetails> GetEnumerator()
        {
            if (ResultSummary_Array == null)
            {
                return NullEnumerator<ResultSummaryDetails>.Instance;
            }

            return ResultSummary_Array.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }//~class


    #region Class NullEnumerator
    /// <summary>
    /// A shared, stateless enumerator that never yields an item; MoveNext is always false, so one
    /// static instance can serve every caller.
    /// </summary>
    public class NullEnumerator<T> : IEnumerator<T> where T : class
    {
        static NullEnumerator<T> _instance = new NullEnumerator<T>();

        public static NullEnumerator<T> Instance
        {
            get { return _instance; }
        }

        #region IEnumerator<T> Members

        public T Current
        {
            get { return default(T); }
        }

        public void Dispose()
        {

        }

        object System.Collections.IEnumerator.Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return false;
        }

        public void Reset()
        {
        }

        #endregion
    }//~class

    #endregion

}//~namespace
