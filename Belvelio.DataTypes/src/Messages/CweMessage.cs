using System;
using System.Text;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Belvelio.DataTypes.Messages
{
    /// <summary>
    /// This message is a container of a simple Cwe, and is used when passing it through IPC (as part of the envelop of GeneralMessage) 
    /// </summary>
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "CweMessage")]
    public class CweMessage : GeneralMessage
    {
        #region SP members

        [DataMember]
        public Cwe Cwe { get; set; }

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

            StringBuilder result = new StringBuilder(base.GetContent());

            result.Append("\r\nSession Id = " + SessionId.ToString());
            // Cwe is dereferenced directly, so this throws when Cwe is null.
            result.Append("\r\nCwe = " + Cwe.ToString());

            #endregion

            return result.ToString();
        }

        #endregion
    }//~class
}//~namespace
