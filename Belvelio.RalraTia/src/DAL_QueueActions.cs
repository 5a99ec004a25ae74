/*
 * Reads and writes rows of the Queue table and turns them into CxQueue collections and QueueEntry
 * objects. Every method borrows a connection from the one shared IDataBase, binds named
 * parameters, runs a command and closes the connection before returning. The reads filter rows by
 * a scheduled-time cutoff, and optionally by RunId or TaskId, and convert each column with casts
 * or parses. SaveQueue inserts entries that have no Id yet and updates the others by RunId. Most
 * methods log the failure and rethrow it wrapped in an Exception named after the method;
 * GetQueueEntryByRunId instead logs the failure and returns a placeholder entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Belvelio.SolviNix;
using Belvelio.DataTypes;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// Static-only access layer for the Queue table; there is no instance state, so all callers
    /// share the single database object below.
    /// </summary>
    public class DAL_QueueActions
    {
        /// <summary>
        /// Set once by the static constructor and shared by every method; it supplies connections,
        /// parameters and command execution.
        /// </summary>
        private static readonly IDataBase database;

        /// <summary>
        /// Runs once, before the first use of any member, so every method sees an initialized
        /// database; if GetDB throws, the runtime reports a type-initialization failure on each
        /// later access to the class.
        /// </summary>
        static DAL_QueueActions()
        {
            database = DBFactory.GetDB();
        }

        /// <summary>
        /// Loads every Queue row scheduled at or after now plus the given number of days and
        /// returns them as a new CxQueue; failures are logged and rethrown wrapped in an Exception
        /// carrying the method name.
        /// </summary>
        public static CxQueue GetQueue(long pDays_to_retrieve_queues_from_db)
        {
            var QueueCollection = new CxQueue();

            try
            {
                CxLogger.LogDebugMessage("DAL_QueueActions.GetQueue.Entrance");

                using (IDbConnection connection = database.GetDBConnection())
                {
                    // The day count is added to the current local time as given, so -7 puts the
                    // cutoff seven days before now, and 0 keeps only rows scheduled from this
                    // moment on.
                    DbParameter paramTimeScheduled = database.GetDbParameter("@TimeScheduled",
                        DbType.DateTime, DateTime.Now.AddDays(pDays_to_retrieve_queues_from_db));

                    // Rows come back sorted by TicksScheduled, then SourceId, SessionId and
                    // Request, and are added to the collection in that order; the [Owner] brackets
                    // quote the column name for the server.
                    DbDataReader reader = database.ExecuteCommandReturnReader(connection,
                        " SELECT Id, SessionId, RunId, TaskId, SourceId, ProjectId, TimeScheduled, Request, CurrentStatus, "+ 
                        " TimeQueued, TimeFinished, TimeBeginWorking, TicksScheduled, Details, ResultId, PresetId, ConfigurationId, "+ 
                        " ProjectName, TaskName, isAudit, Query ,Is_Active, ScanId ,Is_Deprecated, [Owner], is_Incremental "+
                        " FROM Queue "+
                        " WHERE TimeScheduled >= @TimeScheduled "+
                        " ORDER BY TicksScheduled, SourceId, SessionId, Request ", paramTimeScheduled);

                    // An empty result leaves the returned CxQueue with no entries rather than
                    // raising an error.
                    while (reader.Read())
                    {
                            // Direct casts such as (long) and (DateTime) throw on a database NULL,
                            // which ends the read and reaches the catch below; the "as string"
                            // reads instead give null for ProjectName, TaskName, Query and Owner.
                            // Enum.Parse accepts the numeric text that SaveQueue stores, so a
                            // stored 3 becomes "3" and then the enum member with value 3.
                            QueueCollection.AddQueueEntry((long)reader["Id"],
                                                          (string)reader["SessionId"],
                                                          (string)reader["SourceId"],
                                                          reader["RunId"].ToString(),
                                                          Int64.Parse(reader["ProjectId"].ToString()),
                                                          (CurrentStatusEnum)Enum.Parse(typeof(CurrentStatusEnum), reader["CurrentStatus"].ToString()),
                                                          (RequestEnum)Enum.Parse(typeof(RequestEnum), reader["Request"].ToString()),
                                                          (DateTime)reader["TimeScheduled"],
                                                          (DateTime)reader["TimeFinished"],
                                                          (DateTime)reader["TimeQueued"],
                                                          (DateTime)reader["TimeBeginWorking"],
                                                          (long)reader["TicksScheduled"],
                                                          (string)reader["Details"],
                                                          (long)reader["ResultId"],
                                                          (long)reader["PresetId"],
                                                          (long)reader["ConfigurationId"],
                                                          (long)reader["TaskId"],
                                                          reader["ProjectName"] as string,
                                                          reader["TaskName"] as string,
                                                          (bool) reader["isAudit"],
                                                          reader["Query"] as string,
                                                          (bool) reader["Is_Active"],
                                                          (long)reader["ScanId"],
                                                          reader["Owner"] as string,
                                                          (bool)reader["is_Incremental"]);        
                    }
                    // Reached only when every row converted; on an exception the reader is left to
                    // the connection's disposal at the end of the using block.
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                // The original exception is kept as the inner exception, so the caller still sees
                // the underlying database or cast error.
                throw new Exception("DAL_QueueActions.GetQueue", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_QueueActions.GetQueue.Exit");
            }

            return QueueCollection;
        }

        /// <summary>
        /// Looks up the first Queue row whose RunId matches and copies its columns into a
        /// QueueEntry; when there is no match or any step fails, the error is only logged and the
        /// caller receives a blank entry with OwningUser "N/A".
        /// </summary>
        public static QueueEntry GetQueueEntryByRunId(string pRunId)
        {
            var result = new QueueEntry();
            // This placeholder is what the caller gets unless a row is read successfully, so
            // callers can tell a miss only by the entry's default values.
            result.OwningUser = "N/A";

            try
            {
                using (IDbConnection sqlConnection =database.GetDBConnection())
                {
                    // The connection is opened here explicitly and closed in the finally block
                    // below, which runs even when reading or converting fails.
                    sqlConnection.Open();
                    try
                    { 
                        // ReSharper disable once UseObjectOrCollectionInitializer
                        const string cmdString =
                            "select * " +
                            "from Queue " +
                            "WHERE Queue.RunId = @RunId";

                        // RunId is bound as a parameter rather than joined into the SQL text, so
                        // its value is never parsed as SQL.
                        var parameter = database.GetDbParameter("@RunId",DbType.String,pRunId);

                        DbDataReader reader = database.ExecuteCommandReturnReader(sqlConnection, cmdString, parameter);
                        // Only the first row is read; if several rows share the RunId, the rest
                        // are ignored.
                        if (reader.Read())
                        {
                            var item = new QueueEntry();
                            // The entry is filled in a separate object and assigned to result only
                            // at the end, so a cast failure halfway leaves the caller with the
                            // untouched placeholder instead of a half-filled entry.
                            item.CurrentStatus = (CurrentStatusEnum)Enum.Parse(typeof(CurrentStatusEnum), reader["CurrentStatus"].ToString());
                            item.Id = (long)reader["Id"];
                            item.Request = (RequestEnum)Enum.Parse(typeof(RequestEnum), reader["Request"].ToString());
                            item.SessionId = (string)reader["SessionId"];
                            item.TimeScheduled = (DateTime)reader["TimeScheduled"];
                            item.TimeQueued = (DateTime)reader["TimeQueued"];
                            item.TimeFinished = (DateTime)reader["TimeFinished"];
                            item.TimeBeginWorking = (DateTime)reader["TimeBeginWorking"];
                            item.TicksScheduled = (long)reader["TicksScheduled"];
                            item.Details = (string)reader["Details"];
                            item.ProjectId = Int64.Parse(reader["ProjectId"].ToString());
                            item.RunId = reader["RunId"].ToString();
                            item.ResultId = (long)reader["ResultId"];
                            item.SourceId = (string)reader["SourceId"];
                            item.PresetId = (long)reader["PresetId"];
                            // The Details column feeds both Details and StageMessage, matching
                            // SaveQueue, which writes StageMessage back into Details.
                            item.StageMessage = (string)reader["Details"];
                            item.ConfigurationId = (long)reader["ConfigurationId"];
                            item.TaskId = (long)reader["TaskId"];
                            item.ProjectName = reader["ProjectName"] as string;
                            item.TaskName = reader["TaskName"] as string;
                            item.IsAudit = (bool) reader["isAudit"];
                            item.Query = reader["Query"] as string;
                            item.ScanId = (long)reader["ScanId"];
                            item.OwningUser = reader["Owner"] as string;
                            item.IsIncremental = (bool)reader["is_Incremental"];
                            result = item;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the query or from column conversion stop here; they are
                        // logged and not rethrown.
                        CxLogger.LogError(ex);
                    }
                    finally
                    {
                        sqlConnection.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                // Catches failures of GetDBConnection or Open, which lie outside the inner try;
                // this catch also only logs.
                CxLogger.LogError(exception);
            }
            return result;
        }


        /// <summary>
        /// Writes every entry of the queue to the database: an entry with Id 0 is inserted and
        /// receives its new identity, and any other entry updates the rows with the same RunId.
        /// Errors are logged and rethrown wrapped in an Exception named after this method.
        /// </summary>
        public static void SaveQueue(CxQueue pCxQueue)
        {
            bool isPermaFixNotMonitored = true;

            if (isPermaFixNotMonitored)
            {
                try
                {
                    CxLogger.LogDebugMessage("DAL_QueueActions.SaveQueue.Entrance");

                    using (IDbConnection connection = database.GetDBConnection())
                    {
                        connection.Open();
                        try
                        {
                            string cmdString = "";

                            // The loop walks the collection returned by GetClonedQueueCollection,
                            // a set of key/value pairs whose values are the entries to write; each
                            // entry runs its own command on the one open connection.
                            foreach (var queueItem in pCxQueue.GetClonedQueueCollection())
                            {
                                QueueEntry item = queueItem.Value;

                                // Id 0 marks an entry not yet stored; once inserted, it gets a
                                // nonzero Id and later saves of that same object take the update
                                // branch.
                                if (item.Id == 0)
                                {
                                    cmdString = " INSERT INTO Queue" +
                                            " (SessionId, " +
                                            "  SourceId, " +
                                            "  RunId, " +
                                            "  TaskId, " +
                                            "  ProjectId, " +
                                            "  TimeScheduled, " +
                                            "  Request, " +
                                            "  CurrentStatus, " +
                                            "  TimeQueued, " +
                                            "  TimeFinished, " +
                                            "  TimeBeginWorking, " +
                                            "  TicksScheduled, " +
                                            "  Details, " +
                                            "  ResultId, " +
                                            "  PresetId, " +
                                            "  ConfigurationId, " +
                                            "  ProjectName, " +
                                            "  TaskName, " +
                                            "  isAudit, " +
                                            "  Query, " +
                                            "  is_deprecated, " +
                                            "  Is_Active, " +
                                            "  ScanId, " +
                                            "  [Owner], " +
                                            "  is_Incremental) " +
                                            " VALUES " +
                                            " (@SessionId, " +
                                            "  @SourceId, " +
                                            "  @RunId, " +
                                            "  @TaskId, " +
                                            "  @ProjectId, " +
                                            "  @TimeScheduled, " +
                                            "  @Request, " +
                                            "  @CurrentStatus, " +
                                            "  @TimeQueued, " +
                                            "  @TimeFinished, " +
                                            "  @TimeBeginWorking, " +
                                            "  @TicksScheduled, " +
                                            "  @Details, " +
                                            "  @ResultId, " +
                                            "  @PresetId, " +
                                            "  @ConfigurationId, " +
                                            "  @ProjectName, " +
                                            "  @TaskName, " +
                                            "  @isAudit, " +
                                            "  @Query, " +
                                            "  @is_deprecated, " +
                                            "  @Is_Active, " +
                                            "  @ScanId, " +
                                            "  @Owner, " +
                                            "  @is_Incremental) ";

                                    // Empty or null owners are replaced before binding, so the
                                    // stored Owner is never blank; GetQueueEntryByRunId uses the
                                    // same "N/A" default.
                                    if (string.IsNullOrEmpty(item.OwningUser))
                                        item.OwningUser = "N/A"; // DAL requires an owner (for now)

                                    // Two values are derived while binding: the Details column
                                    // takes item.StageMessage, not item.Details, and is_deprecated
                                    // is true only when item.Status equals DataStatus.Deprecated.
                                    DbParameter
                                        paramSessionId = database.GetDbParameter("@SessionId", DbType.String, item.SessionId),
                                        paramRunId = database.GetDbParameter("@RunId", DbType.String, item.RunId),
                                        paramTimeScheduled = database.GetDbParameter("@TimeScheduled", DbType.DateTime, item.TimeScheduled),
                                        paramRequest = database.GetDbParameter("@Request", DbType.Int32, (int)item.Request),
                                        paramCurrentStatus = database.GetDbParameter("@CurrentStatus", DbType.Int32, (int)item.CurrentStatus),
                                        paramTimeQueued = database.GetDbParameter("@TimeQueued", DbType.DateTime, item.TimeQueued),
                                        paramTimeFinished = database.GetDbParameter("@TimeFinished", DbType.DateTime, item.TimeFinished),
                                        paramTimeBeginWorking = database.GetDbParameter("@TimeBeginWorking", DbType.DateTime, item.TimeBeginWorking),
                                        paramTicksScheduled = database.GetDbParameter("@TicksScheduled", DbType.Int64, item.TicksScheduled),
                                        paramDetails = database.GetDbParameter("@Details", DbType.String, item.StageMessage),
                                        paramProjecId = database.GetDbParameter("@ProjectId", DbType.Int64, item.ProjectId),
                                        paramResultId = database.GetDbParameter("@ResultId", DbType.Int64, item.ResultId),
                                        paramSourceId = database.GetDbParameter("@SourceId", DbType.String, item.SourceId),
                                        paramPresetId = database.GetDbParameter("@PresetId", DbType.String, item.PresetId),
                                        paramConfigurationId = database.GetDbParameter("@ConfigurationId", DbType.String, item.ConfigurationId),
                                        paramTaskId = database.GetDbParameter("@TaskId", DbType.Int64, item.TaskId),
                                        paramProjectName = database.GetDbParameter("@ProjectName", DbType.String, item.ProjectName),
                                        paramTaskName = database.GetDbParameter("@TaskName", DbType.String, item.TaskName),
                                        paramInnerDetails = database.GetDbParameter("@Inner_Details", DbType.String, item.Inner_Details),

                                        paramIsDeprecated = database.GetDbParameter("@is_deprecated", DbType.Boolean, item.Status == DataStatus.Deprecated),

                                        paramIsAudit = database.GetDbParameter("@isAudit", DbType.Boolean, item.IsAudit),
                                        paramQuery = database.GetDbParameter("@Query", DbType.String, item.Query),
                                        paramIsActive = database.GetDbParameter("@Is_Active", DbType.Boolean, item.IsActive),
                                        paramScanId = database.GetDbParameter("@ScanId", DbType.Int64, item.ScanId),
                                        paramOwner = database.GetDbParameter("@Owner", DbType.String, item.OwningUser),
                                        paramIsIncremental = database.GetDbParameter("@is_Incremental", DbType.Boolean, item.IsIncremental);
                                    // The identity generated for the new row is assigned back to
                                    // the item taken from the cloned collection.
                                    item.Id = database.ExecuteCommandReturnIdentity(connection, cmdString,
                                        paramSessionId, paramRunId, paramTimeScheduled, paramRequest, paramCurrentStatus,
                                        paramTimeQueued, paramTimeFinished, paramTimeBeginWorking, paramTicksScheduled,
                                        paramDetails, paramProjecId, paramResultId, paramSourceId, paramPresetId,
                                        paramConfigurationId, paramTaskId, paramProjectName, paramTaskName, paramInnerDetails,
                                        paramIsDeprecated, paramIsAudit, paramQuery, paramIsActive, paramScanId, paramOwner, paramIsIncremental);
                                }
                                else
                                {
                                    // The update matches rows by RunId, so every row sharing that
                                    // RunId receives these values; SessionId, TaskId, ProjectId,
                                    // TimeScheduled, Request, TimeQueued, TicksScheduled, PresetId
                                    // and ConfigurationId are left as they were inserted.
                                    cmdString = " UPDATE Queue " +
                                                " SET   CurrentStatus = @CurrentStatus, " +
                                                "       TimeBeginWorking = @TimeBeginWorking, " +
                                                "       TimeFinished = @TimeFinished, " +
                                                "       ResultId = @ResultId, " +
                                                "       Details = @Details, " +
                                                "       ProjectName = @ProjectName, " +
                                                "       TaskName = @TaskName, " +
                                                "       Inner_Details = @Inner_Details, " +
                                                "       isAudit = @isAudit, " +
                                                "       Query = @Query, " +
                                                "       is_deprecated = @is_deprecated, " +
                                                "       SourceId = @SourceId, " +
                                                "       Is_Active = @Is_Active, " +
                                                "       [Owner] = @Owner, " +
                                                "       ScanId = @ScanId, " +
                                                "       is_Incremental = @is_Incremental " +
                                                " WHERE RunId = @RunId ";

                                    // Parameters are matched to the SQL by name, so the order of
                                    // this list does not decide which column a value goes to.
                                    DbParameter paramId = database.GetDbParameter("@Id", DbType.Int64, item.Id),
                                    paramCurrentStatus = database.GetDbParameter("@CurrentStatus", DbType.Int32, (int)item.CurrentStatus),
                                    paramTimeFinished = database.GetDbParameter("@TimeFinished", DbType.DateTime, item.TimeFinished),
                                    paramTimeBeginWorking = database.GetDbParameter("@TimeBeginWorking", DbType.DateTime, item.TimeBeginWorking),
                                    paramDetails = database.GetDbParameter("@Details", DbType.String, item.StageMessage),
                                    paramResultId = database.GetDbParameter("@ResultId", DbType.Int64, item.ResultId),
                                    paramSourceId = database.GetDbParameter("@SourceId", DbType.String, item.SourceId),
                                    paramProjectName = database.GetDbParameter("@ProjectName", DbType.String, item.ProjectName),
                                    paramTaskName = database.GetDbParameter("@TaskName", DbType.String, item.TaskName),
                                    paramInnerDetails = database.GetDbParameter("@Inner_Details", DbType.String, item.Inner_Details),

                                    paramIsDeprecated = database.GetDbParameter("@is_deprecated", DbType.Boolean, item.Status == DataStatus.Deprecated),

                                    paramIsAudit = database.GetDbParameter("@isAudit", DbType.Boolean, item.IsAudit),
                                    paramQuery = database.GetDbParameter("@Query", DbType.String, item.Query),
                                    paramIsActive = database.GetDbParameter("@Is_Active", DbType.Boolean, item.IsActive),
                                    paramScanId = database.GetDbParameter("@ScanId", DbType.Int64, item.ScanId),
                                    paramRunId = database.GetDbParameter("@RunId", DbType.String, item.RunId),
                                    paramOwner = database.GetDbParameter("@Owner", DbType.String, item.OwningUser),
                                    paramIsIncremental = database.GetDbParameter("@is_Incremental", DbType.Boolean, item.IsIncremental);
                                
                                    // Rows already written by earlier iterations stay written if
                                    // this command throws, because each row is saved by a separate
                                    // command.
                                    database.ExecuteCommand(connection, cmdString,
                                            paramId, paramCurrentStatus, paramTimeFinished, paramTimeBeginWorking,
                                            paramDetails, paramResultId, paramSourceId, paramProjectName, paramTaskName, paramInnerDetails,
                                            paramIsDeprecated, paramIsAudit, paramQuery, paramIsActive, paramScanId, paramRunId, paramOwner, paramIsIncremental);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            CxLogger.LogError(ex);
                            // This wrapped exception then passes through the outer catch, which
                            // logs it a second time and wraps it again, so callers see two nested
                            // wrappers carrying this method's name.
                            throw new Exception("DAL_QueueActions.SaveQueue", ex);
                        }
                        finally
                        {
                            connection.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    CxLogger.LogError(ex);
                    // Also handles failures of GetDBConnection or Open, which happen before the
                    // inner try starts.
                    throw new Exception("DAL_QueueActions.SaveQueue", ex);
                }
                finally
                {
                    CxLogger.LogDebugMessage("DAL_QueueActions.SaveQueue.Exit");
                }
            }
        }

        /// <summary>
        /// Reports whether the given task has at least one Queue row marked deprecated and
        /// scheduled within 1.1 seconds of dateTime on either side.
        /// </summary>
        public static bool IsDeletedQueue(long pTaskId, DateTime dateTime)
        {
            try
            {
                CxLogger.LogDebugMessage("DAL_QueueActions.IsDeletedQueue.Entrance");

                using (IDbConnection sqlConnection = database.GetDBConnection())
                {
                    sqlConnection.Open();
                    try
                    {
                        const string cmdString = " SELECT COUNT(*) as cnt " +
                                                 " FROM Queue " +
                                                 " WHERE TimeScheduled >= @TimeScheduled1 " +
                                                 " AND TimeScheduled <= @TimeScheduled2 " +
                                                 " AND is_deprecated = 1 " +
                                                 " AND TaskId = @TaskId ";

                        // The window allows for small timing differences between the stored time
                        // and dateTime: for 12:00:00.000 it runs from 11:59:58.900 to
                        // 12:00:01.100, both ends inclusive.
                        DbParameter paramTimeScheduled1 = database.GetDbParameter("@TimeScheduled1", DbType.DateTime, dateTime.AddSeconds(-1.1)),
                                    paramTimeScheduled2 = database.GetDbParameter("@TimeScheduled2", DbType.DateTime, dateTime.AddSeconds(1.1)),
                                    paramTaskId = database.GetDbParameter("@TaskId", DbType.Int64, pTaskId);
                        DbDataReader reader = database.ExecuteCommandReturnReader(sqlConnection,
                                                                                  cmdString,
                                                                                  paramTimeScheduled1, paramTimeScheduled2, paramTaskId);
                        if (reader.Read())
                        {
                            // COUNT(*) comes back as a 32-bit integer here, which is why the value
                            // is cast to int and not long.
                            int cnt = (int)reader["cnt"];
                            // Returning inside the try still runs the finally block below, so the
                            // connection is closed on this early exit too.
                            if (cnt > 0)
                                return true;
                        }
                        reader.Close();
                    }
                    catch (Exception ex)
                    {
                        CxLogger.LogError(ex);
                        throw new Exception("DAL_QueueActions.IsDeletedQueue", ex);
                    }
                    finally
                    {
                        // Closes the connection on every path, including the early return and the
                        // rethrow above.
                        sqlConnection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_QueueActions.IsDeletedQueue", ex);
            }
            // Reached when the count is zero or no row was read; either case means no deprecated
            // row was found.
            return false;
        }

        /// <summary>
        /// Removes every row from Queue at once and returns whatever ExecuteCommand reports;
        /// failures are logged and rethrown wrapped.
        /// </summary>
        public static bool DeleteAll()
        {
            bool result = false;
            try
            {
                CxLogger.LogDebugMessage("DAL_QueueActions.DeleteAll.Entrance");

                using (IDbConnection sqlConnection = database.GetDBConnection())
                {
                    // TRUNCATE TABLE removes all rows without a WHERE clause, so there is no way
                    // to limit it to a subset of rows.
                    const string cmdString = " TRUNCATE TABLE Queue";

                    // The connection is passed unopened, so opening it is left to ExecuteCommand.
                    result = database.ExecuteCommand(sqlConnection, cmdString);

                    return result;
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_QueueActions.DeleteAll", ex);
            }
            finally
            {
                // Logs the result together with the exit message; when the command throws, result
                // is still false at this point.
                CxLogger.LogDebugMessage("DAL_QueueActions.DeleteAll.Exit", result);
            }
        }

        /// <summary>
        /// Same read as GetQueue, narrowed to rows whose RunId equals runId and scheduled at or
        /// after now plus daysBackToRetrieveData days; the rows and conversions are handled the
        /// same way, and the log and error messages reuse GetQueue's text.
        /// </summary>
        public static CxQueue GetScanEntries(string runId, int daysBackToRetrieveData)
        {
            var queueCollection = new CxQueue();

            try
            {
                CxLogger.LogDebugMessage("DAL_QueueActions.GetQueue.Entrance");

                using (IDbConnection connection = database.GetDBConnection())
                {
                    // As in GetQueue, the day count is added as given, so -30 keeps rows from the
                    // past thirty days and a positive value moves the cutoff into the future.
                    DbParameter timeScheduledParameter = database.GetDbParameter("@TimeScheduled", DbType.DateTime,
                        DateTime.Now.AddDays(daysBackToRetrieveData));
                    DbParameter runIdParameter = database.GetDbParameter("@RunId", DbType.String, runId);
                    var parameters = new DbParameter[] { timeScheduledParameter, runIdParameter };

                    // Both filters must hold, so a row with the right RunId but scheduled before
                    // the cutoff is left out; no match yields an empty CxQueue.
                    DbDataReader reader = database.ExecuteCommandReturnReader(connection,
                        " SELECT Id, SessionId, RunId, TaskId, SourceId, ProjectId, TimeScheduled, Request, CurrentStatus, " +
                        " TimeQueued, TimeFinished, TimeBeginWorking, TicksScheduled, Details, ResultId, PresetId, ConfigurationId, " +
                        " ProjectName, TaskName, isAudit, Query ,Is_Active, ScanId ,Is_Deprecated, [Owner], is_Incremental " +
                        " FROM Queue " +
                        " WHERE TimeScheduled >= @TimeScheduled AND RunId = @RunId " +
                        " ORDER BY TicksScheduled, SourceId, SessionId, Request ", parameters);

                    while (reader.Read())
                    {
                        // The same casts as in GetQueue apply: a NULL in any column read with a
                        // direct cast throws and is rethrown below, while the "as string" columns
                        // become null.
                        queueCollection.AddQueueEntry((long) reader["Id"],
                            (string) reader["SessionId"],
                            (string) reader["SourceId"],
                            reader["RunId"].ToString(),
                            Int64.Parse(reader["ProjectId"].ToString()),
                            (CurrentStatusEnum) Enum.Parse(typeof (CurrentStatusEnum), reader["CurrentStatus"].ToString()),
                            (RequestEnum) Enum.Parse(typeof (RequestEnum), reader["Request"].ToString()),
                            (DateTime) reader["TimeScheduled"],
                            (DateTime) reader["TimeFinished"],
                            (DateTime) reader["TimeQueued"],
                            (DateTime) reader["TimeBeginWorking"],
                            (long) reader["TicksScheduled"],
                            (string) reader["Details"],
                            (long) reader["ResultId"],
                            (long) reader["PresetId"],
                            (long) reader["ConfigurationId"],
                            (long) reader["TaskId"],
                            reader["ProjectName"] as string,
                            reader["TaskName"] as string,
                            (bool) reader["isAudit"],
                            reader["Query"] as string,
                            (bool) reader["Is_Active"],
                            (long) reader["ScanId"],
                            reader["Owner"] as string,
                            (bool) reader["is_Incremental"]);
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_QueueActions.GetQueue", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_QueueActions.GetQueue.Exit");
            }

            return queueCollection;
        }

    }
}
