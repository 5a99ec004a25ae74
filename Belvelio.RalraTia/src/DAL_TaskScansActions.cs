/*
 * Reads and writes the TaskScans table and its TaskScanEnvironment companion through the one
 * static database object, turning rows into TaskScan, TaskScanData, ScanEnvironmentData and
 * QuerySumaryDetails objects and back. Scan reads run through the parameter-array ReadTaskScans,
 * which builds the SELECT and WHERE, and ReadTaskScan, which maps one row. When a row's stored
 * counters hold the -1 sentinel, ReadTaskScan recomputes them through DAL_Utilities and writes
 * them back with UpdateVulnerabilities and SaveTopQueries, so a read can also update rows. Saving
 * chooses insert, delete or update from the scan's Id and Status, using the parameter list built
 * by GetParameters. Removal is mostly a soft is_deprecated flag, which many reads filter out.
 * Error handling varies by method: some log and rethrow wrapped, the environment methods log and
 * fall back to defaults, and others let exceptions pass straight to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Belvelio.DataTypes;
using Belvelio.SolviNix;
using System.Linq;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// Class to provide all task scan related behaviors
    /// </summary>
    public class DAL_TaskScansActions
    {
        /// <summary>
        /// Shared by every method in the class: it supplies connections, builds each DbParameter
        /// and runs every statement. It is set once from DBFactory.GetDB when the type is
        /// initialized, so all calls use the same database object.
        /// </summary>
        static IDataBase database = DBFactory.GetDB();
        /// <summary>
        /// Marks the scan as deprecated
        /// </summary>
        /// <param name="scanId"></param>
        public static void DeleteScanResult(long scanId)
        {            
            // Errors from opening the connection or running the update are caught and dropped
            // without logging, so the method returns normally whether or not the row was flagged.
            // An Id that matches no row simply updates nothing.
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    // Flags the row instead of removing it. Reads that add is_deprecated false,
                    // such as GetTaskScan and GetTaskScanCollection, stop returning it, while
                    // GetResultIdByScanId, GetScanIdByResultId and GetLastScanDateTime still see
                    // it.
                    string sql = " UPDATE TaskScans " +
                                 " SET is_deprecated = 1 " +
                                 " WHERE Id = @Id ";

                    DbParameter param = database.GetDbParameter("@Id", DbType.Int64, scanId);
                    database.ExecuteCommand(conn, sql, param);
                }
            }
            catch
            { }
            // do not log on error
        }
        /// <summary>
        /// read reader 
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static TaskScan ReadTaskScan(IDataRecord reader)
        {
            // Maps the reader's current row by column name, so the SELECT behind it must return
            // every column read here; the parameter-array ReadTaskScans supplies that list. The
            // direct casts require each column to be non-NULL and of the matching database type,
            // for example a bigint for Id and a bit for IsAudit.
            TaskScan pTaskScan = new TaskScan();
            pTaskScan.Id = (long)reader["Id"];
            pTaskScan.TaskId = (long)reader["TaskId"];
            pTaskScan.IsAudit = (bool)reader["IsAudit"];
            pTaskScan.OwningUser = (string)reader["Owner"];
            pTaskScan.ResultId = (long)reader["ResultId"];
            pTaskScan.ProjectId = (long)reader["ProjectId"];
            pTaskScan.SourceId = (string)reader["SourceId"];
            pTaskScan.StartTime = (DateTime)reader["StartTime"];
            pTaskScan.FinishTime = (DateTime)reader["FinishTime"];
            pTaskScan.VersionDate = (DateTime)reader["VersionDate"];
            // Owning_Team is stored as text and parsed back into a Guid. GetParameters and
            // UpdateScanOwningTeamId write it with Guid.ToString, so the round trip gives the same
            // value. Text that is not in a Guid format makes this constructor throw
            // FormatException.
            pTaskScan.OwningTeamId = new Guid((string)reader["Owning_Team"]);
            // Read through its text form rather than cast: a bit column gives "True" or "False",
            // which Boolean.Parse accepts. A NULL turns into an empty string, and Boolean.Parse
            // throws FormatException on that, so the column must hold a value.
            pTaskScan.IsIncremental = Boolean.Parse(reader["is_Incremental"].ToString());
            // A row with is_deprecated false reads as Original, otherwise as Deprecated.
            pTaskScan.Status = (bool)reader["is_deprecated"] == false ? DataStatus.Original : DataStatus.Deprecated;
            // The six counters come straight from the row. ResetVulnerabilities stores -1 in each
            // of them, which the check below treats as not yet computed.
            pTaskScan.Vulnerability = new VulnerabilityIndicator()
            {
                High = (int)reader["High"],
                Medium = (int)reader["Medium"],
                Low = (int)reader["Low"],
                Information = (int)reader["Information"],
                RiskLevel = (int)reader["RiskLevel"],
                QuantityLevel = (int)reader["QuantityLevel"]
            };
            // A NULL Comment arrives as DBNull.Value, which is not null, so the test passes and
            // DBNull's ToString yields an empty string. Either way, Comment ends up empty rather
            // than null for a NULL column.
            pTaskScan.Comment = reader["Comment"] != null ? reader["Comment"].ToString() : string.Empty;

            // Any single -1 among the six counters means the stored counts are not computed yet.
            // In that case all of them are recalculated from the result, and the top five queries
            // with them. The results are then written back, so reading a scan can update its row.
            //For new scans and no results copied from audit,
            //the value of these fields will be '-1' so they
            //need to be recalculated from the result's info.
            if (pTaskScan.Vulnerability.High == -1 ||
                pTaskScan.Vulnerability.Medium == -1 ||
                pTaskScan.Vulnerability.Low == -1 ||
                pTaskScan.Vulnerability.Information == -1 ||
                pTaskScan.Vulnerability.RiskLevel == -1 ||
                pTaskScan.Vulnerability.QuantityLevel == -1 )
            {
                // Both calculations take the scan's ResultId, while the two writes below are keyed
                // by the scan Id. The new indicator replaces the one just read, so every counter,
                // not only the ones holding -1, comes from the calculation.
                pTaskScan.Vulnerability = DAL_Utilities.CalculateVulnerability(pTaskScan.ResultId);
                List<QuerySumaryDetails> topQueries = DAL_Utilities.CalculateScanTopFiveQueries(pTaskScan.ResultId);
                // ReadTaskScan runs inside the read loop of ReadTaskScans, so these writes each
                // open another connection while the caller's reader is still open on the first.
                // Once they succeed, the stored counters no longer hold -1, and later reads of the
                // same scan skip the recalculation.
                UpdateVulnerabilities(pTaskScan.Id, pTaskScan.Vulnerability);
                SaveTopQueries(pTaskScan.Id, topQueries);
            }

            return pTaskScan;
        }

        /// <summary>
        /// Overwrites the six counter columns of the row with this Id on its own connection.
        /// ReadTaskScan calls it after a recompute; passing -1 in any counter makes the next read
        /// recompute all six again. An Id with no row changes nothing.
        /// </summary>
        public static void UpdateVulnerabilities(long scanId, VulnerabilityIndicator vulnerability)
        {
            using (IDbConnection conn = database.GetDBConnection())
            {
                DbParameter[] parameters = new DbParameter[]
                                               {
                                                   database.GetDbParameter("@Id", DbType.Int64, scanId),
                                                   database.GetDbParameter("@High", DbType.Int32, vulnerability.High),
                                                   database.GetDbParameter("@Medium", DbType.Int32, vulnerability.Medium),
                                                   database.GetDbParameter("@Low", DbType.Int32, vulnerability.Low),
                                                   database.GetDbParameter("@Information", DbType.Int32, vulnerability.Information),
                                                   database.GetDbParameter("@RiskLevel", DbType.Int32, vulnerability.RiskLevel),
                                                   database.GetDbParameter("@QuantityLevel", DbType.Int32, vulnerability.QuantityLevel)
                                               };
                string sql = " UPDATE TaskScans " + 
                             " SET High = @High, Medium = @Medium, Low = @Low, Information = @Information, RiskLevel = @RiskLevel, QuantityLevel = @QuantityLevel " +
                             " WHERE Id = @Id ";
                database.ExecuteCommand(conn, sql, parameters);
            }
        }

        /// <summary>
        /// Writes -1 into all six counters, the sentinel ReadTaskScan checks. The next read of this
        /// scan through ReadTaskScans therefore recomputes the counters and the top five queries
        /// from the result and saves both back. The TopQuery columns are not touched here; they are
        /// replaced on that next read.
        /// </summary>
        public static void ResetVulnerabilities(long scanId)
        {
            using (IDbConnection conn = database.GetDBConnection())
            {
                DbParameter[] parameters = new DbParameter[]
                                               {
                                                   database.GetDbParameter("@Id", DbType.Int64, scanId),
                                                   database.GetDbParameter("@High", DbType.Int32, -1),
                                                   database.GetDbParameter("@Medium", DbType.Int32, -1),
                                                   database.GetDbParameter("@Low", DbType.Int32, -1),
                                                   database.GetDbParameter("@Information", DbType.Int32, -1),
                                                   database.GetDbParameter("@RiskLevel", DbType.Int32, -1),
                                                   database.GetDbParameter("@QuantityLevel", DbType.Int32, -1)
                                               };
                string sql = " UPDATE TaskScans " + 
                             " SET High = @High, Medium = @Medium, Low = @Low, Information = @Information, RiskLevel = @RiskLevel, QuantityLevel = @QuantityLevel " +
                             " WHERE Id = @Id ";
                database.ExecuteCommand(conn, sql, parameters);
            }
        }

        /// <summary>
        /// read reader 
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static IEnumerable<TaskScan> ReadTaskScans(IDbConnection con, string SQL, params DbParameter[] param)
        {

            // An iterator: nothing runs until the sequence is enumerated, and the reader stays
            // open until enumeration ends or the enumerator is disposed. The connection passed in
            // must stay open that long, which is why callers finish enumerating with ToList or
            // ToArray inside their using block.
            using (DbDataReader reader = database.ExecuteCommandReturnReader(con, SQL, param))
            {
                while (reader.Read())
                {
                    // Each row is mapped as it is read, so a row with -1 counters triggers its
                    // recompute and write-back before the next row is fetched.
                    yield return ReadTaskScan(reader);
                }
            }
        }
        /// <summary>
        /// get Scan for task 
        /// </summary>
        /// <param name="pTaskId"></param>
        /// <returns></returns>
        public static TaskScanCollection GetTaskScanCollection(long pTaskId)
        {

            TaskScanCollection pTaskScanCollection = new TaskScanCollection();
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    // Selects the task's scans that are not deprecated. The parameter-array
                    // ReadTaskScans turns these two parameters into the WHERE clause through
                    // DBHelper.GetWhere.
                    DbParameter[] param = new DbParameter[]
                        {
                            database.GetDbParameter("@TaskId", DbType.Int64, pTaskId),
                            database.GetDbParameter("@is_deprecated", DbType.Boolean, false)
                        };
                    // The rows come back sorted by VersionDate, newest first, because that
                    // ReadTaskScans overload sorts them. ToArray runs the whole read here while
                    // conn is still open. A task with no live scans gives an empty array, not
                    // null.
                    pTaskScanCollection.TaskScan_Array = DAL_TaskScansActions.ReadTaskScans(conn, param).ToArray();
                    pTaskScanCollection.Status = DataStatus.Original;
                }

            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                // Failures are logged, then rethrown as a plain Exception whose message is this
                // method's name, with the original exception as InnerException.
                throw new Exception("DAL_TaskScansActions.GetTaskScanCollection", ex);
            }
            return pTaskScanCollection;
        }

        /// <summary>
        /// Returns false only when the task has at least one live scan and the one with the latest
        /// VersionDate has exactly pSourceId; with no scans, or a different newest SourceId, it
        /// returns true. Example: with scans of SourceId "a" and, newer, "b", pSourceId "b" gives
        /// false and "a" gives true, even though "a" exists.
        /// </summary>
        public static bool IsLastTaskScanSourceChanged(long pTaskId, string pSourceId) 
        {
            try
            {
                CxLogger.LogDebugMessage("DAL_TaskScansActions.IsLastTaskScanSourceChanged.Entrance");
                TaskScanCollection pTaskScanCollection = GetTaskScanCollection(pTaskId);
                // GetTaskScanCollection returns a new collection or throws, so the null test never
                // fires here. Count() enumerates the collection to decide whether there is a
                // newest scan to compare.
                if (pTaskScanCollection != null && pTaskScanCollection.Count() > 0)
                {
                    // find the last scan by version date order
                    TaskScan lastScan = pTaskScanCollection.OrderByDescending(scan => scan.VersionDate).FirstOrDefault();

                    // String equality here is ordinal and case-sensitive, so "ABC" and "abc" count
                    // as different sources. A null pSourceId matches only a null SourceId.
                    if( lastScan.SourceId == pSourceId)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_TaskScansActions.IsLastTaskScanSourceChanged", ex);
            }
            finally
            {
                // The finally block writes the exit message on every path: the early false, the
                // true, and the wrapped rethrow.
                CxLogger.LogDebugMessage("DAL_TaskScansActions.IsLastTaskScanSourceChanged.Exit");
            }

        }
        /// <summary>
        /// convert TaskScan to DbParameter[] 
        /// </summary>
        /// <param name="pTaskScan"></param>
        /// <returns></returns>
        private static DbParameter[] GetParameters(TaskScan pTaskScan)
        {
            // The list feeds both the SQL builder and the command in SaveTaskScan. Each parameter
            // name, without its @, matches a TaskScans column in the SELECT list that ReadTaskScan
            // maps back.
            List<DbParameter> pParameters = new List<DbParameter>();
            // A scan marked Deleted gets only the @Id parameter, so the delete statement filters on
            // Id alone.
            if (pTaskScan.Status != DataStatus.Deleted)
            {
                pParameters.Add(database.GetDbParameter("@TaskId", DbType.Int64, pTaskScan.TaskId));
                pParameters.Add(database.GetDbParameter("@ResultId", DbType.Int64, pTaskScan.ResultId));
                pParameters.Add(database.GetDbParameter("@IsAudit", DbType.Boolean, pTaskScan.IsAudit));
                pParameters.Add(database.GetDbParameter("@Owner", DbType.String, pTaskScan.OwningUser));
                pParameters.Add(database.GetDbParameter("@SourceId", DbType.String, pTaskScan.SourceId));
                pParameters.Add(database.GetDbParameter("@ProjectId", DbType.Int64, pTaskScan.ProjectId));
                pParameters.Add(database.GetDbParameter("@StartTime", DbType.DateTime, pTaskScan.StartTime));
                pParameters.Add(database.GetDbParameter("@FinishTime", DbType.DateTime, pTaskScan.FinishTime));
                pParameters.Add(database.GetDbParameter("@VersionDate", DbType.DateTime, pTaskScan.VersionDate));
                pParameters.Add(database.GetDbParameter("@Owning_Team", DbType.String, pTaskScan.OwningTeamId.ToString()));
                pParameters.Add(database.GetDbParameter("@High", DbType.Int64, pTaskScan.Vulnerability.High));
                pParameters.Add(database.GetDbParameter("@Medium", DbType.Int64, pTaskScan.Vulnerability.Medium));
                pParameters.Add(database.GetDbParameter("@Low", DbType.Int64, pTaskScan.Vulnerability.Low));
                pParameters.Add(database.GetDbParameter("@Information", DbType.Int64, pTaskScan.Vulnerability.Information));
                pParameters.Add(database.GetDbParameter("@RiskLevel", DbType.Int64, pTaskScan.Vulnerability.RiskLevel));
                pParameters.Add(database.GetDbParameter("@QuantityLevel", DbType.Int64, pTaskScan.Vulnerability.QuantityLevel));
                pParameters.Add(database.GetDbParameter("@Comment", DbType.String, pTaskScan.Comment));
                pParameters.Add(database.GetDbParameter("@is_Incremental", DbType.Boolean, pTaskScan.IsIncremental));

                // True only for Deprecated. A scan saved with Status Original, or any other status
                // except Deleted, writes false. So a scan read as Deprecated and saved after its
                // Status is set back to Original has the flag cleared.
                pParameters.Add(database.GetDbParameter("@is_deprecated", DbType.Int64, pTaskScan.Status == DataStatus.Deprecated));
            }
            // @Id comes last and only for a stored row. A new scan with Id 0 gets no @Id, so the
            // insert in SaveTaskScan does not supply one, and the new value comes back from
            // ExecuteCommandReturnIdentity. A Deleted scan with Id 0 gives an empty array.
            if (pTaskScan.Id != 0)
                pParameters.Add(database.GetDbParameter("@Id", DbType.Int64, pTaskScan.Id));

            return pParameters.ToArray();
        }

        /// <summary>
        /// save task scan data 
        /// </summary>
        /// <param name="pTaskScan"></param>
        /// <returns></returns>
        public static TaskScan SaveTaskScan(TaskScan pTaskScan)
        {
            
            // Holds the value that is returned and logged on exit. It starts as the input, so the
            // finally block has something to log if an exception stops the method early.
            TaskScan pTaskScanUpdated = pTaskScan;
            try
            {
                CxLogger.LogDebugMessage("DAL_TaskScansActions.SaveTaskScans.Entrance", pTaskScan);
                using (IDbConnection conn = database.GetDBConnection())
                {
                    // The holder from HolderFactory.GetOneLevelHolder is tied to this scan and is
                    // disposed once the statement has run, before the Status is reset below.
                    using (HolderFactory.GetOneLevelHolder(pTaskScan))
                    {
                        DbParameter[] parameters = GetParameters(pTaskScan);
                        string sql = "";
                        // Id decides the statement first: Id 0 always takes the insert path,
                        // whatever the Status. A Deleted scan with Id 0 therefore goes to
                        // GetInsert with the empty array from GetParameters, not to the delete
                        // branch.
                        if (pTaskScan.Id == 0)
                        {
                            sql = DBHelper.GetInsert(parameters, "TaskScans");
                            // The new identity is written into the caller's object, so the same
                            // reference now carries its database Id.
                            pTaskScan.Id = database.ExecuteCommandReturnIdentity(conn, sql, parameters);
                        }
                        else
                        {
                            if (pTaskScan.Status == DataStatus.Deleted)
                            {
                                // GetDelete receives only @Id, because GetParameters adds nothing
                                // else for a Deleted scan. This path differs from
                                // DeleteScanResult, which only sets is_deprecated.
                                sql = DBHelper.GetDelete(parameters, "TaskScans");
                                database.ExecuteCommand(conn, sql, parameters);
                            }
                            else
                            {
                                // @Id is passed separately as the key list, apart from the
                                // remaining parameters. The remaining parameters include
                                // is_deprecated, derived from Status.
                                sql = DBHelper.GetUpdate(parameters, "TaskScans", new string[] { "@Id" });
                                database.ExecuteCommand(conn, sql, parameters);
                            }
                        }

                    } // using(HolderFactory.GetOneLevelHolder(pTaskScan))
                    // On delete the method returns null. Otherwise it returns the same object it
                    // was passed, with Status reset to Original.
                    if (pTaskScan.Status == DataStatus.Deleted)
                    {
                        pTaskScanUpdated = null;
                    }
                    else
                    {
                        pTaskScanUpdated = pTaskScan;
                        // The caller's object is changed in place. After a successful insert or
                        // update, the caller's reference shows Status Original and, for an insert,
                        // the new Id.
                        pTaskScanUpdated.Status = DataStatus.Original;
                    }
                } // using(IDbConnection conn = database.GetDBConnection())
            }// try
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_TaskScansActions.SaveTaskScans", ex);
            }
            finally
            {
                // If an earlier step threw, pTaskScanUpdated still refers to the input scan, so
                // the exit message logs the scan as it was passed in.
                CxLogger.LogDebugMessage("DAL_TaskScansActions.SaveTaskScans.Exit", pTaskScanUpdated);
            }

            return pTaskScanUpdated;
        }

        /// <summary>
        /// save task scan collection 
        /// </summary>
        public static TaskScanCollection SaveTaskScanCollection(TaskScanCollection pTaskScanCollection)
        {
            // Saves the scans one at a time, in array order, through SaveTaskScan, each on its own
            // connection. An exception stops the loop at that scan and is logged and rethrown
            // wrapped, so later scans are not attempted.
            TaskScanCollection pTaskScanCollectionUpdatedCollection = pTaskScanCollection;
            try
            {
                CxLogger.LogDebugMessage("DAL_TaskScansActions.SaveTaskScanCollection.Entrance", pTaskScanCollection);
                foreach (TaskScan pTaskScan in pTaskScanCollection.TaskScan_Array)
                {
                    // The return value is dropped because SaveTaskScan changes each scan in place.
                    // Saved scans get new Ids and Status Original; deleted ones stay in the array
                    // with Status Deleted.
                    SaveTaskScan(pTaskScan);
                }
                // update the collection
                pTaskScanCollectionUpdatedCollection = pTaskScanCollection;

            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_TaskScansActions.SaveTaskScanCollection", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_TaskScansActions.SaveTaskScanCollection.Exit", pTaskScanCollectionUpdatedCollection);
            }
            return pTaskScanCollectionUpdatedCollection;
        }

        /// <summary>
        /// Builds the one SELECT that all scan reads by parameter share, adding the WHERE from the
        /// given parameters. It then sorts newest VersionDate first and materializes the list, so
        /// every row, and any write-back from ReadTaskScan, is handled before con is released.
        /// </summary>
        private static IEnumerable<TaskScan> ReadTaskScans(IDbConnection con, DbParameter[] param)
        {
            // The column list must include every column ReadTaskScan reads; a column added to the
            // mapping but not here makes the reader lookup fail at run time.
            const string SQL = " SELECT " +
                               " Id, ProjectId, VersionDate, FinishTime, StartTime, SourceId, TaskId, ResultId, IsAudit, Owner, Owning_Team, High, Medium, Low, Information, RiskLevel, QuantityLevel, Comment, is_deprecated, " +
                               " is_Incremental " +
                               " FROM TaskScans ";

            // OrderByDescending buffers every row before yielding any, so the whole reader is
            // consumed on this line.
            return ReadTaskScans(con, SQL + DBHelper.GetWhere(param), param).OrderByDescending(scan => scan.VersionDate).ToList();            
        }

        /// <summary>
        /// get task scan by its id 
        /// </summary>
        /// <param name="pScanId"></param>
        /// <returns></returns>
        public static TaskScan GetTaskScan(long pScanId)
        {
            // Returns the live scan with this Id, or null when no row matches or the row is
            // deprecated, since FirstOrDefault on an empty list gives null.
            TaskScan pTaskScan;
            try
            {
                CxLogger.LogDebugMessage("DAL_TaskScansActions.GetOneTaskScan.Entrance");
                using (IDbConnection con = database.GetDBConnection())
                {
                    DbParameter[] param = new DbParameter[]
                        {
                            database.GetDbParameter("@Id", DbType.Int64, pScanId),
                            database.GetDbParameter("@is_deprecated", DbType.Boolean, false)
                        };
                    pTaskScan = DAL_TaskScansActions.ReadTaskScans(con, param).ToList().FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_TaskScansActions.GetOneTaskScan", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_TaskScansActions.GetOneTaskScan.Exit");
            }
            return pTaskScan;
        }

        /// <summary>
        /// Returns every live scan of the task whose SourceId equals pSourceId, newest VersionDate
        /// first, as a fully built List, or an empty list when none match. The list is complete
        /// before return, so the connection is already disposed when the caller enumerates it.
        /// </summary>
        public static IEnumerable<TaskScan> GetTaskScan(long pTaskId, string pSourceId)
        {
            try
            {
                CxLogger.LogDebugMessage("DAL_TaskScansActions.GetTaskScan.Entrance");
                using (IDbConnection con = database.GetDBConnection())
                {
                    DbParameter[] param = new DbParameter[]
                        {
                            database.GetDbParameter("@TaskId", DbType.Int64, pTaskId),
                            database.GetDbParameter("@SourceId", DbType.String, pSourceId),
                            database.GetDbParameter("@is_deprecated", DbType.Boolean, false)
                        };

                    return DAL_TaskScansActions.ReadTaskScans(con, param).ToList();
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_TaskScansActions.GetOneTaskScan", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_TaskScansActions.GetOneTaskScan.Exit");
            }
        }

        /// <summary>
        /// Deletes all task scans 
        /// </summary>
        /// <returns></returns>
        public static bool DeleteAll()
        {
            // TRUNCATE empties TaskScans entirely, deprecated rows included, instead of flagging
            // rows; TaskScanEnvironment is not touched. The result is whatever ExecuteCommand
            // reports, and it is logged on exit.
            bool result = false;
            try
            {
                CxLogger.LogDebugMessage("DAL_TaskScansActions.GetPresetEnvironment.Entrance");
                using (IDbConnection conn = database.GetDBConnection())
                {
                    string sql = " TRUNCATE TABLE TaskScans";

                    result = database.ExecuteCommand(conn, sql, new DbParameter[] { });
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_TaskScansActions.DeleteAll", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_TaskScansActions.DeleteAll.Exit", result);
            }
            return result;
        }

        /// <summary>
        /// Flags every scan of the project on the caller's connection and inside its transaction.
        /// Nothing is opened, committed or caught here, so a failure reaches the caller, which
        /// decides whether to commit or roll back. TaskScanEnvironment rows of these scans keep
        /// their own is_deprecated value.
        /// </summary>
        public static void DeprecateProjectScans(long projectId,   IDbConnection connection, IDbTransaction transaction)
        {
            DbParameter[] parameters = new DbParameter[]
                {
                    database.GetDbParameter("@ProjectId", DbType.Int64, projectId),
                    database.GetDbParameter("@is_deprecated", DbType.Boolean, true)
                };

            string sql = "UPDATE TaskScans " +
                         " SET is_deprecated = @is_deprecated " +
                         " WHERE ProjectId = @ProjectId ";

            database.ExecuteCommand(connection, sql, transaction, parameters);
        }
        
        public static long GetScanIdByResultId(long resultId)
        {
            long scanId = -1;
            using (IDbConnection conn = database.GetDBConnection())
            {
               DbParameter[] param = new DbParameter[]
                        {
                            database.GetDbParameter("@ResultId", DbType.Int64, resultId)
                        };

                const string SQL = " SELECT " +
                               " Id" +
                               " FROM TaskScans ";
                string sql =  SQL + DBHelper.GetWhere(param);
                DbDataReader reader = database.ExecuteCommandReturnReader(conn, sql, param);
                if (reader.Read())
                {
                    scanId = (long)reader["Id"];
                }
                reader.Close();
            }
            return scanId;
        }
        
        /// <summary>
        /// Replaces the Comment of the scan with this Id, deprecated or not; an Id with no row
        /// matches nothing.
        /// </summary>
        public static void UpdateScanComment(long scanID, string comment)
        {
            using (IDbConnection conn = database.GetDBConnection())
            {
                string sql = " UPDATE TaskScans " +
                             " SET Comment = @Comment " +
                             " WHERE Id = @Id ";
                DbParameter[] parameters = new DbParameter[]
                                               {
                                                   database.GetDbParameter("@Id", DbType.Int64, scanID),
                                                   database.GetDbParameter("@Comment", DbType.String, comment)
                                               };
                database.ExecuteCommand(conn, sql, parameters);
            }
        }
        /// <summary>
        /// Always writes all five TopQuery slots, each as a name, count and severity. Slots past
        /// the end of queries get a NULL name and 0 for count and severity, so values from an
        /// earlier save are cleared, and entries after the fifth are ignored. Example: three
        /// queries fill slots 1 to 3 with queries[0] to queries[2] and blank slots 4 and 5.
        /// </summary>
        public static void SaveTopQueries(long scanId, List<QuerySumaryDetails> queries)
        {
            using (IDbConnection conn = database.GetDBConnection())
            {
                string sql = " UPDATE TaskScans " +
                             " SET ";
                List< DbParameter> parameters = null;
                // @Id is always the first parameter. The branch only decides whether slot 1 gets
                // real values or the blank NULL, 0, 0.
                if (queries.Count > 0)
                {
                    parameters = new List<DbParameter>(new DbParameter[]
                        {
                            database.GetDbParameter("@Id", DbType.Int64, scanId),
                            database.GetDbParameter("@TopQuery1", DbType.String, queries[0].Name),
                            database.GetDbParameter("@TopQuery1Count", DbType.String, queries[0].Count),
                            database.GetDbParameter("@TopQuery1Severity", DbType.String, queries[0].Severity)
                        });
                }
                else
                {
                    parameters = new List<DbParameter>(new DbParameter[]
                                                {
                                                    database.GetDbParameter("@Id", DbType.Int64, scanId),
                                                    database.GetDbParameter("@TopQuery1", DbType.String, System.DBNull.Value),
                                                    database.GetDbParameter("@TopQuery1Count", DbType.String, 0),
                                                    database.GetDbParameter("@TopQuery1Severity", DbType.String, 0)
                                                });
                }
                // Slot 1 starts the SET list without a comma, and each later clause begins with
                // one, so the appends must keep this order for the statement to stay valid.
                sql += "TopQuery1 = @TopQuery1, TopQuery1Count = @TopQuery1Count,  TopQuery1Severity = @TopQuery1Severity ";
                    // Both branches of each slot append the same SET text; only the parameter
                    // values differ, so the statement shape is fixed and all five slots are
                    // overwritten every time.
                    if (queries.Count > 1)
                    {
                        parameters.Add(database.GetDbParameter("@TopQuery2", DbType.String, queries[1].Name));
                        parameters.Add(database.GetDbParameter("@TopQuery2Count", DbType.String, queries[1].Count));
                        parameters.Add(database.GetDbParameter("@TopQuery2Severity", DbType.String, queries[1].Severity));
                        sql += ", TopQuery2 = @TopQuery2, TopQuery2Count = @TopQuery2Count,  TopQuery2Severity = @TopQuery2Severity ";
                    }
                    else
                    {
                        parameters.Add(database.GetDbParameter("@TopQuery2", DbType.String, DBNull.Value));
                        parameters.Add(database.GetDbParameter("@TopQuery2Count", DbType.String, 0));
                        parameters.Add(database.GetDbParameter("@TopQuery2Severity", DbType.String, 0));
                        sql += ", TopQuery2 = @TopQuery2, TopQuery2Count = @TopQuery2Count,  TopQuery2Severity = @TopQuery2Severity ";
                    }
                    if (queries.Count > 2)
                    {
                        parameters.Add(database.GetDbParameter("@TopQuery3", DbType.String, queries[2].Name));
                        parameters.Add(database.GetDbParameter("@TopQuery3Count", DbType.String, queries[2].Count));
                        parameters.Add(database.GetDbParameter("@TopQuery3Severity", DbType.String, queries[2].Severity));
                        sql += ", TopQuery3 = @TopQuery3, TopQuery3Count = @TopQuery3Count,  TopQuery3Severity = @TopQuery3Severity ";
                    }
                    else
                    {
                        parameters.Add(database.GetDbParameter("@TopQuery3", DbType.String, DBNull.Value));
                        parameters.Add(database.GetDbParameter("@TopQuery3Count", DbType.String, 0));
                        parameters.Add(database.GetDbParameter("@TopQuery3Severity", DbType.String, 0));
                        sql += ", TopQuery3 = @TopQuery3, TopQuery3Count = @TopQuery3Count,  TopQuery3Severity = @TopQuery3Severity ";
                    }

                    if (queries.Count > 3)
                    {
                        parameters.Add(database.GetDbParameter("@TopQuery4", DbType.String, queries[3].Name));
                        parameters.Add(database.GetDbParameter("@TopQuery4Count", DbType.String, queries[3].Count));
                        parameters.Add(database.GetDbParameter("@TopQuery4Severity", DbType.String, queries[3].Severity));
                        sql += ", TopQuery4 = @TopQuery4, TopQuery4Count = @TopQuery4Count,  TopQuery4Severity = @TopQuery4Severity ";
                    }
                    else
                    {
                        parameters.Add(database.GetDbParameter("@TopQuery4", DbType.String, DBNull.Value));
                        parameters.Add(database.GetDbParameter("@TopQuery4Count", DbType.String, 0));
                        parameters.Add(database.GetDbParameter("@TopQuery4Severity", DbType.String, 0));
                        sql += ", TopQuery4 = @TopQuery4, TopQuery4Count = @TopQuery4Count,  TopQuery4Severity = @TopQuery4Severity ";
                    }

                    if (queries.Count > 4)
                    {
                        parameters.Add(database.GetDbParameter("@TopQuery5", DbType.String, queries[4].Name));
                        parameters.Add(database.GetDbParameter("@TopQuery5Count", DbType.String, queries[4].Count));
                        parameters.Add(database.GetDbParameter("@TopQuery5Severity", DbType.String, queries[4].Severity));

                        sql += ",TopQuery5 = @TopQuery5, TopQuery5Count = @TopQuery5Count,  TopQuery5Severity = @TopQuery5Severity ";
                    }
                    else
                    {
                        parameters.Add(database.GetDbParameter("@TopQuery5", DbType.String, DBNull.Value));
                        parameters.Add(database.GetDbParameter("@TopQuery5Count", DbType.String, 0));
                        parameters.Add(database.GetDbParameter("@TopQuery5Severity", DbType.String, 0));
                        sql += ",TopQuery5 = @TopQuery5, TopQuery5Count = @TopQuery5Count,  TopQuery5Severity = @TopQuery5Severity ";

                    }
                    // The WHERE goes last, after all five SET clauses, and uses the @Id added at
                    // the start.
                    sql += " WHERE Id = @Id ";
                database.ExecuteCommand(conn, sql, parameters.ToArray());
            }
        }

        /// <summary>
        /// Reads back the five slots written by SaveTopQueries for the scan with this Id and
        /// returns them in slot order, skipping empty slots. An Id with no row gives an empty list.
        /// </summary>
        public static List<QuerySumaryDetails> GetTop5Vulnerabilities(long scanID)
        {
           
            List<QuerySumaryDetails> retList = new List<QuerySumaryDetails>();
            DbParameter[] parameters = new DbParameter[]
                                           {
                                               Belvelio.RalraTia.DAL_TaskScansActions.database.GetDbParameter("@Id", DbType.Int64, scanID)
                                           };
            using (IDbConnection conn = Belvelio.RalraTia.DAL_TaskScansActions.database.GetDBConnection())
            {
                DbDataReader reader =
					Belvelio.RalraTia.DAL_TaskScansActions.database.ExecuteCommandReturnReader(conn,
					                                                                         "SELECT TopQuery1, TopQuery1Count, TopQuery1Severity, TopQuery2, TopQuery2Count, TopQuery2Severity, TopQuery3, TopQuery3Count, TopQuery3Severity, TopQuery4, TopQuery4Count, TopQuery4Severity, TopQuery5, TopQuery5Count, TopQuery5Severity " +
					                                                                         "FROM TaskScans Where Id = @Id", parameters);
                while (reader.Read())
                {
                    // A blank slot's NULL arrives as DBNull.Value, which passes the null test; its
                    // ToString is empty, so the empty-name check is what skips it. Example: after
                    // SaveTopQueries with two queries, slots 3 to 5 are NULL and the list has two
                    // entries.
                    if (reader["TopQuery1"] != null)
                    {
                        string name = reader["TopQuery1"].ToString();
                        if (name != string.Empty)
                        {
                            retList.Add
                                (
                                new QuerySumaryDetails
                                    {
                                        Name = name,
                                        Count = (int) reader["TopQuery1Count"],
                                        Severity = (int)reader["TopQuery1Severity"]
                                    });
                        }
                    }
                    if (reader["TopQuery2"] != null)
                    {
                        string name = reader["TopQuery2"].ToString();
                        if (name != string.Empty)
                        {
                            retList.Add
                                (
                                new QuerySumaryDetails
                                    {
                                        Name = name,
                                        Count = (int) reader["TopQuery2Count"],
                                        Severity = (int)reader["TopQuery2Severity"]
                                    });
                        }
                    }
                    if (reader["TopQuery3"] != null)
                    {
                        string name = reader["TopQuery3"].ToString();
                        if (name != string.Empty)
                        {
                            retList.Add
                                (
                                new QuerySumaryDetails
                                    {
                                        Name = name,
                                        Count = (int) reader["TopQuery3Count"],
                                        Severity = (int)reader["TopQuery3Severity"]
                                    });
                        }
                    }
                    if (reader["TopQuery4"] != null)
                    {
                        string name = reader["TopQuery4"].ToString();
                        if (name != string.Empty)
                        {
                            retList.Add
                                (
                                new QuerySumaryDetails
                                    {
                                        Name = name,
                                        Count = (int) reader["TopQuery4Count"],
                                        Severity = (int)reader["TopQuery4Severity"]
                                    });
                        }
                    }
                    // Entries are appended in slot order 1 to 5, which is the order of the list
                    // given to SaveTopQueries.
                    if (reader["TopQuery5"] != null)
                    {
                        string name = reader["TopQuery5"].ToString();
                        if (name != string.Empty)
                        {
                            retList.Add
                                (
                                new QuerySumaryDetails
                                    {
                                        Name = name,
                                        Count = (int) reader["TopQuery5Count"],
                                        Severity = (int)reader["TopQuery5Severity"]
                                    });
                        }
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// Retrieves the project scans list.
        /// </summary>
        /// <param name="projectID">The project id.</param>
        /// <returns>all project scanlist</returns>
        public static TaskScan[] GetProjectScansList(long projectID)
        {
            // Lists the project's live scans, joined with TaskScanEnvironment for LOC. Unlike
            // ReadTaskScan, this mapping does not set ProjectId, Status or top queries and does
            // not recompute -1 counters, so the counters come back as stored. Row order is
            // whatever the database returns, since there is no ORDER BY.
            List<TaskScan> projectScansList = new List<TaskScan>();
            try
            {
                // Only TaskScans.is_deprecated is tested, so environment rows join whether flagged
                // or not. Because of the LEFT JOIN, a scan with no environment row still appears,
                // and a scan with two matching environment rows appears twice.
                string sqlCommand = "SELECT * " +
                                    "FROM TaskScans " +
                                    "LEFT JOIN TaskScanEnvironment on ScanId = TaskScans.Id " +
                                    "WHERE TaskScans.is_deprecated = 0 AND  ProjectId = " + projectID.ToString();

                using (IDbConnection conn = database.GetDBConnection())
                {

                    // The project id is already part of the SQL text, so no parameters are passed.
                    DbDataReader reader = database.ExecuteCommandReturnReader(conn, sqlCommand, null);
                    while (reader.Read())
                    {
                        TaskScan scan = new TaskScan();
                        scan.Id = (long)reader["Id"];
                        scan.VersionDate = (DateTime)reader["VersionDate"];
                        scan.SourceId = (string)reader["SourceId"];
                        scan.ResultId = (long)reader["ResultId"];
                        scan.TaskId = (long)reader["TaskId"];
                        scan.IsIncremental = Boolean.Parse(reader["is_Incremental"].ToString());
                        scan.IsAudit = (bool)reader["IsAudit"];
                        scan.OwningUser = (string)reader["Owner"];
                        scan.OwningTeamId = new Guid((string)reader["Owning_Team"]);
                        scan.Comment = reader["Comment"] != null ? reader["Comment"].ToString() : string.Empty;
                        scan.FinishTime = (DateTime)reader["FinishTime"];
                        scan.StartTime = (DateTime)reader["StartTime"];
                        scan.Vulnerability = new VulnerabilityIndicator();
                        scan.Vulnerability.High = (int)reader["High"];
                        scan.Vulnerability.Medium = (int)reader["Medium"];
                        scan.Vulnerability.Low = (int)reader["Low"];
                        scan.Vulnerability.Information = (int)reader["Information"];
                        scan.Vulnerability.RiskLevel = (int)reader["RiskLevel"];
                        scan.Vulnerability.QuantityLevel = (int)reader["QuantityLevel"];
                        // LOC from an unmatched LEFT JOIN is DBNull, whose text is empty, so LOC
                        // becomes 0; otherwise the value is unboxed to long, which needs a bigint
                        // column. Example: no environment row gives 0, and an environment row with
                        // 1200 gives 1200.
                        scan.LOC = reader["LOC"] != null && !String.IsNullOrEmpty(reader["LOC"].ToString()) ? (long)reader["LOC"] : 0;

                        projectScansList.Add(scan);
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_TaskScansActions.GetProjectScansList", ex);
            }

            return projectScansList.ToArray();
        }
        /// <summary>
        /// Retrieves the project scans list data.
        /// </summary>
        /// <param name="projectIdList">The project id list.</param>
        /// <returns></returns>
        public static TaskScanData[] GetProjectScansList(long[] projectIdList)
        {
            // Serves several projects in one query and returns the flatter TaskScanData, which
            // carries project, owner and team names.
            List<TaskScanData> projectScansListData = new List<TaskScanData>();
            // Builds the IN list text from the ids. Example: {3, 7} becomes "3,7", and the WHERE
            // ends in ProjectId IN (3,7).
            string JoinListAsString = string.Join(",", Array.ConvertAll<long, string>(projectIdList, lNum => lNum.ToString()));
            TaskScanData data;

            try
            {
                // {0} is filled by String.Format below. The LEFT JOINs bring in the team name, the
                // project name and owner, and LOC.
                string mySql =
                   @"SELECT TaskScans.Id as ScanId 
                ,VersionDate 
                ,ProjectId 
                ,Projects.Name as ProjectName 
                ,Projects.Owner as Owner 
                ,TeamsHierarchy.Name as TeamName 
                ,FinishTime 
                ,StartTime 
                ,High 
                ,Medium 
                ,Low 
                ,RiskLevel
                , LOC
                , is_Incremental
                FROM TaskScans 
                LEFT JOIN TeamsHierarchy ON TeamsHierarchy.TeamId = TaskScans.Owning_Team
                LEFT JOIN Projects ON Projects.Id=TaskScans.ProjectId 
                LEFT JOIN TaskScanEnvironment ON TaskScans.Id = TaskScanEnvironment.ScanId
                WHERE TaskScans.is_deprecated = 0 AND ProjectId IN ({0})";

                string resultSqlString = String.Format(mySql, JoinListAsString);
                using (IDbConnection conn = database.GetDBConnection())
                {
                    DbDataReader reader = database.ExecuteCommandReturnReader(conn, resultSqlString, null);
                    while (reader.Read())
                    {
                        // Rows where the project name, owner or team name is NULL are skipped,
                        // including rows whose joined project or team row is missing. Such scans
                        // are left out of the result rather than returned with blanks.
                        if (reader["ProjectName"] != System.DBNull.Value && reader["Owner"] != System.DBNull.Value && reader["TeamName"] != System.DBNull.Value)
                        {
                            data = new TaskScanData();
                            data.ScanId = (long)reader["ScanId"];
							// SourceVersion is filled from the scan's VersionDate.
							data.SourceVersion = (DateTime)reader["VersionDate"];

                            data.ProjectId = (long)reader["ProjectId"];
                            data.ProjectName = (string)reader["ProjectName"];
                            data.ProjectOwner = (string)reader["Owner"];
                            data.TeamName = (string)reader["TeamName"];
                            data.FinishTime = (DateTime)reader["FinishTime"];
                            data.StartTime = (DateTime)reader["StartTime"];
                            data.RiskLevel = (int)reader["RiskLevel"];
                            data.High = (int)reader["High"];
                            data.Medium = (int)reader["Medium"];
                            data.Low = (int)reader["Low"];
                            data.LOC = reader["LOC"] != null && !String.IsNullOrEmpty(reader["LOC"].ToString()) ? (long)reader["LOC"] : 0;
                            data.IsIncremental = reader["is_Incremental"] != null ? (bool)reader["is_Incremental"] : false;
                            projectScansListData.Add(data);
                        }
                    }

                }
            }//try
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_TaskScansActions.GetProjectScansList", ex);
            }

            return projectScansListData.ToArray();
        }

        /// <summary>
        /// Returns the ForceScan flag of the live environment row for runId, taking the first row
        /// if several match. It returns false when no row matches or when anything throws; errors
        /// are only logged.
        /// </summary>
        public static bool GetForceScanFlag(string runId)
        {
            bool value = false;
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    string sql = "SELECT ForceScan FROM TaskScanEnvironment WHERE RunId = @RunId AND is_deprecated=0";

                    DbParameter param1 = database.GetDbParameter("@RunId", DbType.String, runId);

                    DbDataReader reader = database.ExecuteCommandReturnReader(conn, sql, param1);

                    if (reader.HasRows)
                    {
                        reader.Read();
                        value = (bool)reader["ForceScan"];
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
            return value;
        }

        /// <summary>
        /// Retrieves the scan environment data.
        /// </summary>
        /// <param name="runId"></param>
        /// <returns></returns>
        public static ScanEnvironmentData GetScanEnvironmentData(string runId)
        {
            // Runs the same lookup as GetForceScanFlag but wraps the flag in a new
            // ScanEnvironmentData. Only ForceScan is filled; other members keep their defaults,
            // and the object is returned even on error.
            ScanEnvironmentData environment = new ScanEnvironmentData();
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    string sql = "SELECT ForceScan FROM TaskScanEnvironment WHERE RunId = @RunId AND is_deprecated=0";

                    DbParameter param1 = database.GetDbParameter("@RunId", DbType.String, runId);

                    DbDataReader reader = database.ExecuteCommandReturnReader(conn, sql, param1);

                    if (reader.HasRows)
                    {
                        reader.Read();
                        environment.ForceScan = (bool)reader["ForceScan"];
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
            return environment;
        }

        /// <summary>
        /// Gets the scan environment data.
        /// </summary>
        /// <param name="scanID">The scan ID.</param>
        /// <returns></returns>
        public static ScanEnvironmentData GetScanEnvironmentDataByScanID(long scanID)
        {
            // Looks up the live environment row linked to this scan id and copies it field by
            // field. With no row, or on any error, it returns the object as far as it was filled:
            // all defaults, or only the fields set before the failing line.
            ScanEnvironmentData envData = new ScanEnvironmentData();
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    string sql = "SELECT FilesCount,ForceScan,LOC,PresetName,ProjectName,RunId,[Path],TeamName, PresetId FROM TaskScanEnvironment WHERE ScanId = @ScanId AND is_deprecated = 0";

                    DbParameter param1 = database.GetDbParameter("@ScanId", DbType.Int64, scanID);
                    using (DbDataReader reader = database.ExecuteCommandReturnReader(conn, sql, param1))
                    {

                        if (reader.HasRows)
                        {
                            reader.Read();

                            envData.ForceScan = (bool)reader["ForceScan"];
                            envData.FilesCount = (long)reader["FilesCount"];
                            // Same LOC rule as in the scan lists: NULL reads as 0.
                            envData.LOC = reader["LOC"] != null && !String.IsNullOrEmpty(reader["LOC"].ToString()) ? (long)reader["LOC"] : 0;
                            // These text fields go through ToString, so a NULL becomes an empty
                            // string instead of throwing.
                            envData.PresetName = reader["PresetName"].ToString();
                            envData.ProjectName = reader["ProjectName"].ToString();
                            envData.RunId = reader["RunId"].ToString();
                            envData.SourcePath = reader["Path"].ToString();
                            envData.TeamName = reader["TeamName"].ToString();
                            // PresetId, like FilesCount and ForceScan above, is unboxed directly,
                            // so it must be a non-NULL value of the matching type.
                            envData.PresetId = (long)reader["PresetId"];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
            return envData;
        }

        /// <summary>
        /// Inserts a new environment row with is_deprecated 0 on every call. Nothing checks for an
        /// existing row with the same runId, so calling it twice leaves two rows, and
        /// GetForceScanFlag and GetScanEnvironmentData read only the first one returned. Errors are
        /// logged and not rethrown.
        /// </summary>
        public static void SetScanEnvironmentData(string runId, long scanId, string projectName, string presetName, string path, string owningTeamName, long LOC, long filesCount, string productVersion, bool forceScan, long presetId)
        {
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    string sql = "INSERT INTO TaskScanEnvironment (RunId,ScanId,ProjectName,PresetName,[Path],TeamName,LOC,FilesCount,ProductVersion,ForceScan,is_deprecated,PresetId)";
                    // is_deprecated is fixed at 0 in the VALUES list; the other values come from
                    // the eleven parameters below, matched by name.
                    sql += "VALUES (@runId,@scanId,@projectName,@presetName,@path,@teamName,@LOC,@filesCount,@productVersion,@forceScan,0 , @PresetId)";

                    DbParameter param1 = database.GetDbParameter("@runId", DbType.String, runId);
                    DbParameter param2 = database.GetDbParameter("@scanId", DbType.Int64, scanId);
                    DbParameter param3 = database.GetDbParameter("@projectName", DbType.String, projectName);
                    DbParameter param4 = database.GetDbParameter("@presetName", DbType.String, presetName);
                    DbParameter param5 = database.GetDbParameter("@path", DbType.String, path);
                    DbParameter param6 = database.GetDbParameter("@teamName", DbType.String, owningTeamName);
                    DbParameter param7 = database.GetDbParameter("@LOC", DbType.Int64, LOC);
                    DbParameter param8 = database.GetDbParameter("@filesCount", DbType.Int64, filesCount);
                    DbParameter param9 = database.GetDbParameter("@productVersion", DbType.String, productVersion);
                    DbParameter param10 = database.GetDbParameter("@forceScan", DbType.Boolean, forceScan);
                    DbParameter param11 = database.GetDbParameter("@PresetId", DbType.Int64, presetId);

                    database.ExecuteCommand(conn, sql, param1, param2, param3, param4, param5, param6, param7, param8, param9, param10, param11);
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Sets the scan file count and LOC
        /// </summary>
        /// <param name="runId">The run id.</param>
        /// <param name="filesCount">The count.</param>
        /// <param name="LOC">The LOC.</param>
        public static void setScanEnvironmentalSourceData(string runId, long filesCount, long LOC)
        {
            // Updates FilesCount and LOC on every environment row with this runId, flagged or not,
            // since the WHERE has no is_deprecated test. Errors are logged and not rethrown.
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    string sql = "Update TaskScanEnvironment SET FilesCount = @filesCount, LOC = @LOC WHERE RunId = @runId";

                    DbParameter param1 = database.GetDbParameter("@filesCount", DbType.Int64, filesCount);
                    DbParameter param2 = database.GetDbParameter("@LOC", DbType.Int64, LOC);
                    DbParameter param3 = database.GetDbParameter("@runId", DbType.String, runId);

                    database.ExecuteCommand(conn, sql, param1, param2, param3);
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }

        }

        /// <summary>
        /// Sets the force scan flag.
        /// </summary>
        /// <param name="runId">The run id.</param>
        /// <param name="forceScan">if set to <c>true</c> [force scan].</param>
        public static void SetForceScanFlag(string runId, bool forceScan)
        {
            // Unlike the two RunId updates around it, this one changes only rows not flagged
            // deprecated.
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    string sql = "UPDATE TaskScanEnvironment SET ForceScan = @ForceScan WHERE RunId = @RunId AND is_deprecated=0";

                    DbParameter param1 = database.GetDbParameter("@ForceScan", DbType.Boolean, forceScan);
                    DbParameter param2 = database.GetDbParameter("@RunId", DbType.String, runId);

                    database.ExecuteCommand(conn, sql, param1, param2);
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Sets the scan id.
        /// </summary>
        /// <param name="runId">The run id.</param>
        /// <param name="scanId">The scan id.</param>
        public static void setScanEnvironmentalScanId(string runId, long scanId)
        {
            // Sets ScanId on every environment row with this runId, deprecated or not.
            // GetScanEnvironmentDataByScanID and both GetProjectScansList overloads reach
            // environment rows only through ScanId, so they see a row only once its ScanId holds
            // the scan's Id.
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    string sql = "Update TaskScanEnvironment SET ScanId = @scanId WHERE RunId = @runId";

                    DbParameter param1 = database.GetDbParameter("@scanId", DbType.Int64, scanId);
                    DbParameter param2 = database.GetDbParameter("@runId", DbType.String, runId);

                    database.ExecuteCommand(conn, sql, param1, param2);
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Updates the scan owning team id.
        /// </summary>
        /// <param name="scanID">The scan ID.</param>
        /// <param name="newOwningTeamId">the new owning team id.</param>
        public static void UpdateScanOwningTeamId(long scanID, Guid newOwningTeamId)
        {
            // Stores the Guid in its default text form, the same form GetParameters writes and
            // ReadTaskScan parses. GetProjectScansList for several projects joins
            // TeamsHierarchy.TeamId on this column.
            using (IDbConnection conn = database.GetDBConnection())
            {
                string sql = " UPDATE TaskScans " +
                             " SET Owning_Team = @Owning_Team " +
                             " WHERE Id = @Id ";
                DbParameter[] parameters = new DbParameter[]
                                               {
                                                   database.GetDbParameter("@Id", DbType.Int64, scanID),
                                                   database.GetDbParameter("@Owning_Team", DbType.String, newOwningTeamId.ToString())
                                               };
                database.ExecuteCommand(conn, sql, parameters);
            }
        }

        /// <summary>
        /// Gets the result id from task scans table
        /// </summary>
        /// <param name="scanId">The scan id .</param>
        /// <returns>the result id for the given scanid, -1 if scan id does not exist</returns>
        public static long GetResultIdByScanId(long scanId)
        {
            // Returns -1 when no scan has this Id. Deprecated scans still resolve, since only @Id
            // is in the WHERE.
            long resultId = -1;
            using (IDbConnection conn = database.GetDBConnection())
            {
                DbParameter[] param = new DbParameter[]
                        {
                            database.GetDbParameter("@Id", DbType.Int64, scanId)
                        };

                const string SQL = " SELECT " +
                               " ResultId" +
                               " FROM TaskScans ";
                string sql = SQL + DBHelper.GetWhere(param);
                DbDataReader reader = database.ExecuteCommandReturnReader(conn, sql, param);
                if (reader.Read())
                {
                    resultId = (long)reader["ResultId"];
                }
                reader.Close();
            }
            return resultId;
        }

        /// <summary>
        /// Counts the project's live scans. The scalar comes back boxed and is unboxed to int,
        /// which needs the database to return COUNT as an int; the initial 0 is replaced by the
        /// query result.
        /// </summary>
        public static int GetTotalScansForProject(long projectId)
        {
            object retVal = 0;
            DbParameter[] param = new DbParameter[]
                                       {
                                           database.GetDbParameter("@ProjectId", DbType.Int64, projectId)
                                       };
            using(IDbConnection conn = database.GetDBConnection())
                 retVal = database.ExecuteScalarReturnObject(conn," SELECT Count(Id) FROM TaskScans WHERE ProjectId = @projectId AND is_deprecated=0",param);
            return (int)retVal;
        }

        /// <summary>
        /// Returns the latest StartTime among the project's scans, deprecated ones included, or
        /// DateTime.MinValue when the project has none.
        /// </summary>
        public static DateTime GetLastScanDateTime(long projectId)
        {
            DateTime retVal = DateTime.MinValue;
            DbParameter[] param = new DbParameter[]
                                       {
                                           database.GetDbParameter("@ProjectId", DbType.Int64, projectId)
                                       };
            using (IDbConnection conn = database.GetDBConnection())
            {
                DbDataReader reader = database.ExecuteCommandReturnReader(conn,"SELECT Top 1 StartTime from TaskScans WHERE ProjectId = @projectId order by StartTime DESC",param);
                if(reader.Read())
                {
                    retVal = (DateTime)reader["StartTime"];
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gets the scan files results from NodeResults table
        /// </summary>
        /// <param name="directoryLocation">The source path</param>
        /// <param name="scanId">The scan id.</param>
        /// <returns>Full file path and list of the lines associated with the file</returns>
        public static Dictionary<string, List<int>> GetScanFilesResults(string directoryLocation, long scanId)
        {
            // Groups the lines recorded in NodeResults by full file path, matching NodeResults.Id
            // against the scan's ResultId. On error, the failure is logged and whatever was
            // gathered up to that point is returned, possibly an empty dictionary.
            Dictionary<string, List<int>> fileNamesDictionary = new Dictionary<string, List<int>>();
            try
            {

                string sql = "SELECT [Id],[File_Name],[Line],[Method_Line] FROM [NodeResults] where Id=(Select ResultId From TaskScans WHERE Id=@Id)";

                DbParameter param1 = database.GetDbParameter("@Id", DbType.Int64, scanId);

                using (IDbConnection conn = database.GetDBConnection())
                {
                    DbDataReader reader = database.ExecuteCommandReturnReader(conn, sql, param1);

                    while (reader.Read())
                    {
                        string relativeFilePath = reader["File_Name"].ToString();
                        // Drops one leading slash or backslash because Path.Combine returns the
                        // second argument alone when it is rooted. Example: with directoryLocation
                        // root and File_Name /app/a.cs, the result is root joined with app/a.cs;
                        // unstripped, it would be /app/a.cs alone.
                        if (relativeFilePath.StartsWith("\\") || relativeFilePath.StartsWith("/"))
                        {
                            relativeFilePath = relativeFilePath.Substring(1);
                        }
                        string fileFullPath = System.IO.Path.Combine(directoryLocation, relativeFilePath);
                        // Line is parsed from its text, so a value that is not a whole number
                        // throws, ending the loop with a logged error.
                        int line = int.Parse(reader["Line"].ToString());

                        // Keys use the default case-sensitive string comparison, and each line is
                        // appended even if already present, so the same line number can appear
                        // more than once under one file.
                        if (!fileNamesDictionary.ContainsKey(fileFullPath))
                        {
                            fileNamesDictionary.Add(fileFullPath, new List<int>());
                        }
                        fileNamesDictionary[fileFullPath].Add(line);
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }

            return fileNamesDictionary;
        }
    }
}
