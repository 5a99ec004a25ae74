/*
 * Message carrying a ResultCollection that is validated as a nested object, a pattern-checked
 * source id, and a byte array. Its debug text covers the collection but not the byte array.
 */
using System.Linq;
using System.Text;
using Belvelio.DataTypes.Messages;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Belvelio.DataTypes.Messages
{
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "ResultMessage")]
    [DataContract]
    public class ResultMessage : GeneralMessage
    {
        #region Fields
        
        /// <summary>
        /// Starts empty, so SourceId reads as an empty string rather than null until it is
        /// assigned.
        /// </summary>
        private string sourceId = string.Empty;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The pattern is not anchored. Any value containing a letter, digit or underscore matches,
        /// while an empty string does not.
        /// </summary>
        [DataMember]
        [RegexValidator("(\\w|\\d)+")]
        public string SourceId 
        { get { return sourceId; } set {sourceId = value;} }

        [DataMember]
         [ObjectValidator] 
        public ResultCollection Result { get; set; }

        [DataMember]
        public byte[] ResultCollectionArray { get; set; }

        #endregion Properties

        #region Override Methods


        public override string GetContent()
        {
            StringBuilder content = new StringBuilder(base.GetContent());
            // A missing Result is printed as "NULL" instead of throwing.
            content.Append("\r\nResult = " + ((Result!=null) ? Result.GetContent():"NULL"));
            return content.ToString();
        }
        
        #endregion Override Methods
    }
}
