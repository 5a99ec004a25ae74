/*
 * Carries scan progress reports. StatusCollection bundles an array of Status entries with a
 * StatusId and a ShallReconnect flag. Each Status describes one run through its stage,
 * percentages, messages, state flags, ids and times. Status marks itself Updated only through the
 * properties with explicit setters: the stage texts, Details, IsRunning, IsUnknown, IsQueued,
 * IsFinished, ResultId, ScanId and SourceId. The auto-properties, such as CurrentStage, the
 * percentages, project and task data, the times and LOC, leave the marking untouched. ElapsedTime
 * travels in XML as a duration string through ElapsedTimeXml.
 */
using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.Text;



namespace Belvelio.DataTypes
{
    [XmlRoot(Namespace = @"http://DT", IsNullable = false)]
    [Serializable()]
    [DataContract()]
    public class StatusCollection : GeneralData
    {
        /// <summary>
        /// Each entry is written as a repeated Status element directly under the collection root,
        /// with no wrapper element; the array is null until assigned.
        /// </summary>
        [XmlElement("Status", IsNullable = false, ElementName = "Status")]
        [DataMember]
        public Status[] Status_Array { get; set; }

        [DataMember]
        public string StatusId { get; set; }

        /// <summary>
        /// Has no XmlElement attribute, but XmlSerializer still writes it under its own property
        /// name, as with StatusId.
        /// </summary>
        [DataMember]
        public bool ShallReconnect { get; set; }
    }




    [XmlRoot(Namespace = @"http://DT", IsNullable = false)]
    [Serializable()]
    public class Status : GeneralData
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public Status()
        {
            // Inside this class the simple name Status resolves to the inherited GeneralData
            // property, not to the type, so this line marks the new object New.
            Status = DataStatus.New;
            // Starts at -1 rather than 0, so a reading of 0 only ever comes from an assignment.
            QueuePosition = -1;
        }

        [XmlElement(ElementName = "CurrentStage", IsNullable = false)]
        [DataMember]
        public int CurrentStage { get; set; }

      
        [DataMember]
        public DateTime TimeFinished { get; set; }

        [DataMember]
        public int QueuePosition { get; set; }

        /// <summary>
        /// indicates, there was error occured.
        /// </summary>
        [XmlElement(ElementName = "IsErrorOccured", IsNullable = false)]
        [DataMember]
        public bool IsErrorOccured { get; set; }

        [DataMember]
        [XmlElement(ElementName = "IsCanceled", IsNullable = false)]
        public bool IsCanceled { get; set; }


        [DataMember]
        [XmlElement(ElementName = "TotalPercent", IsNullable = false)]
        public int TotalPercent { get; set; }

        [XmlElement(ElementName = "CurrentStagePercent", IsNullable = false)]
        [DataMember]
        public int CurrentStagePercent { get; set; }

        [DataMember]
        [XmlElement(ElementName = "StageName", IsNullable = false)]
        public string StageName
        {
            get { return _stageName; }
            set
            {
                _stageName = value;
                Status = DataStatus.Updated;
            }
        }
        /// <summary>
        /// StageName, StageMessage, StepMessage and Details start as empty strings, but their
        /// setters accept null.
        /// </summary>
        private string _stageName = "";

        [DataMember]
        [XmlElement(ElementName = "StageMessage", IsNullable = false)]
        public string StageMessage
        {
            get { return _stageMessage; }
            set
            {
                _stageMessage = value;
                Status = DataStatus.Updated;
            }
        }
        private string _stageMessage = "";

        [XmlElement(ElementName = "StepMessage", IsNullable = false)]
        [DataMember]
        public string StepMessage
        {
            get { return _stepMessage; }
            set
            {
                _stepMessage = value;
                Status = DataStatus.Updated;
            }
        }
        private string _stepMessage = "";

        [XmlElement(ElementName = "Details", IsNullable = false)]
        [DataMember]
        public string Details
        {
            get { return _details; }
            set
            {
                _details = value;
                Status = DataStatus.Updated;
            }
        }
        private string _details = "";

        [XmlElement(ElementName = "IsRunning", IsNullable = false)]
        [DataMember]
        public bool IsRunning
        {
            get { return _isRunning; }
            set
            {
                _isRunning = value;
                Status = DataStatus.Updated;
            }
        }
        private bool _isRunning;

        [DataMember]
        [XmlElement(ElementName = "IsUnknown", IsNullable = false)]
        public bool IsUnknown
        {
            get { return _isUnknown; }
            set
            {
                _isUnknown = value;
                Status = DataStatus.Updated;
            }
        }
        private bool _isUnknown;

        [DataMember]
        [XmlElement(ElementName = "IsQueued", IsNullable = false)]
        public bool IsQueued
        {
            get { return _isQueued; }
            set
            {
                _isQueued = value;
                Status = DataStatus.Updated;
            }
        }
        private bool _isQueued;

        
        [XmlElement(ElementName = "IsFinished", IsNullable = false)]
        [DataMember]
        public bool IsFinished
        {
            get { return _isFinished; }
            set
            {
                _isFinished = value;
                Status = DataStatus.Updated;
            }
        }
        private bool _isFinished;

