/*
 * Carries a CxQueue inside a GeneralMessage for data-contract and XML serialization, and extends
 * the base text dump with the queue's own content.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Text;

namespace Belvelio.DataTypes.Messages;

[XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "QueueCollectionMessage")]
[DataContract]
public class QueueCollectionMessage : GeneralMessage
{

    [DataMember]
    public CxQueue QueueCollection { get; set; }

    public override string GetContent()
    {
        StringBuilder content = new StringBuilder(base.GetContent());
        // A missing queue prints as NULL instead of throwing.
        content.Append("\r\nQueueCollection = " + ((QueueCollection != null) ? QueueCollection.GetContent() : "NULL"));
        return content.ToString();

    }
}
