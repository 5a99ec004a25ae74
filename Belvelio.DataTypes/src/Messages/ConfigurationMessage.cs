/*
 * Message carrying an engine configuration; replacing the configuration also asks for the message
 * to be marked Updated.
 */
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Belvelio.DataTypes;

namespace Belvelio.DataTypes.Messages
{
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "ConfigurationMessage")]
    [DataContract]
    public class ConfigurationMessage : GeneralMessage
    {
        #region Constructor

        public ConfigurationMessage()
        {
            Status = DataStatus.New;
        }

        #endregion

        #region Prop.
        private EngineConfiguration configuration;
        [DataMember]
        public EngineConfiguration Configuration
        {
            get
            {
                return configuration;
            }
            // Updated only takes effect once the status has left New, because GeneralData's setter
            // keeps New; on a fresh message the status stays New.
            set
            {
                configuration = value;
                Status = DataStatus.Updated;
            }
        }
        #endregion


        #region Method

        /// <summary>
        /// configuration must be non-null here, or this throws.
        /// </summary>
        public override string GetContent()
        {
            StringBuilder sb = new StringBuilder(base.GetContent());

            sb.Append("\r\n" + "SessionId: " + SessionId);
            sb.Append("\r\n" + "Configuration: " + configuration.GetContent());

            return sb.ToString();
        }
        #endregion
    }
}
