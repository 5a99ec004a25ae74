/*
 * Message describing a run: run id, task id, source, engine cache and engine configuration, each
 * marked for object validation, with a text dump for diagnostics.
 */
using System.Text;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Runtime.Serialization;


namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "BuildMessage")]
    public class BuildMessage : GeneralMessage
    {
        #region Prop.
        #region RunID
        [DataMember]
        [ObjectValidator]
        public string RunId { get; set; }
        #endregion

        #region Source
        [DataMember]
        [ObjectValidator]
        public Sources Source { get; set; }
        #endregion

        #region TaskID
        [DataMember]
        [ObjectValidator]
        public long TaskId { get; set; }
        #endregion

        #region Cache
        [DataMember]
        [ObjectValidator]
        public EngineCache Cache { get; set; }
        #endregion

        #region Configuration
        [DataMember]
        [ObjectValidator]
        public EngineConfiguration EngineConfiguration { get; set; }
        #endregion

        #endregion Prop.

        #region Method
        /// <summary>
        /// Source and EngineConfiguration are dereferenced without checks, so both must be set
        /// before this is called; only a missing Cache is written as NULL. Each section starts on a
        /// new line, and a trailing CRLF ends the text.
        /// </summary>
        public override string GetContent()
        {
            StringBuilder sb = new StringBuilder(base.GetContent());

            sb.Append("\r\n" + "Source  = " + Source.GetContent());

            if (Cache != null)
            {
                sb.Append("\r\n" + "Cache  = " + Cache.GetContent());
            }
            else
            {
                sb.Append("\r\n" + "Cache  = NULL");
            }

            sb.Append("\r\n" + "Config = " + EngineConfiguration.GetContent());
            sb.Append("\r\n");

            return sb.ToString();
        }


        #endregion
    }
}
