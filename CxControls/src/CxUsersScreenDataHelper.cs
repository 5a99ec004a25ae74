/*
 * Loads user lists through m_DataGate with the session's ApplicationSessionID and copies each user
 * into the inherited m_DataTable, whose columns buildDataTable defines from UsersTableSchema.
 * GetAllUsers and both GetUsersInGroup overloads write rows of the same shape into that one table
 * and never clear it. Calling more than one of them on an instance therefore combines their rows.
 * GetUserData works separately: it fetches the full user list again and returns one UserData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Text;

using PriroRia;


public class CxUsersScreenDataHelper : CxBaseDataHelper
{
    #region Ctor

    public CxUsersScreenDataHelper() : base()
    {  
    }

    #endregion

    #region Public methods

    public DataTable GetAllUsers()
    {
       // Rows are added only for a successful response with at least one user; otherwise the table
       // comes back unchanged.
       CxWSResponseUserData usersData = m_DataGate.GetAllUsers(ApplicationSessionID);

       if ((usersData.IsSuccesfull) && (usersData.UserDataList != null) && (usersData.UserDataList.Length > 0))
       {
           foreach (UserData userData in usersData.UserDataList)
           {
               DataRow dr = m_DataTable.NewRow();
               dr[UsersTableSchema.EmailColumn]       = userData.Email;
               dr[UsersTableSchema.UserIDColumn]      = userData.ID;
               dr[UsersTableSchema.UserNameColumn]    = userData.UserName;
               dr[UsersTableSchema.FullNameColumn]    = string.Format("{0} {1}", userData.FirstName, userData.LastName);
               dr[UsersTableSchema.CompanyNameColumn] = userData.CompanyName;
               // A missing RoleData gives an empty role name instead of a null dereference.
               dr[UsersTableSchema.RoleColumn]        = (userData.RoleData != null ? userData.RoleData.Name : string.Empty);
               dr[UsersTableSchema.IsActiveColumn]    = userData.IsActive;
               // Users with no groups keep DBNull in both GroupList and Group.
               if ((userData.GroupList != null) && (userData.GroupList.Length > 0))
               {
                   // The raw Group array is stored as well, in the Group[] column from
                   // buildDataTable, next to the joined names in Group.
                   dr[UsersTableSchema.GroupListColumn] = userData.GroupList;
                   StringBuilder sb = new StringBuilder();
                   for (int i = 0; i < userData.GroupList.Length; i++)
                   {
                       // A comma follows every name except the one at the last index, with no
                       // space. Groups A, B and C give "A,B,C", and a single group gives just its
                       // name.
                       sb.AppendFormat("{0}{1}", userData.GroupList[i].GroupName, (((userData.GroupList.Length - 1) != i) ? "," : string.Empty));
                   }
                   dr[UsersTableSchema.GroupColumn] = sb.ToString();
               }
               m_DataTable.Rows.Add(dr);
           }
           
       }

        return m_DataTable;
    }

    /// <summary>
    /// Calls GetAllUsers on the gate each time and returns the first user whose ID equals i_UserID.
    /// It returns null when the call fails, the list is empty or nothing matches, and it does not
    /// touch the table.
    /// </summary>
    public UserData GetUserData(Int64 i_UserID)
    {
        CxWSResponseUserData all_users = m_DataGate.GetAllUsers(ApplicationSessionID);

        if ((all_users.IsSuccesfull) && (all_users.UserDataList != null) && (all_users.UserDataList.Length > 0))
        {
            List<UserData> allTeamsList = all_users.UserDataList.ToList<UserData>();
            return allTeamsList.Find(i_UserData => i_UserData.ID == i_UserID);
        }
        return null;
    }

    #endregion

    #region Overidden Methods

    protected override void buildDataTable()
    {
        DataColumn dc;
        dc = new DataColumn(UsersTableSchema.EmailColumn,          typeof(string));
        m_DataTable.Columns.Add(dc);
        // ID is Int64, the same type GetUserData compares i_UserID against.
        dc = new DataColumn(UsersTableSchema.UserIDColumn,         typeof(Int64));
        m_DataTable.Columns.Add(dc);
        dc = new DataColumn(UsersTableSchema.FullNameColumn,       typeof(string));
        m_DataTable.Columns.Add(dc);
        dc = new DataColumn(UsersTableSchema.UserNameColumn,       typeof(string));
        m_DataTable.Columns.Add(dc);
        dc = new DataColumn(UsersTableSchema.CompanyNameColumn,    typeof(string));
        m_DataTable.Columns.Add(dc);
        dc = new DataColumn(UsersTableSchema.GroupColumn,          typeof(string));
        m_DataTable.Columns.Add(dc);
        dc = new DataColumn(UsersTableSchema.RoleColumn,           typeof(string));
        m_DataTable.Columns.Add(dc);
        dc = new DataColumn(UsersTableSchema.IsActiveColumn,       typeof(bool));
        m_DataTable.Columns.Add(dc);
        // Storing an array in a DataRow needs a column of that type; Group[] matches the GroupList
        // value the fill methods assign.
        dc = new DataColumn(UsersTableSchema.GroupListColumn,      typeof(Group[]));
        m_DataTable.Columns.Add(dc);
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Uses the non-recursive listing by default.
    /// </summary>
    public DataTable GetUsersInGroup(string i_GroupGuid)
    {
        bool recursive = false; // default
        return GetUsersInGroup(i_GroupGuid, recursive);
    }

    /// <summary>
    /// Builds rows exactly as GetAllUsers does. A null or empty group guid skips the service call
    /// and returns the table unchanged.
    /// </summary>
    public DataTable GetUsersInGroup(string i_GroupGuid, bool i_Recursive)
    {
        if (!string.IsNullOrEmpty(i_GroupGuid))
        {
            CxWSResponseUserData groupUsersData = m_DataGate.GetAllUsersInGroup(ApplicationSessionID, i_GroupGuid, i_Recursive);

            if ((groupUsersData.IsSuccesfull) && (groupUsersData.UserDataList != null) && (groupUsersData.UserDataList.Length > 0))
            {
                foreach (UserData userData in groupUsersData.UserDataList)
                {
                    DataRow dr = m_DataTable.NewRow();
                    dr[UsersTableSchema.EmailColumn]       = userData.Email;
                    dr[UsersTableSchema.UserIDColumn]      = userData.ID;
                    dr[UsersTableSchema.UserNameColumn]    = userData.UserName;
                    dr[UsersTableSchema.FullNameColumn]    = string.Format("{0} {1}", userData.FirstName, userData.LastName);
                    dr[UsersTableSchema.CompanyNameColumn] = userData.CompanyName;
                    dr[UsersTableSchema.RoleColumn]        = (userData.RoleData != null ? userData.RoleData.Name : string.Empty);
                    dr[UsersTableSchema.IsActiveColumn]    = userData.IsActive;
                    if ((userData.GroupList != null) && (userData.GroupList.Length > 0))
                    {
                        dr[UsersTableSchema.GroupListColumn] = userData.GroupList;
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < userData.GroupList.Length; i++)
                        {
                            sb.AppendFormat("{0}{1}", userData.GroupList[i].GroupName, (((userData.GroupList.Length - 1) != i) ? "," : string.Empty));
                        }
                        dr[UsersTableSchema.GroupColumn]       = sb.ToString();
                    }
                    m_DataTable.Rows.Add(dr);
                }
            }
        }

        return m_DataTable;
    }

    #endregion

    #region Nested types and definitions

    /// <summary>
    /// DataTable scheme for users
    /// </summary>
    public static class UsersTableSchema
    {
        public const string EmailColumn         = "Email";
        public const string UserIDColumn        = "ID";
        public const string UserNameColumn      = "UserName";
        public const string FullNameColumn      = "FullName";
        public const string CompanyNameColumn   = "CompanyName";
        public const string GroupColumn         = "Group";
        public const string RoleColumn          = "Role";
        public const string IsActiveColumn      = "IsActive";
        public const string GroupListColumn     = "GroupList";
    }

    #endregion
};
