/*
 * Types that describe scans. TaskScanCollection holds an array of TaskScan records, and each
 * TaskScan groups the ids, times, result collection and result summaries of one scan. Both are
 * GeneralData with DataContract and XmlSerializer attributes, and both enumerate their children.
 * Each returns NullEnumerator when its backing data is null, instead of dereferencing null.
 * Setters report changes through the inherited Status, and GetContent builds a text dump from the
 * same data. TaskScanData is a separate flat record of public fields with no serialization
 * attributes and no change tracking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes
{
    [DataContract]
    [XmlRoot(Namespace="http://DT", IsNullable=false)]
    public class TaskScanCollection : GeneralData, IEnumerable<TaskScan>
    {
        /// <summary>
        /// Null until assigned. GetEnumerator and GetContent both tolerate a null array by going
        /// through NullEnumerator.
        /// </summary>
        private TaskScan[] _taskScan_Array;

        #region Task Scan

        [DataMember]
        public TaskScan[] TaskScan_Array
        {
            get
            {
                return _taskScan_Array;
            }
            set
            {
                // Replacing the whole array marks the collection Updated; changing an element
                // inside the array does not touch Status here.
                _taskScan_Array = value;
                Status = DataStatus.Updated;
            }
        }

        #endregion Task Scan

        public override string GetContent()
        {
            // Cast<GeneralData> runs through GetEnumerator below, so a null array reaches
            // GetChildrenContent as the NullEnumerator sequence. Each TaskScan is passed under the
            // label TaskScan.
            return "TaskScanCollection" + 
                   GetChildrenContent(this.Cast<GeneralData>(), "TaskScan");
        }

        #region IEnumerable<TaskScan> Members

        public IEnumerator<TaskScan> GetEnumerator()
        {
            if (TaskScan_Array == null)
            {
                // For a null array this returns the static NullEnumerator instance rather than
                // calling GetEnumerator on null.
                return NullEnumerator<TaskScan>.Instance;
            }
            // The array is cast to IEnumerable<TaskScan> because an array's own public
            // GetEnumerator returns only the non-generic IEnumerator.
            return ((IEnumerable<TaskScan>)TaskScan_Array).GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic interface forwards to the generic enumerator, so both paths apply
            // the same null handling.
            return GetEnumerator();
        }

        #endregion
    }
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public class TaskScan : GeneralData, IEnumerable<ResultSummaryDetails> 
    {
        /// <summary>
        /// Id, ResultId and LOC start at zero and Comment starts empty. StartTime and FinishTime
        /// each read the local clock when the object is constructed, so an unfilled record shows
        /// both as roughly its creation moment.
        /// </summary>
        private long                _Id = 0;
        private long                _projectId;
        private long                _taskId;
        private DateTime            _versionDate;
        private string              _sourceId;
        private long                _resultId = 0;
        private ResultCollection    _resultCollection;
        private ResultSummary       _positiveResultSummary;
        private ResultSummary       _resultSummary;
        private DateTime            _finishTime = DateTime.Now;
        private DateTime            _startTime = DateTime.Now;
        private bool                isAudit = false;
        private VulnerabilityIndicator _vulnerability;
        private long                _loc = 0;
        private string              _comment = string.Empty;
        private bool _isIncremental;

        [DataMember]
        [XmlElement(ElementName="Id", IsNullable=false)]
        public long Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Each setter in this class except IsAudit stores the value and then marks the
                // record Updated, even when the new value equals the old one.
                _Id = value;
                Status = DataStatus.Updated;
            }
        }
        [DataMember]
        [XmlElement(ElementName="ProjectId", IsNullable=false)]
        public long ProjectId
        {
            get
            {
                return _projectId;
            }
            set
            {
                _projectId = value;
                Status = DataStatus.Updated;
            }
        }
        [DataMember]
        [XmlElement(ElementName="TaskId", IsNullable=false)]
        public long TaskId
        {
            get
            {
                return _taskId;
            }
            set
            {
                _taskId = value;
                Status = DataStatus.Updated;
            }
        }
        [DataMember]
        [XmlElement(ElementName = "VersionDate", IsNullable = false)]
        public DateTime VersionDate
        {
            get
            {
                return _versionDate;
            }
            set
            {
                _versionDate = value;
                Status = DataStatus.Updated;
            }
        }
        [DataMember]
        [XmlElement(ElementName = "SourceId", IsNullable = false)]
        public string SourceId
        {
            get
            {
                return _sourceId;
            }
            set
            {
                _sourceId = value;
                Status = DataStatus.Updated;
            }
        }
        [DataMember]
        [XmlElement(ElementName="ResultId", IsNullable=false)]
        public long ResultId
        {
            get
            {
                return _resultId;
            }
            set
            {
                _resultId = value;
                Status = DataStatus.Updated;
            }
        }

        [DataMember]
        [XmlElement(ElementName = "ResultCollection", IsNullable = false)]
        public ResultCollection ResultCollection
        {
            get
            {
                return _resultCollection;
            }
            set
            {
                _resultCollection = value;
                Status = DataStatus.Updated;
            }
        }
        /// <summary>
        /// PositiveResultSummary is serialized, but it is not part of GetContent or of the
        /// enumeration, which both use ResultSummary.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "PositiveResultSummary")]
        public ResultSummary PositiveResultSummary
        {
            get
            {
                return _positiveResultSummary;
            }
            set
            {
                _positiveResultSummary = value;
                Status = DataStatus.Updated;
            }
        }
        [DataMember]
        [XmlElement(ElementName = "ResultSummary", IsNullable = false)]
        public ResultSummary ResultSummary
        {
            get
            {
                return _resultSummary;
            }
            set
            {
                _resultSummary = value;
                Status = DataStatus.Updated;
            }
        }
        [DataMember]
        [XmlElement(ElementName = "IsAudit", IsNullable = false)]
        public bool IsAudit
        {
            get
            {
                return isAudit;
            }
            // IsAudit is the one property whose setter leaves Status unchanged, so toggling it
            // alone does not flag the record as changed.
            set
            {
                isAudit = value;
            }
        }
        [DataMember]
        [XmlElement(ElementName = "FinishTime", IsNullable = false)]
        public DateTime FinishTime
        {
            get
            {
                return _finishTime;
            }
            set
            {
                _finishTime = value;
                Status = DataStatus.Updated;
            }
        }
        [DataMember]
        [XmlElement(ElementName = "StartTime", IsNullable = false)]
        public DateTime StartTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                _startTime = value;
                Status = DataStatus.Updated;
            }
        }
        [DataMember]
        [XmlElement(ElementName = "Vulnerability", IsNullable = false)]
        public VulnerabilityIndicator Vulnerability
        {
            get
            {
                return _vulnerability;
            }
            set
            {
                _vulnerability = value;
                Status = DataStatus.Updated;
            }
        }
        [DataMember]
        [XmlElement(ElementName="LOC", IsNullable=true)]
        public long LOC
        {
            get
            {
                return _loc;
            }
            set
            {
                _loc = value;
                Status = DataStatus.Updated;
            }
        }
        [DataMember]
        [XmlElement(ElementName="Comment", IsNullable=false)]
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
                Status = DataStatus.Updated;
            }
        }
	[DataMember]
	[XmlElement(ElementName="IsIncremental", IsNullable=false)]
	public bool IsIncremental
	{
		get
		{
			return _isIncremental;
		}
		set
		{
			_isIncremental = value;
			Status = DataStatus.Updated;
		}
	}	
        public override string GetContent()
        {
            // Labels and values go into one array in the order listed. Only Id, TaskId, ResultId,
            // SourceId, ProjectId, the three dates, ResultSummary and ResultCollection appear, and
            // several labels carry a trailing space.
            return GetContent(new string[] {
                                "TaskScan", 
                                GetContent("Id", Id),
                                GetContent("TaskId", TaskId),
                                GetContent("ResultId", ResultId),
                                GetContent("SourceId", SourceId),
                                GetContent("ProjectId ", ProjectId),
                                GetContent("StartTime ", StartTime),
                                GetContent("FinishTime ", FinishTime),
                                GetContent("VersionDate ", VersionDate), 
                                GetContent("ResultSummary ", ResultSummary),
                                GetContent("ResultCollection ",ResultCollection)
                            });
        }

        #region IEnumerable<ResultSummaryDetails> Members

        public IEnumerator<ResultSummaryDetails> GetEnumerator()
        {
            // With no ResultSummary there is nothing to walk, so the NullEnumerator instance
            // stands in. Otherwise enumeration is delegated entirely to the summary, which yields
            // its ResultSummaryDetails items.
            if (ResultSummary == null)
            {
                return NullEnumerator<ResultSummaryDetails>.Instance;
            }
            return ResultSummary.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Forwards to the generic enumerator, so non-generic callers get the same null
            // handling.
            return GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// Flat record of public fields only, with no Status tracking and no DataContract or XmlElement
    /// attributes. Every field keeps its type default (0, false, DateTime.MinValue, null) until
    /// assigned.
    /// </summary>
    public class TaskScanData
    {
        public long ScanId;
        public DateTime SourceVersion;
        public long ProjectId;
        public string ProjectName;
        public string ProjectOwner;
        public string TeamName;
        public DateTime FinishTime;
        public DateTime StartTime;
        public int RiskLevel;
        public int High;
        public int Medium;
        public int Low;
        public long LOC;
        public int ReportTypeID;
        public int ReportStatus;
        public bool IsIncremental;

    }
}
