/*
 * Fills two reusable DataTables for the teams screen from the data gate: the inherited one with
 * one row per team, and m_TeamUsers with one row per member of a chosen team. Each fill clears
 * only its own table and returns the same object again, so both lists can be held at once.
 * GetTeamData and GetUserData return the raw backend objects instead of rows. Each one fetches the
 * whole list and searches it, so every call is a full service round trip.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using PriroRia;


/// <summary>
/// Data of the teams screen: all teams and the users of one team.
/// </summary>
public class CxTeamsScreenDataHelper : CxBaseDataHelper
{
    #region Ctor

    public CxTeamsScreenDataHelper()
    {
    }

    #endregion

    #region Public methods

    /// <summary>
    /// An unsuccessful reply or an empty list leaves the table with columns and no rows; each call gives the current rows only.
    /// </summary>
    public DataTable GetAllTeams()
    {
        // Every call asks the backend again, and nothing is cached between calls.
        CxWSResponseTeamData teams = m_DataGate.GetAllTeams(ApplicationSessionID);
        m_DataTable.Rows.Clear();

        if ((teams.IsSuccesfull) && (teams.TeamDataList != null))
        {
            foreach (TeamData teamData in teams.TeamDataList)
            {
                DataRow dr = m_DataTable.NewRow();
                dr[TeamsTableSchema.TeamIDColumn]   = teamData.Team.Guid;
                dr[TeamsTableSchema.TeamNameColumn] = teamData.Team.GroupName;
                // Service provider and company may be absent on a team. They become empty strings,
                // so these columns hold text rather than DBNull.
                dr[TeamsTableSchema.SPColumn]       = (teamData.ServiceProvider != null ? teamData.ServiceProvider.GroupName : string.Empty);
                dr[TeamsTableSchema.CompanyColumn]  = (teamData.Company != null ? teamData.Company.GroupName : string.Empty);
                m_DataTable.Rows.Add(dr);
            }
        }

        return m_DataTable;
    }

    /// <summary>
    /// Direct members of the team; an empty id gives an empty table without a service call.
    /// </summary>
    public DataTable GetTeamUsers(string i_TeamID)
    {
        // The table is cleared before the id check, so an empty id also drops the rows of the team
        // shown before.
        m_TeamUsers.Rows.Clear();
        if (!string.IsNullOrEmpty(i_TeamID))
        {
            CxWSResponseUserData users = m_DataGate.GetAllUsersInGroup(ApplicationSessionID, i_TeamID, false);

            if ((users.IsSuccesfull) && (users.UserDataList != null))
            {
                foreach (UserData userData in users.UserDataList)
                {
                    DataRow dr = m_TeamUsers.NewRow();
                    dr[TeamUsersTableSchema.UserIDColumn]   = userData.ID;
                    // FirstName Ann and LastName Lee give Ann Lee. A null part formats as empty,
                    // so a missing first name leaves a leading space.
                    dr[TeamUsersTableSchema.FullnameColumn] = string.Format("{0} {1}", userData.FirstName, userData.LastName);
                    dr[TeamUsersTableSchema.EmailColumn]    = userData.Email;
                    dr[TeamUsersTableSchema.RoleColumn]     = (userData.RoleData != null ? userData.RoleData.Name : string.Empty);
                    m_TeamUsers.Rows.Add(dr);
                }
            }
        }

        return m_TeamUsers;
    }

    /// <summary>
    /// Null when the team is not among the teams the user may see.
    /// </summary>
    public TeamData GetTeamData(string i_TeamID)
    {
        CxWSResponseTeamData teams = m_DataGate.GetAllTeams(ApplicationSessionID);

        if ((teams.IsSuccesfull) && (teams.TeamDataList != null))
        {
            // Ids compare case-insensitively, so a Guid in upper case matches the same Guid in
            // lower case. Entries with no Team are skipped, and a null i_TeamID matches no entry
            // that has a Guid.
            return teams.TeamDataList.FirstOrDefault(t => t.Team != null && string.Equals(t.Team.Guid, i_TeamID, StringComparison.OrdinalIgnoreCase));
        }
        return null;
    }

    public UserData GetUserData(long i_UserID)
    {
        CxWSResponseUserData users = m_DataGate.GetAllUsers(ApplicationSessionID);

        if ((users.IsSuccesfull) && (users.UserDataList != null))
        {
            // Takes the first user with a matching id. No match and a failed reply both give null,
            // so callers must check for it.
            return users.UserDataList.FirstOrDefault(u => u.ID == i_UserID);
        }
        return null;
    }

    #endregion

    #region Overidden Methods

    /// <summary>
    /// One override builds the columns of both tables, so both table fields must exist by the time
    /// it runs.
    /// </summary>
    protected override void buildDataTable()
    {
        m_DataTable.Columns.Add(new DataColumn(TeamsTableSchema.TeamIDColumn,   typeof(string)));
        m_DataTable.Columns.Add(new DataColumn(TeamsTableSchema.TeamNameColumn, typeof(string)));
        m_DataTable.Columns.Add(new DataColumn(TeamsTableSchema.SPColumn,       typeof(string)));
        m_DataTable.Columns.Add(new DataColumn(TeamsTableSchema.CompanyColumn,  typeof(string)));

        m_TeamUsers.Columns.Add(new DataColumn(TeamUsersTableSchema.UserIDColumn,   typeof(long)));
        m_TeamUsers.Columns.Add(new DataColumn(TeamUsersTableSchema.FullnameColumn, typeof(string)));
        m_TeamUsers.Columns.Add(new DataColumn(TeamUsersTableSchema.EmailColumn,    typeof(string)));
        m_TeamUsers.Columns.Add(new DataColumn(TeamUsersTableSchema.RoleColumn,     typeof(string)));
    }

    #endregion

    #region Members

    /// <summary>
    /// It is initialized at its declaration, and C# runs that before the base constructor, so the
    /// table exists even if the base class calls buildDataTable during construction.
    /// </summary>
    private DataTable m_TeamUsers = new DataTable();

    #endregion

    #region Inner Classes

    /// <summary>
    /// Column names used by buildDataTable and GetAllTeams. TeamIDColumn holds the team's Guid
    /// string, the same value GetTeamData compares against.
    /// </summary>
    public static class TeamsTableSchema
    {
        public const string TeamIDColumn   = "TeamID";
        public const string TeamNameColumn = "TeamName";
        public const string SPColumn       = "ServiceProvider";
        public const string CompanyColumn  = "Company";
    }

    /// <summary>
    /// Column names of m_TeamUsers. UserIDColumn holds the long id that GetUserData looks up.
    /// </summary>
    public static class TeamUsersTableSchema
    {
        public const string UserIDColumn   = "UserID";
        public const string FullnameColumn = "Fullname";
        public const string EmailColumn    = "Email";
        public const string RoleColumn     = "Role";
    }

    #endregion
}
