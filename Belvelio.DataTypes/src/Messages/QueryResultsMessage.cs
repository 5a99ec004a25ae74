using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Belvelio.DataTypes.Messages
{
    /// <summary>
    /// A Query Results message is a container for the entire collection of ResultsPerQuery.
    /// A message will typically be casted to other message classes when being sent as an IPC.
    /// This message derives from GeneralMessage and implements the log, debug and validation.
    /// 
    /// It also implements the GetContent() method. For more about the message classes see description 
    /// in the GeneralMessage class.
    /// </summary>
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "QueryResultsMessage")]
    public class QueryResultsMessage : GeneralMessage
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public QueryResultsMessage()
        {
            // The status is set to New after the base constructor runs, so it overrides whatever
            // the base class set.
            Status = DataStatus.New;
        }

        #endregion

        #region SP members

        [DataMember]
        public ResultsPerQuery ResultsPerQuery { get; set; }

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

            StringBuilder result = new StringBuilder(
                    base.GetContent()
                );

            // A null ResultsPerQuery is logged as the text "NULL" instead of throwing.
            result.Append("\r\nResultsPerQuery = " + (ResultsPerQuery != null ? ResultsPerQuery.GetContent() : "NULL"));

            #endregion

            return result.ToString();
        }

        #endregion
    }//~class
}//~namespace
