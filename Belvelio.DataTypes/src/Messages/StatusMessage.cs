/*
 * Wraps a Status in a GeneralMessage for data-contract and XML serialization, and adds the status
 * content to the base text dump.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;


namespace Belvelio.DataTypes.Messages;

[XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "StatusMessage")]
[DataContract]
public class StatusMessage : GeneralMessage
{

    /// <summary>
    /// ObjectValidator makes Enterprise Library validation run the nested Status object's own
    /// rules.
    /// </summary>
    [ObjectValidator()]
    [DataMember]
    public Status ProcessStatus { get; set; }
    public override string GetContent()
    {
        StringBuilder content = new StringBuilder(base.GetContent());
        content.Append("\r\nStatus = " + (ProcessStatus != null ? ProcessStatus.GetContent() : "NULL"));
        return content.ToString();
    }

}
