/*
 * Turns the pending users returned by the data gate into rows of a DataTable for a confirmation
 * screen. buildDataTable declares the columns on the inherited m_DataTable, and GetAllUsers fills
 * rows by the names held in ConfirmUsersTableSchema, so the two must agree on every name. The gate
 * call uses the session ID that comes from CxBaseDataHelper.
 */
using System;
using System.Data;
using PriroRia;
  

    public class CxConfirmUsersScreenHelper : CxBaseDataHelper
    {
        public CxConfirmUsersScreenHelper() : base() { }

        public DataTable GetAllUsers()
        {
            DataRow newUserRow;
            // A failed response, a null list and an empty list all skip the loop, so the table is
            // returned as it stands and nothing is logged.
            CxWSResponsePendingUsersList pendingUserResponse = m_DataGate.GetPendingUsersList(this.ApplicationSessionID);
            if (pendingUserResponse.IsSuccesfull && pendingUserResponse.pendingUsersList != null && pendingUserResponse.pendingUsersList.Length > 0)
            {
                foreach (WebClientPendingUser user in pendingUserResponse.pendingUsersList)
                {
                    newUserRow = m_DataTable.NewRow();
                    newUserRow[ConfirmUsersTableSchema.CompanyIDColumn] = user.CompanyID;
                    newUserRow[ConfirmUsersTableSchema.CompanyNameColumn] = user.CompanyName;
                    newUserRow[ConfirmUsersTableSchema.CountryColumn] = user.Country;
                    // Rebuilding the date from Year, Month and Day drops the time of day. A 14:30
                    // creation time is stored as midnight of the same day, with DateTimeKind
                    // Unspecified.
                    newUserRow[ConfirmUsersTableSchema.CreatedDateColumn] = new DateTime(user.CreatedDate.Year, user.CreatedDate.Month, user.CreatedDate.Day);
                    // First and last name are joined by one space. String.Format writes a null
                    // argument as empty, so a missing first name leaves a leading space.
                    newUserRow[ConfirmUsersTableSchema.FullNameColumn] = String.Format("{0} {1}", user.FirstName, user.LastName);
                    // The column is typed Group[], so the whole array goes into one cell rather
                    // than being spread over rows.
                    newUserRow[ConfirmUsersTableSchema.GroupsColumn] = user.Groups;
                    newUserRow[ConfirmUsersTableSchema.IDColumn] = user.ID;
                    newUserRow[ConfirmUsersTableSchema.JobTitleColumn] = user.JobTitle;
                    newUserRow[ConfirmUsersTableSchema.PasswordColumn] = user.Password;
                    newUserRow[ConfirmUsersTableSchema.PhoneColumn] = user.Phone;
                    newUserRow[ConfirmUsersTableSchema.SkypeColumn] = user.Skype;
                    newUserRow[ConfirmUsersTableSchema.UserNameColumn] = user.UserName;
                    // This value is not read from the user. Each row gets today's date at midnight
                    // plus CxPortalSettings.Default.ExpirationDateDefaultDays, so with a setting
                    // of 30, every row added on one day shows the date 30 days later.
                    newUserRow[ConfirmUsersTableSchema.ExpirtationDateColumn] = DateTime.Today.AddDays(CxPortalSettings.Default.ExpirationDateDefaultDays);
                    m_DataTable.Rows.Add(newUserRow);
                }
            }
            return m_DataTable;
        }

        /// <summary>
        /// Declares the columns that GetAllUsers writes to. The DataRow indexer throws
        /// ArgumentException for a name that has no column here, so a new field needs its column
        /// added here as well as its assignment in GetAllUsers.
        /// </summary>
        protected override void buildDataTable()
        {
            DataColumn newColumn = new DataColumn(ConfirmUsersTableSchema.CellPhoneColumn, typeof(String));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ConfirmUsersTableSchema.CompanyIDColumn, typeof(string));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ConfirmUsersTableSchema.CompanyNameColumn, typeof(string));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ConfirmUsersTableSchema.CountryColumn, typeof(string));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ConfirmUsersTableSchema.CreatedDateColumn, typeof(DateTime));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ConfirmUsersTableSchema.ExpirtationDateColumn, typeof(DateTime));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ConfirmUsersTableSchema.FullNameColumn, typeof(string));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ConfirmUsersTableSchema.GroupsColumn, typeof(Group[]));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ConfirmUsersTableSchema.IDColumn, typeof(long));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ConfirmUsersTableSchema.JobTitleColumn, typeof(string));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ConfirmUsersTableSchema.PasswordColumn, typeof(string));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ConfirmUsersTableSchema.PhoneColumn, typeof(string));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ConfirmUsersTableSchema.SkypeColumn, typeof(string));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ConfirmUsersTableSchema.UserNameColumn, typeof(string));
            m_DataTable.Columns.Add(newColumn);

        }

        #region Constants

        /// <summary>
        /// These are the column names shared by buildDataTable and GetAllUsers. The fields are
        /// static, not const, so they can be reassigned, and a name changed after the columns are
        /// built no longer matches them.
        /// </summary>
        public static class ConfirmUsersTableSchema
        {
            public static string CellPhoneColumn = "CellPhone";
            public static string CompanyIDColumn = "CompanyID";
            public static string CompanyNameColumn = "CompanyName";
            public static string CountryColumn = "Country";
            public static string CreatedDateColumn = "CreatedDate";
            public static string ExpirtationDateColumn = "ExpirationDate";
            public static string FullNameColumn = "FullName";
            public static string GroupsColumn = "Groups";
            public static string IDColumn = "ID";
            public static string JobTitleColumn = "JobTitle";
            public static string PasswordColumn = "Password";
            public static string PhoneColumn = "Phone";
            public static string SkypeColumn = "Skype";
            public static string UserNameColumn = "UserName";
        }

        #endregion
    }
