/*
 * Shared data types with no behaviour: one interface exposing a path, one struct for team package
 * data, and enums for scans, queue jobs, scheduling, reports, privileges, item types and
 * reservations. Several enums pin explicit numeric values, so their numbers, not just their names,
 * stay fixed when members are added.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    #region Entities DT

    public interface IProjectPath
    {
        string Path { get; }
    }

    public enum PivotViewType
    {
        AllProjectScans,
        LastMonthProjectScans,
        ProjectsLastScan,
        LastWeekOWASPTop10,
    }

    /// <summary>
    /// This type is used to filter the results state display (on the GUI)
    /// </summary>
    public enum ResultState
    {
        New,
        Deleted,
    }

    #endregion

    #region Scheduling DT

    public enum SchedulingType
    {
        /// <summary>
        /// Numbering starts at 1, giving Minute=1 through Year=6; default(SchedulingType) is 0,
        /// which matches no named member.
        /// </summary>
        Minute = 1,
        Hour,
        Day,
        Week,
        month,
        Year
    }

    public enum TaskType
    {
        OneTimeOnly,
        Daily,
        Weekly,
    }

    #endregion

    #region Team packages

    /// <summary>
    /// A value type with public mutable fields, so copies are independent and an unset instance has
    /// zero IDs and a null teamId.
    /// </summary>
    public struct TeamPackageData
    {
        public Int64 packageId;
        public String teamId;
        public Int64 languages;
    }

    #endregion

    #region Queue DT

    public enum RequestEnum
    {
        BeginBuilding,
        BeginQuerying,
        SaveResults,
    }

    public enum JobType
    {
        /// <summary>
        /// Cancel is -1 and Undefined is 0, so a default JobType reads as Undefined; members from
        /// CodePurging onward take 1 to 6 by position, so inserting a member shifts every later
        /// value.
        /// </summary>
        Cancel = -1,
        Undefined = 0,
        CodePurging,
        PreScan,
        PostScan,
        Report,
        PassworsResetting,
        ChangePassword,

        Test = 999,
    }  

    public enum ScanRequestStage
    {
        /// <summary>
        /// Stages run from New=1 to Failed=9 by position; 0 is no named stage.
        /// </summary>
        New = 1,

        PreScan,

        Queued,

        Scanning,

        SavingResults,

        PostScan,

        Finished,

        Canceled,

        Failed
    }

    public enum ScanRequestCommand
    {
        /// <summary>
        /// Empty is 0, so a default ScanRequestCommand means no command.
        /// </summary>
        Empty = 0,

        /// <summary>
        /// Indicates processing should be canceled
        /// </summary>
        Cancel = 1,

        /// <summary>
        /// Indicates processing should be postponed to "tommorow"
        /// </summary>
        Postpone,
    }

    #endregion

    #region Scan Reports

    public enum ScanReportType
    {
        PDF,
        XML,
        Excel,
        ScannedFilesXLS,
        RTF
    }

    public enum ScanReportStatus
    {
        Deleted,
        InProcess,
        Created,
        Failed,
        /// <summary>
        /// 999 keeps None apart from the positional values 0 to 3.
        /// </summary>
        None = 999
    }
    #endregion

    public enum PredefinedCommandTypeEnum
    {
        PostScan,
        SourceControl
    }

    public enum ResultLabelTypeEnum
    {
        IgnorePath,
        Remark,
        Severity,
        State,
        Assign
    }

    public enum NodeTreeInsertOperation
    {
        Previous, Next, Child, Tree
    };

    public enum ProjectScheduleUpdateStatus
    {
        /// <summary>
        /// The hex literals are the plain sequential values 1 to 4, and the enum has no Flags
        /// attribute.
        /// </summary>
        New = 0x1, Updated = 0x2, Removed = 0x3, Saved = 0x4
    }

    public enum ProjectOrigin
    {
        LocalPath,
        SharedPath,
        TFS,
        SourceSafe,
        External,
        SVN,
        CVS,
        GIT
    }

    [Serializable]
    public enum PrivilegesEnum
    {
        /// <summary>
        /// No member has value 1.
        /// </summary>
        None = 0,
        Personal = 2,
        Team = 3,
        Corporate = 4,
        Inspection = 5,
        NonRelevant = 6, //Used for invalid resultId = 0 and for ScanIds that doesn't have a valid Job Item
    }

    [Serializable]
    public enum ItemTypeEnum
    {
        Project = 0,

        Task = 1,

        Scan = 2,

        Preset = 3,

        Configuration = 4,

        Users = 5,

        Roles = 6,

        Other = 7,

        SystemSettings = 8,

        Ignore_Path = 9
    }

    public enum PendingScanStatus
    {
        Unzipping,
        WaitingToProcess,
        Failed
    }

    /// <summary>
    /// XmlSerializer writes this type under the given namespace, and IsNullable=false means no
    /// xsi:nil is written for it.
    /// </summary>
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    [Serializable]
    public enum ReservationStatus
    {
        Reserved = 0,
        CanBeReserved = 1,
        CannotBeReserved = 2,
        Error = 3
    }
}
