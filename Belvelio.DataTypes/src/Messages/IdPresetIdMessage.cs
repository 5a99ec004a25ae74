/*
 * Message that adds a preset id to GeneralMessage; its text dump extends the base dump with an id
 * line and a preset id line.
 */
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "IdPresetIdMessage")]
    public class IdPresetIdMessage : GeneralMessage
    {
        [DataMember]
        public long PresetId { get; set; }

        public override string GetContent()
        {
            System.Text.StringBuilder sb = new StringBuilder(base.GetContent());
            // The value written under the label Id is the inherited SessionId.
            sb.Append("\r\nId = " + SessionId.ToString());
            sb.Append("\r\nPresetId = " + PresetId.ToString());
            return sb.ToString();
        }
    }
}
