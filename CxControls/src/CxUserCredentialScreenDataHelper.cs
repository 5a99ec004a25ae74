/*
 * Backs a screen that lists users who hold project credentials, lists one user's projects, and
 * updates the user name and password stored for a project through the data gate. It keeps two
 * tables: the inherited m_DataTable for users and m_UserProjectsTable for one user's projects, and
 * buildDataTable gives both their columns. Gate failures are logged with CxLogger in
 * GetUsersWithCredentialsInProjects and UpdateProjectUserCredentials, while GetUserProjects
 * returns its table empty without logging.
 */
using System;
using System.Data;
using PriroRia;

    public class CxUserCredentialScreenDataHelper : CxBaseDataHelper
    {
        /// <summary>
        /// This is set by a field initializer, which C# runs before the base constructor, so the
        /// table already exists whenever buildDataTable adds its columns.
        /// </summary>
        DataTable m_UserProjectsTable = new DataTable();

        public CxUserCredentialScreenDataHelper()
        {
        }

        public DataTable GetUsersWithCredentialsInProjects()
        {
            CxWSResponseNameList usersResponse = m_DataGate.GetProjectsCredentialUsers(this.ApplicationSessionID);
            if (usersResponse.IsSuccesfull)
            {
                if (usersResponse.NameList != null && usersResponse.NameList.Length > 0)
                {
                    DataRow newTableRow;
                    foreach (string userName in usersResponse.NameList)
                    {
                        newTableRow = m_DataTable.NewRow();
                        // The gate returns only names, so the same name fills both UserID and
                        // Username.
                        newTableRow["UserID"] = userName;
                        newTableRow["Username"] = userName;
                        m_DataTable.Rows.Add(newTableRow);
                    }
                }
            }
            else
            {
                // The failure is logged, but the table is still returned, so callers get the table
                // unchanged rather than an exception.
                CxLogger.LogError(String.Format("GetUsersWithCredentialsInProjects failed :{0}", usersResponse.ErrorMessage));
            }
            return m_DataTable;
        }

        public DataTable GetUserProjects(string i_Username)
        {
            // The table is cleared so it holds only this user's projects. The same table object is
            // returned on every call, so a reference kept from an earlier call also shows the new
            // rows.
            m_UserProjectsTable.Rows.Clear();
            CxWSResponseProjectsData userProjectsResponse = m_DataGate.GetProjectsWithUserCredentials(this.ApplicationSessionID, i_Username);
            // A failed or empty response returns the table empty, without logging.
            if (userProjectsResponse.IsSuccesfull && userProjectsResponse.ProjectsList != null
                && userProjectsResponse.ProjectsList.Length > 0)
            {
                DataRow newTableRow;
                foreach (CxProjectData proj in userProjectsResponse.ProjectsList)
                {
                    newTableRow = m_UserProjectsTable.NewRow();
                    newTableRow[UsersCredentialProjectsTableSchema.ProjectNameColumn] = proj.ProjectName;
                    newTableRow[UsersCredentialProjectsTableSchema.ProjectIDColumn] = proj.ProjectID;
                    newTableRow[UsersCredentialProjectsTableSchema.OwnerColumn] = proj.Owner;
                    newTableRow[UsersCredentialProjectsTableSchema.GroupColumn] = proj.Group;
                    // SourceType is stored as its ToString text to match the string-typed column.
                    newTableRow[UsersCredentialProjectsTableSchema.ProjectSourceControlTypeColumn] = proj.SourceType.ToString();
                    m_UserProjectsTable.Rows.Add(newTableRow);
                }
            }
            return m_UserProjectsTable;
        }

        public void UpdateProjectUserCredentials(long i_ProjectID, string i_Username, string i_Password)
        {
            // Wraps the given user name and password in a Credentials object for the single
            // project ID.
            CxWSBasicRepsonse response = m_DataGate.UpdateProjectUserCredentials(this.ApplicationSessionID, i_ProjectID, new Credentials { User = i_Username, Pass = i_Password });

            // The method returns nothing, so a failure shows up only in the log.
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("UpdateProjectUserCredentials is failed :{0}", response.ErrorMessage));
            }
        }

        #region Helper methods

        /// <summary>
        /// Adds the user columns to m_DataTable and then calls buildProjectsTable, so one call sets
        /// up both tables.
        /// </summary>
        protected override void buildDataTable()
        {
            DataColumn newColumn = new DataColumn("UserID", typeof(string));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn("Username", typeof(string));
            m_DataTable.Columns.Add(newColumn);
            buildProjectsTable();
        }

        private void buildProjectsTable()
        {
            DataColumn newColumn = new DataColumn(UsersCredentialProjectsTableSchema.ProjectNameColumn, typeof(string));
            m_UserProjectsTable.Columns.Add(newColumn);
            newColumn = new DataColumn(UsersCredentialProjectsTableSchema.ProjectIDColumn, typeof(long));
            m_UserProjectsTable.Columns.Add(newColumn);
            newColumn = new DataColumn(UsersCredentialProjectsTableSchema.OwnerColumn, typeof(string));
            m_UserProjectsTable.Columns.Add(newColumn);
            newColumn = new DataColumn(UsersCredentialProjectsTableSchema.GroupColumn, typeof(string));
            m_UserProjectsTable.Columns.Add(newColumn);
            newColumn = new DataColumn(UsersCredentialProjectsTableSchema.ProjectSourceControlTypeColumn, typeof(string));
            m_UserProjectsTable.Columns.Add(newColumn);
        }

        #endregion

        #region Users Credential Data Table Schema

        /// <summary>
        /// These constants match the literal names "UserID" and "Username" used in buildDataTable
        /// and GetUsersWithCredentialsInProjects.
        /// </summary>
        public static class UsersCredentialTableSchema
        {
            public const string UserIDColumn = "UserID";

            public const string UserNameColumn = "Username";
        }

        #endregion

        #region Projects Data Table Schema

        public static class UsersCredentialProjectsTableSchema
        {
            public static string ProjectIDColumn = "ProjectID";
            public static string ProjectSourceControlTypeColumn = "SourceControlType";
            public static string ProjectNameColumn = "ProjectName";
            public static string OwnerColumn = "Owner";
            public static string GroupColumn = "Group";
        }

        #endregion
    }
