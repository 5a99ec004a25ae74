/*
 * Describes one scan-queue request as auto-properties that serialize both as a data contract and
 * as XML. Setting a property does not update the GeneralData Status. SchedulerId is computed on
 * every read from four of the properties and is never serialized. GetContent appends a fixed
 * subset of the fields to the base text, one per line.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// One request of a scan run in the scan queue, with its progress.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class QueueEntry : GeneralData
    {
        [DataMember] public long Id { get; set; }
        [DataMember] public string SessionId { get; set; }
        [DataMember] public string RunId { get; set; }
        [DataMember] public long TaskId { get; set; }
        [DataMember] public string SourceId { get; set; }
        [DataMember] public long ProjectId { get; set; }
        [DataMember] public string ProjectName { get; set; }
        [DataMember] public string TaskName { get; set; }
        [DataMember] public long PresetId { get; set; }
        [DataMember] public long ConfigurationId { get; set; }
        [DataMember] public long ResultId { get; set; }
        [DataMember] public long ScanId { get; set; }
        [DataMember] public RequestEnum Request { get; set; }
        [DataMember] public CurrentStatusEnum CurrentStatus { get; set; }
        [DataMember] public int CurrentStage { get; set; }
        [DataMember] public int CurrentStagePercent { get; set; }
        [DataMember] public int FinishPercent { get; set; }
        [DataMember] public string StageName { get; set; }
        [DataMember] public string StageMessage { get; set; }
        [DataMember] public string StepMessage { get; set; }
        [DataMember] public string Details { get; set; }
        [DataMember] public string Inner_Details { get; set; }
        [DataMember] public bool IsActive { get; set; }
        [DataMember] public bool IsAudit { get; set; }
        [DataMember] public bool IsIncremental { get; set; }
        [DataMember] public long LOC { get; set; }
        [DataMember] public string Query { get; set; }
        /// <summary>
        /// The raw ticks are kept beside TimeScheduled; SchedulerId sorts on these ticks, not on
        /// the DateTime.
        /// </summary>
        [DataMember] public long TicksScheduled { get; set; }
        [DataMember] public DateTime TimeScheduled { get; set; }
        [DataMember] public DateTime TimeQueued { get; set; }
        [DataMember] public DateTime TimeBeginWorking { get; set; }
        [DataMember] public DateTime TimeFinished { get; set; }

        /// <summary>
        /// The queue key of the entry: the scheduling ticks (zero-padded, so keys sort in
        /// scheduling order) then SourceId, SessionId and Request, the queue's tie-breakers.
        /// </summary>
        [XmlIgnore]
        public string SchedulerId
        {
            // For example, ticks 5, SourceId "S1" and SessionId "A" give
            // "00000000000000000005_S1_A_" followed by the Request name. A positive long has at
            // most 19 digits, so the padding always fits. Negative ticks would get a leading '-'
            // and would no longer sort by value as text. A null SourceId or SessionId formats as
            // empty, and Request formats as its enum name.
            get { return string.Format("{0:D20}_{1}_{2}_{3}", TicksScheduled, SourceId, SessionId, Request); }
        }

        public override string GetContent()
        {
            // Starts from the base text and adds only the listed fields. TimeScheduled uses the
            // current culture's default date format.
            StringBuilder sb = new StringBuilder(base.GetContent());
            sb.Append("\r\nId = " + Id);
            sb.Append("\r\nRunId = " + RunId);
            sb.Append("\r\nSessionId = " + SessionId);
            sb.Append("\r\nSourceId = " + SourceId);
            sb.Append("\r\nProjectId = " + ProjectId);
            sb.Append("\r\nTaskId = " + TaskId);
            sb.Append("\r\nRequest = " + Request);
            sb.Append("\r\nCurrentStatus = " + CurrentStatus);
            sb.Append("\r\nTimeScheduled = " + TimeScheduled);
            sb.Append("\r\nStageMessage = " + StageMessage);
            return sb.ToString();
        }
    }
}
