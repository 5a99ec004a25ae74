/*
 * Represents a scheduled task. It holds identifiers, the owning project and session, an engine
 * configuration, a preset, a scan collection, post-scan actions, a scheduled time with weekday
 * flags, and a task type. Nearly every setter records a change by setting the inherited Status to
 * Updated, so callers can tell edited instances from untouched ones; assigning TaskScan is the one
 * exception. A task can be enumerated directly to walk its TaskScan entries. GetContent builds a
 * labeled debug dump through the inherited helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace Belvelio.DataTypes
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public class Task : GeneralData, IEnumerable<TaskScan>
    {
        #region Fields

        private long _id;
        private string _sessionId = string.Empty;
        /// <summary>
        /// The empty-string defaults keep TaskName, OpenedBy, SessionId and SourceId from reading
        /// as null on a new instance.
        /// </summary>
        private string _taskName = "";
        private TaskScanCollection _taskScan;
        private PostScanActionCollection _postScanAction;
        /// <summary>
        /// New tasks start enabled.
        /// </summary>
        private bool _enabled = true;
        private long _projectId;
        private string _openedBy = "";
        private EngineConfiguration _engineConfiguration;
        private Preset _preset;
        /// <summary>
        /// Defaults to the local time at which the instance is constructed.
        /// </summary>
        private DateTime _timeScheduled = DateTime.Now;
        private TaskType _taskType;
        /// <summary>
        /// There is one flag per weekday. The flags are independent, so any combination can be set,
        /// including none.
        /// </summary>
        private bool _monday;
        private bool _tuesday;
        private bool _wednesday;
        private bool _thursday;
        private bool _friday;
        private bool _saturday;
        private bool _sunday;
        private string _sourceId = string.Empty;
        #endregion

        #region Properties

        /// <summary>
        /// Setters, including those a serializer calls while reading, set Status to Updated. A
        /// freshly deserialized task therefore reports Updated unless Status is set again
        /// afterwards.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Id", IsNullable = false)]
        public long Id { get { return _id; } set { _id = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "SessionId", IsNullable = false)]
        public string SessionId { get { return _sessionId; } set { _sessionId = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "TaskName", IsNullable = false)]
        public string TaskName { get { return _taskName; } set { _taskName = value; this.Status = DataStatus.Updated; } }

        /// <summary>
        /// Unlike the other setters, this one leaves Status unchanged, so replacing the scan
        /// collection does not flag the task as updated.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "TaskScan", IsNullable = false)]
        public TaskScanCollection TaskScan { get { return _taskScan; } set { _taskScan = value; } }

        [DataMember]
        [XmlElement(ElementName = "PostScanAction", IsNullable = false)]
        public PostScanActionCollection PostScanAction { get { return _postScanAction; } set { _postScanAction = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "Enabled", IsNullable = false)]
        public bool Enabled { get { return _enabled; } set { _enabled = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "ProjectId", IsNullable = false)]
        public long ProjectId { get { return _projectId; } set { _projectId = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "OpenedBy", IsNullable = false)]
        public string OpenedBy { get { return _openedBy; } set { _openedBy = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "EngineConfiguration", IsNullable = false)]
        public EngineConfiguration EngineConfiguration { get { return _engineConfiguration; } set { _engineConfiguration = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "Preset", IsNullable = false)]
        public Preset Preset { get { return _preset; } set { _preset = value; this.Status = DataStatus.Updated; } }

        /// <summary>
        /// There is no XmlElement attribute here, so XmlSerializer uses the property name as the
        /// element name. The same holds for every property below.
        /// </summary>
        [DataMember]
        public DateTime TimeScheduled { get { return _timeScheduled; } set { _timeScheduled = value; this.Status = DataStatus.Updated;  } }

        [DataMember]
        public TaskType TaskType { get { return _taskType; } set { _taskType = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        public bool Monday { get { return _monday; } set { _monday = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        public bool Tuesday { get { return _tuesday; } set { _tuesday = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        public bool Wednesday { get { return _wednesday; } set { _wednesday = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        public bool Thursday { get { return _thursday; } set { _thursday = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        public bool Friday { get { return _friday; } set { _friday = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        public bool Saturday { get { return _saturday; } set { _saturday = value; this.Status = DataStatus.Updated; } }

        [DataMember]
        public bool Sunday { get { return _sunday; } set { _sunday = value; this.Status = DataStatus.Updated; } }
        
        [DataMember]
        public string SourceId { get { return _sourceId; } set {  _sourceId = value; this.Status = DataStatus.Updated;  } }
        #endregion

        #region Override Methods
        /// <summary>
        /// Return a string of content for debug purposes
        /// </summary>
        /// <returns></returns>
        public override string GetContent()
        {
            // Builds an array whose first entry is the label "Task", followed by one labeled entry
            // per value, and passes it to the inherited array overload to produce the text.
            // IsPublic comes from the base class.
            return GetContent(new string[] { "Task",
                GetContent("Id", Id),
                GetContent("EngineConfiguration", EngineConfiguration),
                GetContent("Preset", Preset),
                GetContent("TaskScan", TaskScan),
                GetContent("Sunday ", Sunday),
                GetContent("Monday ", Monday),
                GetContent("Tuesday ", Tuesday),
                GetContent("Wednesday ", Wednesday),
                GetContent("Thursday ", Thursday),
                GetContent("Friday ", Friday),
                GetContent("Saturday ", Saturday),
                GetContent("Saturday ", Saturday),
                GetContent("Saturday ", Saturday),
                GetContent("SessionId ", SessionId),
                GetContent("TaskName ", TaskName),
                GetContent("TaskType ", TaskType),
                GetContent("TimeScheduled ", TimeScheduled),
                GetContent("Enabled", Enabled),
                GetContent("IsPublic", IsPublic)
            });
        }

        #region IEnumerable<TaskScan> Members

        /// <summary>
        /// When TaskScan is null, this returns NullEnumerator's instance instead of dereferencing
        /// null. Otherwise it delegates to the collection's own enumerator.
        /// </summary>
        public IEnumerator<TaskScan> GetEnumerator()
        {
            if (TaskScan == null)
            {
                return NullEnumerator<TaskScan>.Instance;
            }
            else
            {
                return TaskScan.GetEnumerator();
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The non-generic interface method forwards to the generic one, so both paths share the
        /// same null handling.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
        #endregion
    }
}
