/*
 * Holds system-wide settings as one record that both XmlSerializer and DataContractSerializer can
 * handle: SMTP mail delivery, scan limits, folder paths, predefined commands, memory sizes, web
 * server, default language and auto sign-in. A separate plain class describes a project's
 * recurring schedule. Each SystemSettings property with a backing field marks the object
 * DataStatus.Updated when assigned, including assignment by either deserializer.
 * ProjectScheduleDetails does not derive from GeneralData, carries no serialization attributes and
 * tracks no status.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Belvelio.DataTypes
{
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://DT", IsNullable=false)]
	[DataContract()]
	public class SystemSettings : GeneralData	
	{
        /// <summary>
        /// Public constants are compiled into calling assemblies, so changing either value requires
        /// those callers to be rebuilt.
        /// </summary>
        public const int spareCharchters = 8;
        public const int SourceIdLength = 48;
        /// <summary>
        /// This auto-property is separate from MaxScans. It has no DataMember, so
        /// DataContractSerializer skips it, and its setter leaves Status unchanged. XmlSerializer
        /// still writes it, because it is a public read-write property.
        /// </summary>
        public int MaxScansAllowd { get; set; }

		private string smtpEncryption = "";
		private bool smtpOverSsl = false;
        private string smtpHost = "";
		/// <summary>
		/// Starts null, unlike the other value-type settings, which start at a number.
		/// </summary>
		private Nullable<int> smtpPort = null; 
        /// <summary>
        /// Of the int settings, only this one has a non-zero default: 10.
        /// </summary>
        private int completedScanShowTimeInMin = 10;
        private int maxScans;
        /// <summary>
        /// Has no initializer, so it starts null while the other string settings start empty. With
        /// IsNullable false, XmlSerializer omits the element for null rather than writing an empty
        /// one.
        /// </summary>
        private string sourcePath;
        /// <summary>
        /// Defaults to true, so a new settings object uses default credentials until this is
        /// cleared.
        /// </summary>
        private bool smtpDefaultCredentials = true;
        private string smtpUserName = "";
        private string smtpPassword = "";
        private string eMailFromAddress = "";

        private string reportFolder = "";
        private string resultFolder = "";
        private string executablesFolder = "";
        /// <summary>
        /// Starts as an empty list only for objects built with new. DataContractSerializer skips
        /// field initializers, so a payload without PredefinedCommands leaves this null.
        /// </summary>
        private List<Belvelio.DataTypes.PredefinedCommand> predefinedCommands = new List<PredefinedCommand>();
		private float memory_32;
		private float memory_64;
		private string webServer = "";
		private int defaultLanguage;
        private bool allowAutoSignIn = false;

        [System.Xml.Serialization.XmlElementAttribute(ElementName="SMTPEncryption", IsNullable=false), DataMember()]
		public string SMTPEncryption
		{
			get { return smtpEncryption; }
			set { smtpEncryption = value; this.Status = DataStatus.Updated; }
		}


        /// <summary>
        /// The XML element name UseEncryptionOnSmtp differs from the property name, which
        /// DataContractSerializer uses by default, so the two serialized forms name this setting
        /// differently.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "UseEncryptionOnSmtp", IsNullable = false), DataMember()]
        public bool SmtpOverSsl
		{
			get { return smtpOverSsl; }
			set { smtpOverSsl = value; this.Status = DataStatus.Updated; }
		}
		
        [System.Xml.Serialization.XmlElementAttribute(ElementName="SMTPHost", IsNullable=false), DataMember()]    
        public string SMTPHost
		{
			get { return smtpHost; }
			set { smtpHost = value; this.Status = DataStatus.Updated; }
		}
		
		/// <summary>
		/// With IsNullable true, XmlSerializer writes a nil marker when the port is null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName="SMTPPort", IsNullable=true), DataMember()]
		public Nullable<int> SMTPPort
		{
			get { return smtpPort; }
			set { smtpPort = value; this.Status = DataStatus.Updated; }
        }

        /// <summary>
        /// Tracked in Status and serialized by both serializers, unlike MaxScansAllowd above.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "MaxScans", IsNullable = false), DataMember()] 
        public int MaxScans
		{
			get { return maxScans; }
			set { maxScans = value; this.Status = DataStatus.Updated; }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "CompletedScanShowTimeInMin", IsNullable = false), DataMember()] 
        public int CompletedScanShowTimeInMin
		{
			get { return completedScanShowTimeInMin; }
			set { completedScanShowTimeInMin = value; this.Status = DataStatus.Updated; }
		}			

		[System.Xml.Serialization.XmlElementAttribute(ElementName="SourcePath", IsNullable=false), DataMember()]
		public string SourcePath
		{
			get { return sourcePath; }
			set { sourcePath = value; this.Status = DataStatus.Updated; }
		}

        /// <summary>
        /// Same split as SmtpOverSsl: XML uses SMTPDefaultCredentials, while the data contract uses
        /// SMTPUseDefaultCredentials.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "SMTPDefaultCredentials", IsNullable = false), DataMember()]
        public bool SMTPUseDefaultCredentials
        {
            get { return smtpDefaultCredentials; }
            set { smtpDefaultCredentials = value; this.Status = DataStatus.Updated; }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "SMTPUserName", IsNullable = false), DataMember()]
        public string SMTPUserName
        {
            get { return smtpUserName; }
            set { smtpUserName = value; this.Status = DataStatus.Updated; }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "SMTPPassword", IsNullable = false), DataMember()]
        public string SMTPPassword
        {
            get { return smtpPassword; }
            set { smtpPassword = value; this.Status = DataStatus.Updated; }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "EMailFromAddress", IsNullable = false), DataMember()]
        public string EMailFromAddress
        {
            get { return eMailFromAddress; }
            set { eMailFromAddress = value; this.Status = DataStatus.Updated; }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ReportFolder", IsNullable =false), DataMember()]
        public string ReportFolder
        {
            get
            {
                return reportFolder;
            }
            set
            {
                reportFolder = value; this.Status = DataStatus.Updated;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ResultFolder", IsNullable = false), DataMember()]
        public string ResultFolder
        {
            get
            {
                return resultFolder;
            }
            set
            {
                resultFolder = value; this.Status = DataStatus.Updated;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ExecutablesFolder", IsNullable = false), DataMember()]
        public string ExecutablesFolder
        {
            get
            {
                return executablesFolder;
            }
            set
            {
                executablesFolder = value; this.Status = DataStatus.Updated;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "PredefinedCommands", IsNullable = false), DataMember()]
        public List<Belvelio.DataTypes.PredefinedCommand> PredefinedCommands
        {
            // Callers can add or remove commands through the returned list without Status
            // changing; only assigning a new list flags the object.
            get
            {
                return predefinedCommands;
            }
            set
            {
                predefinedCommands = value; this.Status = DataStatus.Updated;
            }
        }

		[DataMember(), System.Xml.Serialization.XmlElementAttribute(ElementName="Memory_32", IsNullable=false)]
		public float Memory_32
		{
			get { return memory_32; }
			set { memory_32 = value; this.Status = DataStatus.Updated; }
		}
		
		[DataMember(), System.Xml.Serialization.XmlElementAttribute(ElementName="Memory_64", IsNullable=false)]
		public float Memory_64
		{
			get { return memory_64; }
			set { memory_64 = value; this.Status = DataStatus.Updated; }
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="WebServer", IsNullable=false), DataMember()]
		public string WebServer
		{
			get { return webServer; }
			set { webServer = value; this.Status = DataStatus.Updated; }
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName="DefaultLanguage", IsNullable=false), DataMember()]
		public int DefaultLanguage
		{
			get { return defaultLanguage; }
			set { defaultLanguage = value; this.Status = DataStatus.Updated; }
		}

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "AllowAutoSignIn", IsNullable = false), DataMember()]
        public bool AllowAutoSignIn
        {
            get { return allowAutoSignIn; }
            set { allowAutoSignIn = value; this.Status = DataStatus.Updated; }
        }

        /// <summary>
        /// Returns a fixed label; none of the settings values appear in the text.
        /// </summary>
        public override string GetContent()
        {
            return "SystemSettings";
        }

        
    }

    /// <summary>
    /// Plain auto-properties with no range checks, so month, day, hour and minute values are stored
    /// as given; DaysInWeek starts null.
    /// </summary>
    public class ProjectScheduleDetails
    {
        public Int64 Id { get; set; }

        public Int64 ProjectId { get; set; }

        public int ScheduleId { get; set; }

        public bool Active { get; set; }

        /// <summary>
        /// A plain property of this class: it has no GeneralData Status, so nothing sets this
        /// automatically when other properties change.
        /// </summary>
        public ProjectScheduleUpdateStatus UpdateStatus { get; set; }

        public SchedulingType SchedulingType { get; set; }

        public int Interval { get; set; }

        public int Month { get; set; }

        public int WeekInMonth { get; set; }

        public int DayInMonth { get; set; }
        
        public WeekDay[] DaysInWeek { get; set; }

        public int Hour { get; set; }

        public int Minute { get; set; }

        public static bool IsValidate(ProjectScheduleDetails details, out string errMessage)
        {
            errMessage = string.Empty;

            return true;
        }


        
    }

}
