/*
 * Loads service-provider data through m_DataGate, using the session's ApplicationSessionID, and
 * copies it into DataTables. GetAllSPs fills the inherited m_DataTable, while GetSPUsers,
 * GetSPTeams and GetSPCompanies each fill one private table and return it typed as object.
 * buildDataTable defines the columns of all four tables from the nested schema classes, so rows
 * can be added only after it has run. None of the fill methods clears its table, so rows from
 * earlier calls on the same instance stay in place. GetTeamData instead searches the full team
 * list and returns a single item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;

using PriroRia;


public class CxSPScreenDataHelper : CxBaseDataHelper
{
    #region Ctor

    public CxSPScreenDataHelper() 
    {
    }

    #endregion

    #region Public methods

    public DataTable GetAllSPs()
    {
        // Rows are added only for a successful response with a non-empty TeamDataList; otherwise
        // the table is returned as it was.
        CxWSResponseTeamData spsData = m_DataGate.GetAllSPs(ApplicationSessionID);

        if ((spsData.IsSuccesfull) && (spsData.TeamDataList != null) && (spsData.TeamDataList.Length > 0))
        {
            foreach (TeamData teamData in spsData.TeamDataList)
            {
                DataRow dr   = m_DataTable.NewRow();
                dr[SPsTableSchema.SPNameColumn]           = teamData.ServiceProvider.GroupName;
                dr[SPsTableSchema.SPIDColumn]             = teamData.ServiceProvider.Guid;
                // The four count columns get fixed constants rather than values from the response,
                // the same on every row. Both manager columns receive -30.
                dr[SPsTableSchema.ReviewersColumn]        = -10;
                dr[SPsTableSchema.ScannersColumn]         = -20;
                dr[SPsTableSchema.SPManagersColumn]       = -30;
                dr[SPsTableSchema.CompanyManagersColumn]  = -30;
                m_DataTable.Rows.Add(dr);
           }
        }

        return m_DataTable;
    }

    /// <summary>
    /// A null or empty SP id skips the service call and returns m_SPUsers unchanged. The third
    /// argument true requests the recursive listing, as the i_Recursive parameter in the users
    /// helper shows.
    /// </summary>
    public object GetSPUsers(string i_SPID)
    {
        if (!string.IsNullOrEmpty(i_SPID))
        {
            CxWSResponseUserData spsUsers = m_DataGate.GetAllUsersInGroup(ApplicationSessionID, i_SPID, true);

            if ((spsUsers.IsSuccesfull) && (spsUsers.UserDataList != null) && (spsUsers.UserDataList.Length > 0))
            {
                foreach (UserData userData in spsUsers.UserDataList)
                {
                    DataRow dr = m_SPUsers.NewRow();
                    dr[SPUsersTableSchema.UserIDColumn]   = userData.ID;
                    // Full name is the first and last name joined by one space: "A" and "B" give
                    // "A B". A null part formats as an empty string.
                    dr[SPUsersTableSchema.FullnameColumn] = string.Format("{0} {1}", userData.FirstName, userData.LastName);
                    dr[SPUsersTableSchema.EmailColumn]    = userData.Email;
                    dr[SPUsersTableSchema.RoleColumn]     = userData.RoleData.Name;
                    m_SPUsers.Rows.Add(dr);
                }
            }
        }

        return m_SPUsers;
    }

    /// <summary>
    /// Same guard and fill pattern as GetSPUsers, copying each entry's Team guid and name into
    /// m_SPTeams.
    /// </summary>
    public object GetSPTeams(string i_SPID)
    {
        if (!string.IsNullOrEmpty(i_SPID))
        {
            CxWSResponseTeamData spsTeams = m_DataGate.GetServiceProviderTeams(ApplicationSessionID, i_SPID);

            if ((spsTeams.IsSuccesfull) && (spsTeams.TeamDataList != null) && (spsTeams.TeamDataList.Length > 0))
            {
                foreach (TeamData teamData in spsTeams.TeamDataList)
                {
                    DataRow dr = m_SPTeams.NewRow();
                    dr[SPTeamsTableSchema.TeamIDColumn]   = teamData.Team.Guid;
                    dr[SPTeamsTableSchema.TeamNameColumn] = teamData.Team.GroupName;
                    m_SPTeams.Rows.Add(dr);
                }
            }
        }

        return m_SPTeams;
    }

    /// <summary>
    /// Companies arrive as TeamData entries, and only their Company part is read.
    /// </summary>
    public object GetSPCompanies(string i_SPID)
    {
        if (!string.IsNullOrEmpty(i_SPID))
        {
            CxWSResponseTeamData spsCompanies = m_DataGate.GetServiceProviderCompanies(ApplicationSessionID, i_SPID);

            if ((spsCompanies.IsSuccesfull) && (spsCompanies.TeamDataList != null) && (spsCompanies.TeamDataList.Length > 0))
            {
                foreach (TeamData companyData in spsCompanies.TeamDataList)
                {
                    DataRow dr = m_SPCompanies.NewRow();
                    dr[SPCompaniesTableSchema.CompanyIDColumn]   = companyData.Company.Guid;
                    dr[SPCompaniesTableSchema.CompanyNameColumn] = companyData.Company.GroupName;
                    m_SPCompanies.Rows.Add(dr);
                }
            }
        }

        return m_SPCompanies;
    }

    /// <summary>
    /// Fetches every team on each call and searches the list linearly. The match is an exact,
    /// case-sensitive string comparison on Team.Guid, and with duplicates the first in service
    /// order wins. Null comes back when the call fails, the list is empty or no team matches.
    /// </summary>
    public TeamData GetTeamData(string i_TeamID)
    {
        CxWSResponseTeamData all_Teams = m_DataGate.GetAllTeams(ApplicationSessionID);

        if ((all_Teams.IsSuccesfull) && (all_Teams.TeamDataList != null) && (all_Teams.TeamDataList.Length > 0))
        {
            List<TeamData> allTeamsList = all_Teams.TeamDataList.ToList<TeamData>();
            return allTeamsList.Find(i_TeamData => i_TeamData.Team.Guid == i_TeamID);
        }
        return null;
    }

    #endregion

    #region Overidden Methods

    /// <summary>
    /// Also builds the three private tables, so every table the public methods fill gets its
    /// columns here.
    /// </summary>
    protected override void buildDataTable()
    {
        DataColumn dc;
        dc = new DataColumn(SPsTableSchema.SPIDColumn,              typeof(string));
        m_DataTable.Columns.Add(dc);
        dc = new DataColumn(SPsTableSchema.SPNameColumn,            typeof(string));
        m_DataTable.Columns.Add(dc);
        dc = new DataColumn(SPsTableSchema.ReviewersColumn,         typeof(int));
        m_DataTable.Columns.Add(dc);
        dc = new DataColumn(SPsTableSchema.ScannersColumn,          typeof(int));
        m_DataTable.Columns.Add(dc);
        dc = new DataColumn(SPsTableSchema.SPManagersColumn,        typeof(int));
        m_DataTable.Columns.Add(dc);
        dc = new DataColumn(SPsTableSchema.CompanyManagersColumn,   typeof(int));
        m_DataTable.Columns.Add(dc);

        // Build the SP Users datatable
        buildUsersTabkle();

        // Build the Teams Table
        buildTeamsTable();

        // Build the Companies table
        buildCompaniesTable();
    }

    #endregion

    #region Private Methods

    private void buildCompaniesTable()
    {
        DataColumn dc = new DataColumn(SPCompaniesTableSchema.CompanyIDColumn, typeof(string));
        m_SPCompanies.Columns.Add(dc);
        dc            = new DataColumn(SPCompaniesTableSchema.CompanyNameColumn, typeof(string));
        m_SPCompanies.Columns.Add(dc);
    }

    private void buildTeamsTable()
    {
        DataColumn dc = new DataColumn(SPTeamsTableSchema.TeamIDColumn, typeof(string));
        m_SPTeams.Columns.Add(dc);
        dc            = new DataColumn(SPTeamsTableSchema.TeamNameColumn, typeof(string));
        m_SPTeams.Columns.Add(dc);
    }

    private void buildUsersTabkle()
    {
        // UserID is Int64, so the ID values written by GetSPUsers must convert to a 64-bit
        // integer.
        DataColumn dc = new DataColumn(SPUsersTableSchema.UserIDColumn,     typeof(Int64));
        m_SPUsers.Columns.Add(dc);
        dc            = new DataColumn(SPUsersTableSchema.FullnameColumn,   typeof(string));
        m_SPUsers.Columns.Add(dc);
        dc            = new DataColumn(SPUsersTableSchema.EmailColumn,      typeof(string));
        m_SPUsers.Columns.Add(dc);
        dc            = new DataColumn(SPUsersTableSchema.RoleColumn,       typeof(string));
        m_SPUsers.Columns.Add(dc);
    }

    #endregion

    #region Private members

    /// <summary>
    /// Field initializers run before any base constructor, so these tables exist even if
    /// buildDataTable is invoked during base construction.
    /// </summary>
    private DataTable   m_SPUsers     = new DataTable();
    private DataTable   m_SPTeams     = new DataTable();
    private DataTable   m_SPCompanies = new DataTable();

    #endregion

    #region Nested types and definitions

    /// <summary>
    /// Column names for m_DataTable; both buildDataTable and GetAllSPs index by these.
    /// </summary>
    public static class SPsTableSchema
    {
        public const string SPNameColumn           = "SPName";
        public const string SPIDColumn             = "SPID";
        public const string ReviewersColumn        = "Reviewers";
        public const string ScannersColumn         = "Scanners";
        public const string SPManagersColumn       = "SpManagers";
        public const string CompanyManagersColumn  = "CompanyManagers";
    }

    public static class SPUsersTableSchema
    {
        public const string UserIDColumn        = "UserID";
        public const string FullnameColumn      = "Fullname";
        public const string EmailColumn         = "Email";
        public const string RoleColumn          = "Role";
    }

    public static class SPTeamsTableSchema
    {
        public const string TeamIDColumn        = "TeamID";
        public const string TeamNameColumn      = "TeamName";
    }

    public static class SPCompaniesTableSchema
    {
        public const string CompanyIDColumn     = "CompanyID";
        public const string CompanyNameColumn   = "CompanyName";
    }

    #endregion
};