        [XmlElement(ElementName = "ResultId", IsNullable = false)]
        [DataMember]
        public long ResultId
        {
            get { return _resultId; }
            set
            {
                _resultId = value;
                Status = DataStatus.Updated;
            }
        }
        private long _resultId;

        [XmlElement(ElementName = "ScanId", IsNullable = false)]
        [DataMember]
        public long ScanId
        {
            get { return _scanId; }
            set
            {
                _scanId = value;
                Status = DataStatus.Updated;
            }
        }
        private long _scanId = 0;

        [XmlElement(ElementName = "SourceId", IsNullable = false)]
        [DataMember]
        public string SourceId
        {
            get { return _sourceId; }
            set
            {
                _sourceId = value;
                Status = DataStatus.Updated;
            }
        }
        /// <summary>
        /// Unlike the other string fields, SourceId has no initializer and starts null.
        /// </summary>
        private string _sourceId;

        [XmlElement(ElementName = "ProjectId", IsNullable = false)]
        [DataMember]
        public long ProjectId { get; set; }

        [XmlElement(ElementName = "ProjectName", IsNullable = false)]
        [DataMember]
        public string ProjectName { get; set; }

        [XmlElement(ElementName = "TaskId", IsNullable = false)]
        [DataMember]
        public long TaskId { get; set; }

        [XmlElement(ElementName = "TaskName", IsNullable = false)]
        [DataMember]
        public string TaskName { get; set; }

        [XmlElement(ElementName = "TimeScheduled", IsNullable = false)]
        [DataMember]
        public DateTime TimeScheduled { get; set; }

        [XmlElement(ElementName = "RunId", IsNullable = false)]
        [DataMember]
        public string RunId { get; set; }

        /// <summary>
        /// XmlSerializer cannot write a TimeSpan, so XML skips this property and uses
        /// ElapsedTimeXml instead. Data contract serialization still carries it through DataMember.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public TimeSpan ElapsedTime { get; set; }

        /// <summary>
        /// XML form of ElapsedTime as a duration string, since XmlSerializer cannot write a TimeSpan.
        /// </summary>
        [XmlElement(ElementName = "ElapsedTime", IsNullable = false)]
        public string ElapsedTimeXml
        {
            // Produces an XML duration, for example 1 hour 30 minutes becomes "PT1H30M", and zero
            // becomes "PT0S".
            get { return XmlConvert.ToString(ElapsedTime); }
            // Null or empty text maps to TimeSpan.Zero. Text that is not a valid duration makes
            // XmlConvert throw a FormatException during deserialization.
            set { ElapsedTime = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value); }
        }

        [XmlElement(ElementName = "TimeBeginWorking", IsNullable = false)]       
        [DataMember]
        public DateTime TimeBeginWorking { get; set; }        

        [XmlElement(ElementName = "IsAudit", IsNullable = false)]
        [DataMember]
        public bool IsAudit { get; set; }

        /// <summary>
        /// Has no attributes, but XmlSerializer still writes it as an IsActive element because it
        /// is a public read-write property.
        /// </summary>
        public bool IsActive { get; set; }

        [XmlElement(ElementName = "CurrentStatus", IsNullable = false)]
        public CurrentStatusEnum CurrentStatus { get; set; }

        [XmlElement(ElementName = "LOC", IsNullable = false)]
        [DataMember]
        public long LOC { get; set; }

        public override string ToString()
        {
            // The segments are joined with no separators. For example, project 5, task 2, scan 9
            // and run "r1" give "Pid#5Tid#2Sid#9R#r1Status#" followed by the enum member name,
            // "#AuditFalse" and "#ActiveTrue".
            return "Pid#" + ProjectId + "Tid#" + TaskId + "Sid#" + ScanId + "R#" + RunId + "Status#" + CurrentStatus + "#Audit" + IsAudit + "#Active" + IsActive;
        }
        public override string GetContent()
        {
            // Builds on the base class text and appends one CRLF-prefixed line per field.
            StringBuilder sb = new StringBuilder(base.GetContent());

            sb.Append("\r\nPercent = " + TotalPercent.ToString());
            // StageMessage starts as an empty string. Because ToString is called on it, GetContent
            // throws a NullReferenceException if StageMessage was set to null.
            sb.Append("\r\nMessage = " + StageMessage.ToString());
            sb.Append("\r\nisRunning = " + IsRunning.ToString());
            sb.Append("\r\nisQueued = " + IsQueued.ToString());
            sb.Append("\r\nResultId = " + ResultId.ToString());
            sb.Append("\r\nisFinished = " + IsFinished.ToString());
            return sb.ToString();
        }
    }


}
