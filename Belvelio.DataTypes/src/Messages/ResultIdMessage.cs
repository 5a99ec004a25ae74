/*
 * Wraps a result id in a GeneralMessage and appends the session id and the result id to the base
 * text dump.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Text;

namespace Belvelio.DataTypes.Messages;

[DataContract]
[XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "ResultIdMessage")]
public class ResultIdMessage : GeneralMessage
{
    [DataMember]
    public long ResultId { get; set; }

    public override string GetContent()
    {
        StringBuilder content = new StringBuilder(base.GetContent());
        // The session id appears under the label Id, ahead of the Result Id line.
        content.Append("\r\nId = " + SessionId.ToString());
        content.Append("\r\nResult Id = " + ResultId.ToString());
        return content.ToString();
    }
}
