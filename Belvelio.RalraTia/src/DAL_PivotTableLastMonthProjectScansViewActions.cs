/*
 * Provides data access for a pivot report and for the Tasks table. One class derives from
 * DAL_PivotTableActions, registers column display names and supplies the SQL that counts path
 * results per query for each scan of non-deprecated projects in the last 30 days, optionally
 * restricted to selected teams. The other is a static class that holds one database handle and
 * reads, saves, deprecates and enables Tasks rows; each read maps rows to Task objects and loads
 * their preset, engine configuration and post-scan actions through other data-access classes.
 * SaveTask picks insert, delete, update or deprecate from the task's Id and Status, then stamps
 * the task's Id and owners onto its post-scan actions and saves them. Most public methods log
 * entry and exit and rethrow failures wrapped in a new Exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Belvelio.DataTypes;
using Belvelio.SolviNix;


namespace Belvelio.RalraTia
{
    /// <summary>
    /// Supplies the pivot view of recent scan results; the base class receives the query through
    /// GetSQLStatement and the column names through displayNameTable.
    /// </summary>
    public class DAL_PivotTableLastMonthProjectScansViewActions : DAL_PivotTableActions
    {
        /// <summary>
        ///     The C'tor
        ///     Populates the displayNameTable.
        /// </summary>
        public DAL_PivotTableLastMonthProjectScansViewActions()
            : base()
        {
            // Each key is one of the column aliases in the outer SELECT of GetSQLStatement, paired
            // with its stored name, so an alias added to or renamed in the query needs a matching
            // entry here.
            base.displayNameTable.Add("BUName", "TEAM_NAME");
            base.displayNameTable.Add("ProjectName", "PROJECT_NAME");
            base.displayNameTable.Add("QueryName", "QUERY_NAME");
            base.displayNameTable.Add("Severity", "RESULT_SEVERITY");
            base.displayNameTable.Add("ScanDate", "SCAN_DATE");
            base.displayNameTable.Add("ScanTime", "SCAN_TIME");
            base.displayNameTable.Add("Quantity", "RESULT_QUANTITY");
        }

        /// <summary>
        /// Gets the SQL statement.
        /// </summary>
        /// <returns></returns>
        protected override string GetSQLStatement()
        {
              // The team filter goes in at {0}, right after is_deprecated = 0, so
              // getProjectsTeamsList must return an AND clause or nothing; a literal brace added
              // here would need doubling. The inner query counts PathResults rows per team,
              // project, scan and query since getdate() - 30 (thirty days back); the outer joins
              // turn ids into names. A scan with three path results for one query and one for
              // another gives two rows, Quantity 3 and 1. ScanTime keeps the hh:mi:ss part of
              // style 114.
              return string.Format
                                (@"SELECT TeamsHierarchy.Name  AS BUName,
                    Projects.Name AS ProjectName,
                    Query.Name AS QueryName,
  	                Query.Severity As Severity,
                      ResultCollection.Date as ScanDate,
                    SUBSTRING(CONVERT(CHAR(8),ResultCollection.Date,114),1,8) as ScanTime,
                    PivotData.Quantity as Quantity
                     FROM ( 
		                        SELECT Projects.Owning_team AS BUID ,
			                    Projects.Id  AS ProjectID ,
                                PathResults.Query_Id As QueryID,
                                ResultCollection.Id  AS ResultCollectionID,
                                COUNT(*) AS Quantity
                                FROM Projects 
                                     INNER JOIN ResultCollection ON ResultCollection.ProjectId = Projects.Id AND ResultCollection.Date >= getdate() -30
                                     INNER JOIN PathResults On ResultCollection.Id = PathResults.Id 
                              WHERE Projects.is_deprecated = 0 {0}
                                GROUP BY  Projects.Owning_team , Projects.Id  ,ResultCollection.Id , PathResults.Query_Id 
                          )  PivotData
                    INNER JOIN  TeamsHierarchy ON TeamsHierarchy.TeamId = PivotData.BUID
                    INNER JOIN  Projects ON Projects.Id = PivotData.ProjectID
                    INNER JOIN  Query    ON Query.QueryID = PivotData.QueryID
                    INNER JOIN  ResultCollection ON ResultCollection.Id = PivotData.ResultCollectionID", getProjectsTeamsList());
           
        }

        /// <summary>
        /// Gets the projects teams list.
        /// </summary>
        /// <returns></returns>
        private string getProjectsTeamsList()
        {

            // With no teams object, a null array or an empty array, no team filter is added and
            // every non-deprecated project qualifies.
            if (teams != null && teams.Teams != null && teams.Teams.Length > 0)
            {
                StringBuilder output = new StringBuilder();
                output.Append(@"AND Projects.Owning_team IN(");
                // For teams X and Y the loop builds AND Projects.Owning_team IN('X','Y'); the
                // comma is left off after the last id so the list closes at the final parenthesis.
                for (int i = 0; i < teams.Teams.Length; i++)
                {
                    // The id is turned into text through string.Format, and any single quote in it
                    // is doubled so the value stays inside its quoted SQL literal.
                    string teamId = string.Format("{0}", teams.Teams[i].TeamId).Replace("'", "''");
                    output.AppendFormat("\'{0}\'{1}", teamId, (i == teams.Teams.Length - 1) ? "" : ",");
                }
                output.Append(")");

                return output.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
    }
    /// <summary>
    /// This class encapsulate the Tasks table 
    /// </summary>
    public class DAL_TaskActions
    {
        #region Fields

        /// <summary>
        /// Shared by every static method and assigned once in the static constructor, which runs
        /// before the first member of the class is used. If DBFactory.GetDB throws there, the type
        /// fails to initialize and later calls to the class fail as well.
        /// </summary>
        private static IDataBase database;

        #endregion

        #region Constructor

        static DAL_TaskActions()
        {
            database = DBFactory.GetDB();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This is a lazy iterator: rows are read only as the caller enumerates, and the reader is
        /// disposed when enumeration ends. Callers therefore call ToArray or FirstOrDefault inside
        /// the connection's using block; enumerating after that block would read from a closed
        /// connection.
        /// </summary>
        private static IEnumerable<Task> ReadTasks(IDbConnection con, string SQL, DbParameter[] param)
        {
            using (DbDataReader reader = database.ExecuteCommandReturnReader(con, SQL, param))
            {
                while (reader.Read())
                {
                    yield return ReadTask(reader);
                }
            }
        }
        #endregion

        #region CRUD Methods

        /// <summary>
        /// The parameterless form returns only active tasks by delegating with getActiveOnly set to
        /// true.
        /// </summary>
        public static TaskCollection GetTaskCollection()
        {
            try
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.GetTaskCollection.Entrance");
                return GetTaskCollection(true);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.GetTaskCollection.Exit");
            }
        }

        public static TaskCollection GetTaskCollection(bool getActiveOnly)
        {
            TaskCollection output = new TaskCollection();

            try
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.GetTaskCollection.Entrance");
                using (IDbConnection con = database.GetDBConnection())
                {
                    // The parameter list drives both the WHERE clause built by GetSelectSql and
                    // the values bound to the command, so the same list goes to both. When
                    // getActiveOnly is false it stays empty and no filter parameter is supplied.
                    List<DbParameter> param = new List<DbParameter>();
                    if (getActiveOnly) // Filter out all inactive tasks
                    {
                        param.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, false));
                    }
                    string SQL = GetSelectSql(param.ToArray());
                    // ToArray forces every row, and each row's nested lookups, to finish before
                    // the connection is disposed.
                    output.Task_Array = ReadTasks(con, SQL, param.ToArray()).ToArray();

                    output.Status = DataStatus.Original;
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                // The failure is logged and then rethrown as a plain Exception whose message is
                // the method name, with the original kept as InnerException.
                throw new Exception("DAL_TaskActions.GetTaskCollection", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.GetTaskCollection.Exit", output);
            }

            return output;
        }

        /// <summary>
        /// Maps the current row to a Task. Each column is cast directly, so a NULL in any of them
        /// throws InvalidCastException. Preset, engine configuration and post-scan actions each
        /// need a further lookup for every row read.
        /// </summary>
        private static Task ReadTask(DbDataReader reader)
        {
            long presetId = (long)reader["PresetId"];
            long configurationId = (long)reader["ConfigurationId"];

            Task output = new Task();

            output.Id = (long)reader["Id"];
            output.ProjectId = (long)reader["ProjectId"];
            output.TimeScheduled = (DateTime)reader["TimeScheduled"];
            output.Enabled = (bool)reader["Enabled"];
            // GetParameters writes TaskType as Int32, and Enum.Parse accepts numeric text, so a
            // stored 2 becomes the TaskType member whose value is 2.
            output.TaskType = (TaskType)Enum.Parse(typeof(TaskType), reader["TaskType"].ToString());
            output.Monday = (bool)reader["Monday"];
            output.Tuesday = (bool)reader["Tuesday"];
            output.Wednesday = (bool)reader["Wednesday"];
            output.Thursday = (bool)reader["Thursday"];
            output.Friday = (bool)reader["Friday"];
            output.Saturday = (bool)reader["Saturday"];
            output.Sunday = (bool)reader["Sunday"];
            output.TaskName = (string)reader["TaskName"];
            output.SessionId = (string)reader["SessionId"];
            output.SourceId = (string)reader["SourceId"];
            output.OpenedBy = (string)reader["OpenedBy"];
            output.IsPublic = (bool)reader["Is_Public"];
            output.OwningUser = (string)reader["Owner"];
            // Owning_Team is read as text and parsed into a Guid, matching the ToString form that
            // GetParameters writes; text that is not a valid Guid throws FormatException.
            output.OwningTeamId = new Guid((string)reader["Owning_Team"]);
            output.Preset = DAL_PresetActions.GetPreset(presetId, false);
            output.EngineConfiguration = DAL_ConfigurationActions.GetConfiguration(configurationId, false);
            // Default status
            output.Status = DataStatus.Original;

            // Read associated PostScanActions
            output.PostScanAction = DAL_PostScansActions.GetPostScanActionCollection(output.Id);

            return output;
        }

        /// <summary>
        /// Every column that ReadTask reads must appear in this list. The WHERE clause comes from
        /// DBHelper.GetWhere and the given parameters, so parameters passed here are named after
        /// Tasks columns.
        /// </summary>
        private static string GetSelectSql(IEnumerable<DbParameter> param)
        {
            return @" SELECT Id, ProjectId, PresetId, ConfigurationId, TimeScheduled, Enabled, OpenedBy, 
                            TaskType, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, 
                            TaskName, SessionId, SourceId, Is_Public, Owner, Owning_Team 
                            FROM Tasks " + DBHelper.GetWhere(param) + " ";
        }

        /// <summary>
        /// Gets the task collection.
        /// </summary>
        /// <returns></returns>
        public static TaskCollection GetTaskCollection(long pProjectId)
        {
            // Defaults to active tasks only for the given project.
            return GetTaskCollection(pProjectId, true);
        }

        /// <summary>
        /// Gets the task collection.
        /// </summary>
        /// <param name="pProjectId">The p project id.</param>
        /// <returns></returns>
        public static TaskCollection GetTaskCollection(long pProjectId, bool getActiveOnly)
        {
            TaskCollection output = new TaskCollection();

            try
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.GetTaskCollection.Entrance");
                using (IDbConnection con = database.GetDBConnection())
                {
                    // @ProjectId is always present, so results are limited to that project whether
                    // or not the deprecated filter is added.
                    List<DbParameter> param = new List<DbParameter> { database.GetDbParameter("@ProjectId", DbType.Int64, pProjectId) };
                    if (getActiveOnly) // Filter out all inactive tasks
                    {
                        param.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, false));
                    }

                    string SQL = GetSelectSql(param.ToArray());
                    output.Task_Array = ReadTasks(con, SQL, param.ToArray()).ToArray();
                    output.Status = DataStatus.Original;
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_TaskActions.GetTaskCollection", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.GetTaskCollection.Exit", output);
            }

            return output;
        }		
        /// <summary>
        /// Gets the task.
        /// </summary>
        /// <param name="pTaskId">The task id.</param>
        /// <returns></returns>
        public static Task GetTask(long pTaskId, bool getActiveOnly)
        {
            // This value is replaced by the FirstOrDefault result, so the method returns null when
            // no row matches the id, or when getActiveOnly is set and the matching row is
            // deprecated.
            Task output = new Task();

            try
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.GetTask.Entrance", pTaskId);
                using (IDbConnection con = database.GetDBConnection())
                {
                    List<DbParameter> param = new List<DbParameter> { database.GetDbParameter("@Id", DbType.Int64, pTaskId) };
                    if (getActiveOnly) // Filter out all inactive tasks
                    {
                        param.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, false));
                    }

                    string SQL = GetSelectSql(param.ToArray());
                    output = ReadTasks(con, SQL, param.ToArray()).FirstOrDefault();
                    if (null != output)
                    {
                        output.PostScanAction = DAL_PostScansActions.GetPostScanActionCollection(output.Id);
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_TaskActions.GetTask", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.GetTask.Exit", output);
            }

            return output;
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <param name="pTask">Task.</param>
        /// <returns>DbParameter[]</returns>
        private static DbParameter[] GetParameters(Task pTask)
        {
            // Builds the parameters that SaveTask uses for all four statements; which parameters
            // appear depends on Status and Id.
            List<DbParameter> param = new List<DbParameter>();

            // A deleted task needs only its key, so all column values are skipped. For any other
            // status, Preset and EngineConfiguration must be non-null because their Ids are read
            // here.
            if (pTask.Status != DataStatus.Deleted)
            {
                param.Add(database.GetDbParameter("@ProjectId", DbType.Int64, pTask.ProjectId));
                param.Add(database.GetDbParameter("@PresetId", DbType.Int64, pTask.Preset.Id));
                param.Add(database.GetDbParameter("@ConfigurationId", DbType.Int64, pTask.EngineConfiguration.Id));
                param.Add(database.GetDbParameter("@TimeScheduled", DbType.DateTime, pTask.TimeScheduled));
                param.Add(database.GetDbParameter("@Enabled", DbType.Boolean, pTask.Enabled));
                param.Add(database.GetDbParameter("@TaskType", DbType.Int32, pTask.TaskType));
                param.Add(database.GetDbParameter("@Monday", DbType.Boolean, pTask.Monday));
                param.Add(database.GetDbParameter("@Tuesday", DbType.Boolean, pTask.Tuesday));
                param.Add(database.GetDbParameter("@Wednesday", DbType.Boolean, pTask.Wednesday));
                param.Add(database.GetDbParameter("@Thursday", DbType.Boolean, pTask.Thursday));
                param.Add(database.GetDbParameter("@Friday", DbType.Boolean, pTask.Friday));
                param.Add(database.GetDbParameter("@Saturday", DbType.Boolean, pTask.Saturday));
                param.Add(database.GetDbParameter("@Sunday", DbType.Boolean, pTask.Sunday));
                param.Add(database.GetDbParameter("@TaskName", DbType.String, pTask.TaskName));
                param.Add(database.GetDbParameter("@SessionId", DbType.String, pTask.SessionId));
                param.Add(database.GetDbParameter("@SourceId", DbType.String, pTask.SourceId));
                param.Add(database.GetDbParameter("@OpenedBy", DbType.String, pTask.OpenedBy));
                param.Add(database.GetDbParameter("@Is_Public", DbType.Boolean, pTask.IsPublic));
                param.Add(database.GetDbParameter("@Owner", DbType.String, pTask.OwningUser));
                // The Guid is stored in its text form, which ReadTask parses back into a Guid.
                param.Add(database.GetDbParameter("@Owning_Team", DbType.String, pTask.OwningTeamId.ToString()));
                // The deprecated flag comes from Status: it is true only for Deprecated, so saving
                // an Updated task writes is_deprecated as false.
                param.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, pTask.Status == DataStatus.Deprecated));
            }

            // Id 0 marks a task not yet inserted. Leaving @Id out lets the database assign it; for
            // updates @Id is the key column named in DBHelper.GetUpdate.
            if (pTask.Id != 0)
            {
                param.Add(database.GetDbParameter("@Id", DbType.Int64, pTask.Id));
            }

            return param.ToArray();
        }

        /// <summary>
        /// Saves the Task.
        /// </summary>
        /// <param name="pTask">Task.</param>
        /// <returns>Task</returns>
        public static Task SaveTask(Task pTask)
        {
            Task output = pTask;

            try
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.SaveTaskCollection.Entrance", pTask);
                using (IDbConnection connection = database.GetDBConnection())
                {
                    using (IDisposable holder = HolderFactory.GetOneLevelHolder(pTask))
                    {
                        DbParameter[] param = GetParameters(pTask);
                        // Branches are tested in order, so any task with Id 0 is inserted whatever
                        // its Status. A task with a non-zero Id and Status Original matches no
                        // branch, and no statement is run for it.
                        if (pTask.Id == 0) // Insert
                        {
                            string SQL = DBHelper.GetInsert(param, "Tasks");
                            // The identity returned by the insert is written back so that
                            // SetOwners can stamp it on the post-scan actions.
                            pTask.Id = database.ExecuteCommandReturnIdentity(connection, SQL, param);
                        }
                        else if (pTask.Status == DataStatus.Deleted) // Delete
                        {
                            string SQL = DBHelper.GetDelete(param, "Tasks");
                            database.ExecuteCommand(connection, SQL, param);
                            
                            //Deprecate all Task post scan actions
                            DAL_PostScansActions.DeprecateTaskPostScanAction(pTask.Id,connection,null);
                            // Emptying the array leaves nothing for SaveTaskScanCollection to
                            // write once the task row is gone.
                            pTask.PostScanAction.PostScanAction_Array = new PostScanAction[0];
                        }
                        else if (pTask.Status == DataStatus.Updated) // Update
                        {
                            // @Id is the only key; every other parameter is written as a column.
                            // Afterwards the existing post-scan rows are deprecated but the array
                            // is kept, so the task's current actions reach SaveTaskScanCollection
                            // at the end.
                            string SQL = DBHelper.GetUpdate(param, "Tasks", new string[] { "@Id" });
                            database.ExecuteCommand(connection, SQL, param);

                            // Update Task post scan actions records
                            DAL_PostScansActions.DeprecateTaskPostScanAction(pTask.Id,connection,null);
                        }
                        else if (pTask.Status == DataStatus.Deprecated) // Deprecate
                        {
                            // This runs the same UPDATE as an edit, but GetParameters has set
                            // is_deprecated to true. Post-scan rows are deprecated and the array
                            // is emptied, as on delete.
                            string SQL = DBHelper.GetUpdate(param, "Tasks", new string[] { "@Id" });
                            database.ExecuteCommand(connection, SQL, param);

                            //Deprecate all Task post scan actions
                            DAL_PostScansActions.DeprecateTaskPostScanAction(pTask.Id,connection,null);
                            pTask.PostScanAction.PostScanAction_Array = new PostScanAction[0];
                        }
                    }

                    // Return 'null' if Deleted, otherwise return 'pTask'
                    if (pTask.Status == DataStatus.Deleted)
                    {
                        output = null;
                    }
                    else
                    {
                        // Status is reset to Original so the returned object reads as unchanged;
                        // this also happens after an insert.
                        pTask.Status = DataStatus.Original;
                        output = pTask;
                    }
                }

                // This runs after the connection closes and after an insert has set Id, so every
                // action gets the real TaskId along with the task's owner and team.
                SetOwners(pTask);
                if (null != pTask.PostScanAction)
                {
                    DAL_PostScansActions.SaveTaskScanCollection(pTask.PostScanAction);
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_TaskActions.SaveTaskCollection", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.SaveTaskCollection.Exit", output);
            }

            return output;
        }

        private static void SetOwners(Task task)
        {
            if (task.PostScanAction != null)
            {
                foreach (PostScanAction action in task.PostScanAction)
                {
                    action.TaskId = task.Id;
                    action.OwningUser = task.OwningUser;
                    action.OwningTeamId = task.OwningTeamId;
                    action.OwningTeamName = task.OwningTeamName;
                }
            }
        }

        /// <summary>
        /// Deletes all tasks.
        /// </summary>
        /// <returns>Boolean</returns>
        public static bool DeleteAll()
        {
            bool output = false;

            try
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.GetPresetEnvironment.Entrance");
                using (IDbConnection connection = database.GetDBConnection())
                {
                    // TRUNCATE removes every row in Tasks, deprecated or not. The method returns
                    // whatever ExecuteCommand reports.
                    string SQL = " TRUNCATE TABLE Tasks";

                    output = database.ExecuteCommand(connection, SQL);
                }
                return output;
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_TaskActions.DeleteAll", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.DeleteAll.Exit", output);
            }
        }

        /// <summary>
        /// Uses the caller's connection and transaction, so the update commits or rolls back with
        /// the caller's work; this method neither opens nor disposes the connection. Every task of
        /// the project is flagged, including ones already deprecated.
        /// </summary>
        public static void DeprecateProjectTasks(long projectId, IDbConnection conection, IDbTransaction transaction)
        {
            DbParameter[] param = 
            { 
                database.GetDbParameter("@ProjectId", DbType.Int64, projectId), 
                database.GetDbParameter("@is_deprecated", DbType.Boolean, true) 
            };

            string SQL = @"UPDATE Tasks 
                           SET is_deprecated = @is_deprecated 
                             WHERE ProjectId = @ProjectId ";
            database.ExecuteCommand(conection, SQL, transaction, param);
        }

        /// <summary>
        /// Opens its own connection and sets Enabled on every task owned by the team; deprecated
        /// tasks are included because no is_deprecated condition is applied.
        /// </summary>
        public static void EnableTasks(Guid owningTeam)
        {
            using (IDbConnection connection = database.GetDBConnection())
            {
                DbParameter[] param = 
                { 
                    database.GetDbParameter("@Owning_Team", DbType.Guid, owningTeam), 
                    database.GetDbParameter("@Enabled", DbType.Boolean, true) 
                };

                string SQL = @"UPDATE Tasks 
                           SET Enabled = @Enabled 
                             WHERE Owning_Team = @Owning_Team ";

                database.ExecuteCommand(connection, SQL, param);
            }
        }

        #endregion

        #region Projects Changes Analysis

        /// <summary>
        /// Maps each project to the preset name of its non-deprecated task.
        /// </summary>
        public static Dictionary<long,string> getProjectsPreset()
        {
            Dictionary<long, string> ret = new Dictionary<long, string>();
            using (IDbConnection connection = database.GetDBConnection())
            {
                string SQL = @"SELECT Tasks.ProjectId, dbo.Presets.Name FROM Tasks INNER JOIN Presets ON dbo.Presets.Id = dbo.Tasks.PresetId WHERE Tasks.is_deprecated = 0 ";
                DbDataReader reader = database.ExecuteCommandReturnReader(connection,SQL,null);
                while(reader.Read())
                {
                    long projectId = (long)reader["ProjectId"];
                    string presetName = reader["Name"].ToString();
                    // The first row seen for a project wins. For project 7 with presets A then B,
                    // the map keeps A and logs ProjectID 7 contains multiple tasks. Because the
                    // query has no ORDER BY, which row comes first is up to the database.
                    if (!ret.ContainsKey(projectId))
                    {
                        ret.Add(projectId, presetName);
                    }
                    else
                    {
                        string sError = String.Format("ProjectID {0} contains multiple tasks ", projectId.ToString());
                        CxLogger.LogError(sError);
                    }
                }
            }
            return ret;
        }

        #endregion

        #region Special Activities

        /// <summary>
        /// Returns the Id of the first task row for the project, or 0 when there is none.
        /// Deprecated tasks are included, and when there are several rows no ordering decides which
        /// one is returned.
        /// </summary>
        public static long GetTaskIdForFroject(long projectId)
        {
            long taskId = 0;
            DbParameter[] param = new DbParameter[] { database.GetDbParameter("@projectId", DbType.Int64, projectId) };
            using (IDbConnection con = database.GetDBConnection())
            {
                DbDataReader reader = database.ExecuteCommandReturnReader(con, " SELECT Id FROM Tasks WHERE ProjectId = @projectId ", param);
                if (reader.Read())
                {
                    taskId = (long)reader["Id"];
                }
            }
            return taskId;
        }

        #endregion
    }
}
