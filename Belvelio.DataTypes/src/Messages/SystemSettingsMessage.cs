/*
 * Message that wraps a SystemSettings object together with three validity flags for the report,
 * result and executables folders. It is built around an existing settings instance, and
 * GetUpdatedSystemSetting hands back that same instance, so callers edit the message's settings
 * directly rather than a copy.
 */
using System.Text;
using System.Xml.Serialization;
using Belvelio.DataTypes;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "SystemSettingsMessage")]
    public class SystemSettingsMessage:GeneralMessage
    {
        public SystemSettingsMessage(SystemSettings systemSettings)
        {
            Settings = systemSettings;
        }

        [DataMember]
        public SystemSettings Settings { get; set; }
        [DataMember]
        public bool ReportFolderValid { get; set; }
        [DataMember]
        public bool ResultFolderValid { get; set; }
        [DataMember]
        public bool ExecutablesFolderValid { get; set; }

        /// <summary>
        /// Dumps the SMTP and folder settings for display; the password is replaced by a fixed
        /// mask, and the ResultFolder line shows the ResultFolderValid flag rather than a path.
        /// </summary>
        public override string GetContent()
        {
            System.Text.StringBuilder sb = new StringBuilder(base.GetContent());
            sb.Append("\r\nHost = " + Settings.SMTPHost);
            sb.Append("\r\nPort = " + Settings.SMTPPort.Value);
            sb.Append("\r\nSmtpOverSsl = " + Settings.SmtpOverSsl);
            sb.Append("\r\nSMTPEncryption = " + Settings.SMTPEncryption);
            sb.Append("\r\nUseDefaultCredentials = " + Settings.SMTPUseDefaultCredentials);
            sb.Append("\r\nUsername = " + Settings.SMTPUserName);
            sb.Append("\r\nPassword = ******");
            sb.Append("\r\nResultFolder = " + ResultFolderValid);
            sb.Append("\r\nMaxScans = " + Settings.MaxScans);
            sb.Append("\r\nReportFolder= " + Settings.ReportFolder);
            return sb.ToString();
        }

        /// <summary>
        /// Creates empty settings when none are set, so the result is never null and later calls
        /// return that same object.
        /// </summary>
        public SystemSettings GetUpdatedSystemSetting()
        {
            if (Settings == null)
                Settings = new SystemSettings();
            return Settings;
        }
    }
}
