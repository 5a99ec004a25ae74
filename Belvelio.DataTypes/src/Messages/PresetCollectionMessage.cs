/*
 * Message that wraps a PresetCollection. Its debug text appends that collection's own GetContent
 * output to the base message's text.
 */
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "PresetCollectionMessage")]
    public class PresetCollectionMessage : GeneralMessage
    {
        #region Properties

        [DataMember]
        public PresetCollection PresetCollection { get; set; }

        #endregion Properties

        #region Override Methods

        public override string GetContent()
        {
            StringBuilder content = new StringBuilder(base.GetContent());
            // There is no null check here, so PresetCollection must be set before GetContent is
            // called.
            content.Append("\r\nPresetCollection = " + this.PresetCollection.GetContent());
            return content.ToString();
        }

        #endregion Override Methods
    }
}
