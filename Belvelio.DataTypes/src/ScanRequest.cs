/*
 * Mutable record of one scan request as it moves through its stages: ids, owner, source location,
 * timestamps, progress and event switches. The constructor puts -1 in numeric ids and counters,
 * empty strings in most text fields, Guid.Empty in TeamID and null in SourceEncoding. Code reading
 * the record can test for those values to tell which fields are still unset.
 */
using System;
using System.Text;

namespace Belvelio.DataTypes
{
	public class ScanRequest
	{
        /// <summary>
        /// StepDetails is not set here and stays null, unlike the other strings.
        /// CurrentStagePercent, TotalPercent and the bool flags start at their defaults of 0 and
        /// false.
        /// </summary>
        public ScanRequest()
		{
            ID = -1;
            Stage = ScanRequestStage.New;
            StageDetails = string.Empty;
			OwnerID = string.Empty;
			ProjectID = -1;
			TaskID = -1;
            PresetID = -1;
			RunID = string.Empty;
			SourceLocationPath = string.Empty;
			// Null here, so any reader of SourceEncoding has to allow for no encoding being set.
			SourceEncoding = null;
			SourceID = string.Empty;
			LastCommand = ScanRequestCommand.Empty;
			LOC = -1;
			Language = -1;
            ConfigurationID = -1;
            UserID = -1;
            UserName = string.Empty;
            TeamID = Guid.Empty;
            TaskScanID = -1;
            QueuePosition = -1;
        }
        public Int64	ID{	get; set;}
		public ScanRequestStage Stage{	get; set;}
		public string	StageDetails{	get; set;}
		public string	OwnerID{	get; set;}
		public long ProjectID{	get; set;}
		public long	TaskID{	get; set;}
        public long ConfigurationID { get; set; }
        public long PresetID { get; set; }
        public string RunID{	get; set;}
		/// <summary>
		/// The constructor does not set these timestamps, so they start as DateTime.MinValue.
		/// </summary>
		public DateTime CreatedOn {	get; set;}
		public DateTime UpdatedOn {get; set;}
		public DateTime QueuedOn {	get; set;}
		public DateTime EngineStartedOn {	get; set;}
		public DateTime EngineFinishedOn{	get; set;}
		public DateTime CompletedOn {	get; set;}		
		public string SourceID {	get; set;}
        public string SourceLocationPath {	get; set;}
        public Encoding SourceEncoding { get; set; }
        public int LOC {	get; set;}		
        public int Language {	get; set;}
		public ScanRequestCommand LastCommand {	get; set;}
        public bool IsIncremental { get; set; }
        public long UserID { get; set; }
        public string UserName { get; set; }
        public Guid TeamID { get; set; }
        public long TaskScanID { get; set; }

        public bool ScanStartEventEnabled { get; set; }
        public bool PostScanEventEnabled { get; set; }
        public bool FailureEventEnabled { get; set; }
        public int QueuePosition { get; set; }


        /// <summary>
        /// StageProgressPercent
        /// </summary>
        public int CurrentStagePercent { get; set; }
        /// <summary>
        /// TotalPercent
        /// </summary>
        public int TotalPercent { get; set; }
        /// <summary>
        /// StepDetails
        /// </summary>
        public string  StepDetails { get; set; }
	}
}
