/*
 * Turns the backend's display data for every scan into rows of one reusable DataTable whose
 * columns buildDataTable defines and whose names ScanTableSchema holds. GetScans clears the
 * inherited table, asks the data gate for all projects' scans with the session id, and copies each
 * scan into a new row. The two dates pass through toDateTime on the way. The same table object is
 * returned on every call, so a caller still holding it sees the next call's rows replace its own.
 */
using System;
using System.Data;

using PriroRia;


/// <summary>
/// Data of the all-scans screen: one row per scan of every project the user may see.
/// </summary>
public class CxScansScreenDataHelper : CxBaseDataHelper
{
    #region Ctor

    public CxScansScreenDataHelper()
    {
    }

    #endregion

    #region Public methods

    /// <summary>
    /// An unsuccessful reply or an empty list leaves the table with columns and no rows.
    /// </summary>
    public DataTable GetScans()
    {
        // Rows are dropped before the service call, so a failed reply returns an empty table
        // rather than the previous call's rows.
        m_DataTable.Rows.Clear();
        CxWSResponseScansDisplayData scans = m_DataGate.GetScansDisplayDataForAllProjects(ApplicationSessionID);

        // Both checks are needed because a successful reply can still carry a null list. A failed
        // reply gives an empty table but no error, so a caller cannot tell failure from no scans.
        if ((scans.IsSuccesfull) && (scans.ScanList != null))
        {
            foreach (ScanDisplayData scan in scans.ScanList)
            {
                DataRow dr = m_DataTable.NewRow();
                dr[ScanTableSchema.ScanIDColumn]         = scan.ScanID;
                dr[ScanTableSchema.ProjectIDColumn]      = scan.ProjectId;
                dr[ScanTableSchema.ProjectNameColumn]    = scan.ProjectName;
                dr[ScanTableSchema.ProjectOwnerColumn]   = scan.ProjectOwner;
                dr[ScanTableSchema.TeamNameColumn]       = scan.TeamName;
                dr[ScanTableSchema.ScanDateColumn]       = toDateTime(scan.QueuedDateTime);
                // A finish date that cannot be built lands as DBNull, which a DateTime column
                // accepts; any other value here would have to be a DateTime.
                dr[ScanTableSchema.ScanFinishDateColumn] = toDateTime(scan.FinishedDateTime);
                dr[ScanTableSchema.RiskLevelScoreColumn] = scan.RiskLevelScore;
                dr[ScanTableSchema.IsIncremental]        = scan.IsIncremental;
                dr[ScanTableSchema.LOCColumn]            = scan.LOC;
                dr[ScanTableSchema.IsAllowedToDeleteColumn] = scan.IsAllowedToDelete;
                m_DataTable.Rows.Add(dr);
            }
        }

        return m_DataTable;
    }

    #endregion

    #region Overidden Methods

    /// <summary>
    /// Each assignment in GetScans converts to the type declared here, and a value the row cannot
    /// convert throws at that assignment. The names come from ScanTableSchema so writers and
    /// readers of the table use the same constants.
    /// </summary>
    protected override void buildDataTable()
    {
        m_DataTable.Columns.Add(new DataColumn(ScanTableSchema.ScanIDColumn,         typeof(long)));
        m_DataTable.Columns.Add(new DataColumn(ScanTableSchema.ProjectIDColumn,      typeof(long)));
        m_DataTable.Columns.Add(new DataColumn(ScanTableSchema.ProjectNameColumn,    typeof(string)));
        m_DataTable.Columns.Add(new DataColumn(ScanTableSchema.ProjectOwnerColumn,   typeof(string)));
        m_DataTable.Columns.Add(new DataColumn(ScanTableSchema.TeamNameColumn,       typeof(string)));
        m_DataTable.Columns.Add(new DataColumn(ScanTableSchema.ScanDateColumn,       typeof(DateTime)));
        m_DataTable.Columns.Add(new DataColumn(ScanTableSchema.ScanFinishDateColumn, typeof(DateTime)));
        m_DataTable.Columns.Add(new DataColumn(ScanTableSchema.RiskLevelScoreColumn, typeof(int)));
        m_DataTable.Columns.Add(new DataColumn(ScanTableSchema.IsIncremental,        typeof(bool)));
        m_DataTable.Columns.Add(new DataColumn(ScanTableSchema.LOCColumn,            typeof(long)));
        m_DataTable.Columns.Add(new DataColumn(ScanTableSchema.IsAllowedToDeleteColumn, typeof(bool)));
    }

    #endregion

    #region private

    /// <summary>
    /// A missing or invalid date (e.g. a scan not finished yet) gives DBNull.
    /// </summary>
    private object toDateTime(CxDateTime i_Date)
    {
        // The bare catch covers every failure of the DateTime constructor. For example, Year 0 or
        // Month 13 throws ArgumentOutOfRangeException, and a null i_Date throws
        // NullReferenceException; both give DBNull. Only whole seconds are read, so any smaller
        // part of the time is dropped.
        try
        {
            return new DateTime(i_Date.Year, i_Date.Month, i_Date.Day, i_Date.Hour, i_Date.Minute, i_Date.Second);
        }
        catch
        {
            return DBNull.Value;
        }
    }

    #endregion

    #region Inner Classes

    /// <summary>
    /// Column names shared by buildDataTable, GetScans and any code reading the returned table.
    /// </summary>
    public static class ScanTableSchema
    {
        public const string ScanIDColumn            = "ScanID";
        public const string ProjectIDColumn         = "ProjectID";
        public const string ProjectNameColumn       = "ProjectName";
        public const string ProjectOwnerColumn      = "ProjectOwner";
        public const string TeamNameColumn          = "TeamName";
        public const string ScanDateColumn          = "ScanDate";
        public const string ScanFinishDateColumn    = "ScanFinishDate";
        public const string RiskLevelScoreColumn    = "RiskLevelScore";
        public const string IsIncremental           = "IsIncremental";
        public const string LOCColumn               = "LOC";
        public const string IsAllowedToDeleteColumn = "IsAllowedToDelete";
    }

    #endregion
}
