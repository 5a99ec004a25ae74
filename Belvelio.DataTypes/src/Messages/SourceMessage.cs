using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

namespace Belvelio.DataTypes.Messages
{
	/// <summary>
	/// Data structure encapsulating all the parameters required for the Run engine command.
	/// </summary>
	[DataContract]
	[XmlRoot( Namespace="http://DT", IsNullable=false, ElementName="SourceMessage")]
	public class SourceMessage : GeneralMessage
	{
		/// <summary>
		/// Source (where the source code resides)
		/// </summary>
        [DataMember]
        [ObjectValidator]
		public Sources Source { get; set; }

        /// <summary>
        /// DatabasePartialName
        /// </summary>
        [DataMember]
        public long TaskId { get; set; }

        #region Get content functions

        /// <summary>
        /// This method is implemented for log and debug use.
        /// In the future, it could also be used for the implementation of IComparable which override Equals and 
        /// operator == 
        /// <returns></returns>
        public override string GetContent()
        {
            #region get content

            StringBuilder result = new StringBuilder(base.GetContent());

            // The SessionId is logged under the label "ID".
            result.Append("\r\nID = " + SessionId.ToString());
            // Source is dereferenced directly, so this throws when Source is null.
            result.Append("\r\nSource  = " + Source.GetContent());
            result.Append("\r\n");

            #endregion

            return result.ToString();
        }

        #endregion
    }//~class
}//~namespace
