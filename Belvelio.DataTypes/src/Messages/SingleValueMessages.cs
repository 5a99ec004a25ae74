using System;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using PE = Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Belvelio.DataTypes.Messages
{
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "PresetMessage")]
    [DataContract]
    public class PresetMessage : GeneralMessage
    {
        [DataMember]
        public Preset Preset { get; set; }
    }
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "RoleCollectionMessage")]
    public class RoleCollectionMessage : GeneralMessage
    {
        public RoleCollection RoleCollection { get; set; }

        public override string GetContent()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(base.GetContent());
            // RoleCollection must be set before this is called, because its GetContent is invoked
            // directly and a null collection ends in a NullReferenceException.
            sb.Append("\r\nRoleCollection = " + RoleCollection.GetContent());
            return sb.ToString();
        }
    }
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "EngineStatusMessage")]
    [DataContract]
    public class EngineStatusMessage : GeneralMessage
    {
        [DataMember]
        public EngineStatus CurrentEngineStatus { get; set; }
    }
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "CweIdMessage")]
    public class CweIdMessage : GeneralMessage
    {
        [DataMember]
        public long CweId { get; set; }
        /// <summary>
        /// Get object's content
        /// </summary>
        /// <returns>GetContent string</returns>
        public override string GetContent()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(base.GetContent());
            sb.Append("\r\nSession Id = " + SessionId.ToString());
            sb.Append("\r\n_cweId = " + CweId.ToString());
            return sb.ToString();
        }
    }
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "CPUUtilizationMessage")]
    public class CPUUtilizationMessage : GeneralMessage
    {
        /// <summary>
        /// Starts at 100, the top of the allowed range, so an instance whose value is never
        /// assigned reports full utilization.
        /// </summary>
        private float utilization = 100;

        /// <summary>
        /// The range attribute only records the 0 to 100 inclusive bound for Enterprise Library
        /// validation. The setter below stores any float, so a value such as 150 stays in place
        /// until a validator is run against the object.
        /// </summary>
        [DataMember]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator(0f, PE.RangeBoundaryType.Inclusive, 100f, PE.RangeBoundaryType.Inclusive)]
        public float Utilization
        {
            get { return utilization; }
            set { utilization = value; }
        }

        public override string GetContent()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(base.GetContent());
            sb.Append("\r\nUtilization = " + Utilization.ToString());
            return sb.ToString();
        }
    }
    /// <summary>
    /// XmlSerializer writes this type under the root element name TaskReportRequestMessage given in
    /// the attribute, not under the class name, so XML readers must expect that name.
    /// </summary>
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "TaskReportRequestMessage")]
    public class ProjectReportRequestMessage : GeneralMessage
    {
        [DataMember]
        public Int64 ProjectId { get; set; }
    }
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "ConfigurationCollectionMessage")]
    public class ConfigurationCollectionMessage : GeneralMessage
    {
        public ConfigurationCollectionMessage() : base() { Status = DataStatus.New; }

        private EngineConfigurationCollection _configurationCollection;

        [DataMember]
        public EngineConfigurationCollection ConfigurationCollection
        {
            get
            {
                return _configurationCollection;
            }
            set
            {
                _configurationCollection = value;
                // Every assignment marks the message Updated, including null or the same object
                // again. The constructor's New status survives only while the payload is never
                // set.
                Status = DataStatus.Updated;
            }
        }

        #region iGetContent Members

        public override string GetContent()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(base.GetContent());
            sb.Append("\r\nSessionId: " + SessionId);
            // Reads the backing field, so the collection must be assigned first; a null payload
            // makes the GetContent call throw.
            sb.Append("\r\nConfiguration: " + _configurationCollection.GetContent());
            return sb.ToString();
        }
        #endregion

    }

}
