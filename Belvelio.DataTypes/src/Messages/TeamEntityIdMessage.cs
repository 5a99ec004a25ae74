/*
 * Adds a user name to a GeneralMessage and appends the session id and the user name to the base
 * text dump.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Text;

namespace Belvelio.DataTypes.Messages;

[DataContract]
[XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "TeamEntityIdMessage")]
public class TeamEntityIdMessage : GeneralMessage
{
    [DataMember]
    public string UserName { get; set; }

    public override string GetContent()
    {
        StringBuilder content = new StringBuilder(base.GetContent());
        content.Append("\r\nId = " + SessionId.ToString());
        // A null UserName concatenates as empty text, so this line still appears.
        content.Append("\r\nUserName = " + UserName);
        return content.ToString();
    }
}
