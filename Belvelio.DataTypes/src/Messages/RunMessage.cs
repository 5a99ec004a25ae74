/*
 * Message carrying the QueryCollection for a run; the ObjectValidator attribute makes Enterprise
 * Library validation descend into that collection's own validation rules.
 */
using System.Text;
using System.Xml.Serialization;


using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using Belvelio.DataTypes;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes.Messages
{
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "RunMessage")]
    [DataContract]
    public class RunMessage : GeneralMessage
    {
        [DataMember]
        [ObjectValidator]
        public QueryCollection QueryEnvironment { get; set; }

        /// <summary>
        /// Each appended line starts with CRLF, so the query collection's own dump follows the base
        /// message dump on new lines.
        /// </summary>
        public override string GetContent()
        {
            System.Text.StringBuilder sb = new StringBuilder(base.GetContent());
            sb.Append("\r\nQueryEnvironment = " + QueryEnvironment.GetContent());
            return sb.ToString();
        }
    }
}
