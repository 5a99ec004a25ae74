using System.Runtime.Serialization;
using System.Xml.Serialization;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Belvelio.DataTypes.Messages
{
    /// <summary>
    /// This message is a container of a simple boolean, and is used when passing it through IPC (as part of the envelop of GeneralMessage) 
    /// </summary>
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "BoolMessage")]
    public class BoolMessage : GeneralMessage
    {
        #region SP members

        /// <summary>
        /// The range check runs against a bool member; per the note that follows, a regex cannot be
        /// used for a boolean.
        /// </summary>
        [DataMember]
        // Regex does not work with boolean
        [RangeValidator(typeof(bool), "False", RangeBoundaryType.Inclusive, "True", RangeBoundaryType.Inclusive)]
        public bool BooleanFlag { get; set; }

        #endregion
    }//~class
}//~namespace
