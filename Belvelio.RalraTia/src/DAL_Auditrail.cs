/*
 * Writes one audit row for each user-facing action, such as logins, user, project, scan, preset
 * and query changes, and report requests, into a per-area audit table. Every public method follows
 * the same path: it takes the local time, opens a connection from the shared database object,
 * builds a list of named parameters, passes them with a table name to DBHelper.GetInsert to get
 * the command text, and runs that text with the same parameters. The only shared state is the
 * static database object, set once when the class is first used. Errors inside a method are logged
 * and swallowed, so callers never get an exception from an audit write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvelio.SolviNix;
using System.Data;
using System.Data.Common;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// Static-only helper; each method is independent, needs no prior setup call, and opens and
    /// disposes its own connection per call.
    /// </summary>
    public class DAL_Auditrail
    {
        /// <summary>
        /// Event values written to the Event parameter of Audit_Logins rows; changing a string
        /// changes what new rows store, not existing ones.
        /// </summary>
        private const string LOGIN = "Login";
        private const string LOGOUT = "Logout";

        /// <summary>
        /// Event values for Audit_Users rows, one per user operation below.
        /// </summary>
        private const string CREATE_USER = "Create_user";
        private const string DELETE_USER = "Delete_user";
        private const string UPDATE_USER = "Update_user";

        /// <summary>
        /// Event values for Audit_Projects rows.
        /// </summary>
        private const string CREATE_PROJECT = "Create_project";
        private const string UPDATE_PROJECT = "Update_project";
        private const string DELETE_PROJECT = "Delete_project";

        /// <summary>
        /// Event values for Audit_Scans rows; UpdateScan also records a caller-supplied detail next
        /// to this fixed value.
        /// </summary>
        private const string RUN_SCAN = "Run_scan";
        private const string DELETE_SCAN = "Delete_scan";
        private const string UPDATE_SCAN = "Update_scan";

        /// <summary>
        /// Event values for Audit_Presets rows.
        /// </summary>
        private const string DELETE_PRESET = "Delete_preset";
        private const string UPDATE_PRESET = "Update_preset";
        private const string CREATE_PRESET = "Create_preset";

        /// <summary>
        /// Event values for Audit_Queries rows; these strings are stored as written, including
        /// their capitalisation.
        /// </summary>
        private const string DELETE_QUERY = "Delete_Query";
        private const string UPDATE_QUERY = "Update_Query";
        private const string CREATE_QUERY = "Create_Query";

        /// <summary>
        /// Shared by every method and every thread using this class; it supplies connections,
        /// builds typed parameters and runs commands.
        /// </summary>
        private static readonly IDataBase database;

        /// <summary>
        /// Runs once, before the first member of the class is used. If DBFactory.GetDB throws here,
        /// the failure happens outside the methods' try blocks, so it reaches the caller as a
        /// TypeInitializationException, and every later use of the class fails the same way.
        /// </summary>
        static DAL_Auditrail()
        {
            database = DBFactory.GetDB();
        }

        /// <summary>
        /// Records a login attempt in Audit_Logins, whether it succeeded or not, together with the
        /// client string and an optional error message. Nothing is returned and nothing is
        /// rethrown, so a failed audit write never stops the login flow that calls it.
        /// </summary>
        public static void Login(long ownerId, string userName, string client, bool isSuccessfull, string errorMessage)
        {
            try
            {
                // Local time taken once, before the connection is opened, so connection setup time
                // is not part of the stamped value.
                DateTime timeStamp = DateTime.Now;
                // The using block disposes the connection even when building parameters or running
                // the command throws, before control reaches the catch below.
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    // Parameters are added in a fixed order and passed both to GetInsert and to
                    // ExecuteCommand, so the command text and the values come from the same list.
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, userName));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, LOGIN));
                    paramList.Add(database.GetDbParameter("@Client", DbType.String, client));
                    paramList.Add(database.GetDbParameter("@IsSuccessfull", DbType.Boolean, isSuccessfull));
                    
                    // A null message leaves @ErrorMessage out of the list entirely, so both the
                    // generated text and the values skip it. An empty string is still added as a
                    // value.
                    if (errorMessage != null)
                    {
                        paramList.Add(database.GetDbParameter("@ErrorMessage", DbType.String, errorMessage));
                    }

                    // Command text is derived from the parameter array and the table name; adding
                    // or removing a parameter above changes the text produced here.
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Logins");
                    // ToArray is called again, giving a new array that holds the same parameter
                    // objects used to build the text.
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }

            }
            catch (Exception ex)
            {
                // Any failure, including connection or command errors, is only logged; the method
                // returns normally and no audit row exists for that event.
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Same shape as Login, but it stamps the logout event and never adds an error-message
        /// parameter, so logout rows carry only the six values below.
        /// </summary>
        public static void Logout(long ownerId, string userName, string client, bool isSuccessfull)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, userName));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, LOGOUT));
                    paramList.Add(database.GetDbParameter("@Client", DbType.String, client));
                    paramList.Add(database.GetDbParameter("@IsSuccessfull", DbType.Boolean, isSuccessfull));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Logins");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }

            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        #region Users

        /// <summary>
        /// Audits the creation of a user in Audit_Users. The owner fields describe who did it, and
        /// userId and userName describe the account that was affected.
        /// </summary>
        public static void CreateUser(long ownerId, string owner, long userId, string userName)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, CREATE_USER));
                    // The affected account's id and name follow the four common values (owner id,
                    // owner name, time, event).
                    paramList.Add(database.GetDbParameter("@UserId", DbType.Int64, userId));
                    paramList.Add(database.GetDbParameter("@UserName", DbType.String, userName));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Users");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }

            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Writes the same six values as CreateUser into Audit_Users, with the delete event. The
        /// caller passes the user's name, so it can still be logged after the account is gone.
        /// </summary>
        public static void DeleteUser(long ownerId, string owner, long userId, string userName)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, DELETE_USER));
                    paramList.Add(database.GetDbParameter("@UserId", DbType.Int64, userId));
                    paramList.Add(database.GetDbParameter("@UserName", DbType.String, userName));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Users");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Writes the same six values as CreateUser into Audit_Users, with the update event; the
        /// user name passed in is the one logged, so callers decide whether it is the old or new
        /// name.
        /// </summary>
        public static void UpdateUser(long ownerId, string owner, long userId, string userName)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, UPDATE_USER));
                    paramList.Add(database.GetDbParameter("@UserId", DbType.Int64, userId));
                    paramList.Add(database.GetDbParameter("@UserName", DbType.String, userName));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Users");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        #endregion

        #region Projects

        /// <summary>
        /// Audits project creation in Audit_Projects with the owner, project id and name, and the
        /// client string, seven values in all.
        /// </summary>
        public static void CreateProject(long ownerId, string owner, long projectId, string projectName, string client)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, CREATE_PROJECT));
                    paramList.Add(database.GetDbParameter("@ProjectId", DbType.Int64, projectId));
                    paramList.Add(database.GetDbParameter("@ProjectName", DbType.String, projectName));
                    // Client is added even when null; only Login treats a null value by leaving
                    // its parameter out.
                    paramList.Add(database.GetDbParameter("@Client", DbType.String, client));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Projects");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Same seven values as CreateProject, with the update event; the project name logged is
        /// whatever the caller passes.
        /// </summary>
        public static void UpdateProject(long ownerId, string owner, long projectId, string projectName, string client)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, UPDATE_PROJECT));
                    paramList.Add(database.GetDbParameter("@ProjectId", DbType.Int64, projectId));
                    paramList.Add(database.GetDbParameter("@ProjectName", DbType.String, projectName));
                    paramList.Add(database.GetDbParameter("@Client", DbType.String, client));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Projects");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Same seven values as CreateProject, with the delete event, so deleted projects keep
        /// their name in the audit row.
        /// </summary>
        public static void DeleteProject(long ownerId, string owner, long projectId, string projectName, string client)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, DELETE_PROJECT));
                    paramList.Add(database.GetDbParameter("@ProjectId", DbType.Int64, projectId));
                    paramList.Add(database.GetDbParameter("@ProjectName", DbType.String, projectName));
                    paramList.Add(database.GetDbParameter("@Client", DbType.String, client));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Projects");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }
        #endregion
        
        #region Scans

        /// <summary>
        /// Audits the start of a scan in Audit_Scans, linking owner, project and scan id along with
        /// the client string.
        /// </summary>
        public static void RunScan(long ownerId, string owner, long ProjectId, string projectName, long scanID, string client)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    // Here the event is added before the timestamp, unlike the user and project
                    // methods; the list order feeds GetInsert, so the three scan methods keep one
                    // order among themselves.
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, RUN_SCAN));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@ProjectId", DbType.Int64, ProjectId));
                    paramList.Add(database.GetDbParameter("@ProjectName", DbType.String, projectName));
                    paramList.Add(database.GetDbParameter("@Client", DbType.String, client));
                    // The scan id goes last, after the fields shared with the project rows.
                    paramList.Add(database.GetDbParameter("@ScanID", DbType.Int64, scanID));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Scans");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Same eight values as RunScan into Audit_Scans, with the delete event.
        /// </summary>
        public static void DeleteScan(long ownerId, string owner, long ProjectId, string projectName, long scanID, string client)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, DELETE_SCAN));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@ProjectId", DbType.Int64, ProjectId));
                    paramList.Add(database.GetDbParameter("@ProjectName", DbType.String, projectName));
                    paramList.Add(database.GetDbParameter("@Client", DbType.String, client));
                    paramList.Add(database.GetDbParameter("@ScanID", DbType.Int64, scanID));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Scans");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Same as RunScan with the update event, plus one more value: the caller's eventType
        /// string, which describes what kind of update took place.
        /// </summary>
        public static void UpdateScan(long ownerId, string owner, long ProjectId, string projectName, long scanID, string client, string eventType)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, UPDATE_SCAN));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@ProjectId", DbType.Int64, ProjectId));
                    paramList.Add(database.GetDbParameter("@ProjectName", DbType.String, projectName));
                    paramList.Add(database.GetDbParameter("@Client", DbType.String, client));
                    paramList.Add(database.GetDbParameter("@ScanID", DbType.Int64, scanID));
                    // Only the update path adds @UpdateType, so scan rows from RunScan and
                    // DeleteScan carry one parameter fewer than update rows.
                    paramList.Add(database.GetDbParameter("@UpdateType", DbType.String, eventType));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Scans");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }
        #endregion

        #region Presets
        /// <summary>
        /// Audits removal of a preset in Audit_Presets with owner, time, event, and the preset's id
        /// and name.
        /// </summary>
        public static void DeletePreset(long ownerId, string owner, long PresetId, string presetName)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, DELETE_PRESET));
                    paramList.Add(database.GetDbParameter("@PresetId", DbType.Int64, PresetId));
                    paramList.Add(database.GetDbParameter("@PresetName", DbType.String, presetName));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Presets");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Same six values as DeletePreset, with the update event.
        /// </summary>
        public static void UpdatePreset(long ownerId, string owner, long PresetId, string presetName)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, UPDATE_PRESET));
                    paramList.Add(database.GetDbParameter("@PresetId", DbType.Int64, PresetId));
                    paramList.Add(database.GetDbParameter("@PresetName", DbType.String, presetName));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Presets");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Same six values as DeletePreset, with the create event.
        /// </summary>
        public static void CreatePreset(long ownerId, string owner, long PresetId, string presetName)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, CREATE_PRESET));
                    paramList.Add(database.GetDbParameter("@PresetId", DbType.Int64, PresetId));
                    paramList.Add(database.GetDbParameter("@PresetName", DbType.String, presetName));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Presets");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        #endregion

        #region Query
        /// <summary>
        /// Audits query creation in Audit_Queries. The caller's own parameters describe the query,
        /// and this method appends the owner, event, time and query id after them.
        /// </summary>
        public static void CreateQuery(long ownerId, string owner, long queryId, DbParameter[] param)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                // Copies the caller's array into a new list, so the appends below never change the
                // caller's array, though the parameter objects themselves are shared. A null array
                // throws here and is caught and logged below, so no row is written.
                List<DbParameter> paramList = new List<DbParameter>(param);
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {                    
                    // Appended after the caller's parameters without checking names, so a caller
                    // array that already holds one of these names ends up with two parameters of
                    // that name.
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, CREATE_QUERY));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    // Only CreateQuery adds @QueryId itself; the update and delete paths rely on
                    // the caller's array for any query identity.
                    paramList.Add(database.GetDbParameter("@QueryId", DbType.Int64, queryId));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Queries");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Audits a query update in Audit_Queries from the caller's parameters plus owner, event
        /// and time. The owner id arrives as an int and is still passed with the Int64 type.
        /// </summary>
        public static void UpdateQuery(int ownerId, string owner, DbParameter[] param)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                // Same copy-first step as CreateQuery: the caller's array stays as it was, and a
                // null array is caught and logged.
                List<DbParameter> paramList = new List<DbParameter>(param);
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    // Four common values are appended after the caller's parameters, so those
                    // parameters come first in the array given to GetInsert.
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, UPDATE_QUERY));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Queries");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Audits a query deletion in Audit_Queries using the caller's parameters plus the owner,
        /// delete event and time.
        /// </summary>
        public static void DeleteQuery(int ownerId, string owner, long queryId, DbParameter[] param)
        { 
            try
            {
                DateTime timeStamp = DateTime.Now;
                // The caller's parameters are copied first; the appended values follow them, as in
                // UpdateQuery.
                List<DbParameter> paramList = new List<DbParameter>(param);
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    paramList.Add(database.GetDbParameter("@Event", DbType.String, DELETE_QUERY));
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Queries");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }
        #endregion

        #region Report

        /// <summary>
        /// Records a report request in Audit_Reports for a scan, with the report type's numeric id
        /// and its name.
        /// </summary>
        public static void GetReport(long ownerId, string owner, long scanId, int reportTypeid, string reportTypeName)
        {
            try
            {
                DateTime timeStamp = DateTime.Now;
                using (IDbConnection conn = database.GetAuditrailDBConnection())
                {
                    List<DbParameter> paramList = new List<DbParameter>();
                    paramList.Add(database.GetDbParameter("@OwnerId", DbType.Int64, ownerId));
                    paramList.Add(database.GetDbParameter("@OwnerName", DbType.String, owner));
                    // No @Event parameter is added here, unlike every other method, so report rows
                    // carry only owner, time, scan and report-type values.
                    paramList.Add(database.GetDbParameter("@TimeStamp", DbType.DateTime, timeStamp));
                    paramList.Add(database.GetDbParameter("@ScanID", DbType.Int64, scanId));
                    // The only Int32 parameter in this class; every other id is written as Int64.
                    paramList.Add(database.GetDbParameter("@ReportTypeID", DbType.Int32, reportTypeid));
                    paramList.Add(database.GetDbParameter("@ReportType", DbType.String, reportTypeName));
                    string cmd = DBHelper.GetInsert(paramList.ToArray(), "Audit_Reports");
                    database.ExecuteCommand(conn, cmd, paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        #endregion

    }
}
