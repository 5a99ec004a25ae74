/*
 * Reads and writes rows of the ScansReports table, each keyed by a scan ID and a report type and
 * holding the report's path, status, time and whether it contains all results. One database
 * handle, obtained in the static constructor, is shared by every method, and each call gets its
 * own connection from it. The three readers log any failure and rethrow it wrapped in a new
 * Exception, while the update and insert methods let exceptions reach the caller unlogged.
 * UpdateReportStatus only changes an existing row, so the row for a scan and type has to be
 * created with InsertNewReportStatus first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Data.Common;

using Belvelio.SolviNix;

using Belvelio.DataTypes;

namespace Belvelio.RalraTia
{
    public static class DAL_ReportActions
    {
        static IDataBase database;

        /// <summary>
        /// Runs once before the first member is used; if DBFactory.GetDB throws here, the type
        /// fails to initialize and every later call raises a TypeInitializationException.
        /// </summary>
        static DAL_ReportActions()
        {
            database = DBFactory.GetDB();
        }

        public static string GetScanReportPath(long scanID, ScanReportType scanReportType)
        {
            string result = null;
            try
            {
                CxLogger.LogDebugMessage("DAL_ReportActions.GetScanReportPath.Entrance", new object[0]);
                using (IDbConnection dbConnection = database.GetDBConnection())
                {
                    List<DbParameter> dbParameters = new List<DbParameter>();
                    dbParameters.Add(database.GetDbParameter("@ScanID", DbType.Int64, scanID));
                    dbParameters.Add(database.GetDbParameter("@ReportTypeID", DbType.Int16, (int)scanReportType));
                    // The WHERE clause is built by DBHelper.GetWhere from the same two parameters
                    // that are passed to the command.
                    string query = "SELECT ReportPath FROM ScansReports " + DBHelper.GetWhere(dbParameters);
                    DbDataReader dataReader = database.ExecuteCommandReturnReader(dbConnection, query, dbParameters.ToArray());

                    // Read is called before HasRows is tested; when no row matches, HasRows is
                    // false and result stays null, so null means no report row exists for this
                    // scan and type, and only the first row is used if several match.
                    dataReader.Read();
                    if (dataReader.HasRows)
                    {
                        // A DBNull ReportPath makes this cast throw, which the catch below logs
                        // and wraps.
                        result = (string)dataReader["ReportPath"];
                    }

                    dataReader.Close();
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                // The original exception is kept as InnerException of the wrapper.
                throw new Exception("GetScanReportPath Exists", ex);
            }
            finally
            {
                // Runs on success and failure alike, logging whatever result held at that point.
                CxLogger.LogDebugMessage("DAL_ReportActions.GetScanReportPath.Exit", new object[] { result });
            }
            return result;
        }

        public static bool DoesContainAllResults(long scanID, ScanReportType scanReportType)
        {
            // True is the answer returned when no row exists for the scan and type.
            bool result = true;
            try
            {
                CxLogger.LogDebugMessage("DAL_ReportActions.GetScanReportPath.Entrance", new object[0]);
                using (IDbConnection dbConnection = database.GetDBConnection())
                {
                    List<DbParameter> dbParameters = new List<DbParameter>();
                    dbParameters.Add(database.GetDbParameter("@ScanID", DbType.Int64, scanID));
                    dbParameters.Add(database.GetDbParameter("@ReportTypeID", DbType.Int16, (int)scanReportType));
                    string query = "SELECT ContainsAllResults FROM ScansReports " + DBHelper.GetWhere(dbParameters);
                    DbDataReader dataReader = database.ExecuteCommandReturnReader(dbConnection, query, dbParameters.ToArray());

                    dataReader.Read();
                    if (dataReader.HasRows)
                    {
                        // A DBNull ContainsAllResults makes this cast throw, which is then logged
                        // and wrapped.
                        result = (bool)dataReader["ContainsAllResults"];
                    }

                    dataReader.Close();
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("GetScanReportPath Exists", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_ReportActions.GetScanReportPath.Exit", new object[] { result });
            }
            return result;
        }

        /// <summary>
        /// Returns the report status, or None when the scan has no row for this report type.
        /// </summary>
        public static ScanReportStatus GetScanReportStatus(long scanID, ScanReportType scanReportType)
        {
            // Left unassigned here; each branch below either assigns it or throws, which satisfies
            // definite assignment.
            ScanReportStatus result;
            try
            {
                CxLogger.LogDebugMessage("DAL_ReportActions.GetScanReportStatus.Entrance", new object[0]);
                using (IDbConnection dbConnection = database.GetDBConnection())
                {
                    dbConnection.Open();
                    List<DbParameter> dbParameters = new List<DbParameter>();

                    string query = " SELECT ReportStatusID FROM [ScansReports] WHERE ScanID = @ScanID AND ReportTypeID = @ReportTypeID";

                    dbParameters.Add(database.GetDbParameter("@ScanID", DbType.Int32, scanID));
                    dbParameters.Add(database.GetDbParameter("@ReportTypeID", DbType.Int32, (int)scanReportType));
                    DbDataReader dataReader = database.ExecuteCommandReturnReader(dbConnection, query, dbParameters.ToArray());

                    // HasRows is tested before Read here, so a missing row maps to None
                    // instead of a cast on an empty reader.
                    if (dataReader.HasRows)
                    {
                        dataReader.Read();
                        result = (ScanReportStatus)dataReader["ReportStatusID"];
                    }
                    else
                    {
                        // None stands for "no row for this scan and report type", distinct from
                        // any status stored in the table.
                        result = ScanReportStatus.None;
                    }

                    dbConnection.Close();
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("GetScanReportStatus Exists", ex);
            }
            finally
            {
                // Unlike the other readers, the exit message carries no result.
                CxLogger.LogDebugMessage("DAL_ReportActions.GetScanReportStatus.Exit", new object[0]);
            }
            return result;
        }

        /// <summary>
        /// Update scan report status.
        /// </summary>
        /// <param name="scanID">Scan ID</param>
        /// <param name="scanReportType">Scan report type</param>
        /// <param name="reportStatus">Report status</param>
        /// <param name="reportPath">Path to report file</param>
        /// <param name="containsAllResults">Whether the report contains all results</param>
        public static void UpdateReportStatus(Int64 scanID, ScanReportType scanReportType, ScanReportStatus reportStatus, string reportPath, bool containsAllResults)
        {
            // No try/catch here: connection or command failures reach the caller unwrapped and
            // unlogged, and the using block still disposes the connection.
            using (IDbConnection dbConnection = database.GetDBConnection())
            {
                dbConnection.Open();
                List<DbParameter> list = new List<DbParameter>();

                // Both ScanID and ReportTypeID select the row; when none matches, the statement
                // affects no rows and this method returns normally without creating one.
                string query = "UPDATE ScansReports SET ReportStatusID = @ReportStatusID, ReportPath=@ReportPath, ReportTime=@ReportTime, ContainsAllResults=@ContainsAllResults WHERE ScanID = @ScanID AND ReportTypeID = @ReportTypeID";

                list.Add(database.GetDbParameter("@ReportStatusID", DbType.Int32, reportStatus));
                list.Add(database.GetDbParameter("@ScanID", DbType.Int32, scanID));
                list.Add(database.GetDbParameter("@ReportTypeID", DbType.Int32, (int)scanReportType));
                list.Add(database.GetDbParameter("@ReportPath", DbType.String, reportPath));
                // ReportTime takes the local clock of the machine running this code, not the
                // database server's, and is overwritten on every update.
                list.Add(database.GetDbParameter("@ReportTime", DbType.DateTime, DateTime.Now));
                list.Add(database.GetDbParameter("@ContainsAllResults", DbType.Boolean, containsAllResults));

                database.ExecuteCommand(dbConnection, query, list.ToArray());

                dbConnection.Close();
            }
        }

        /// <summary>
        /// Writes a new row with the given status, path and flag; nothing in this method looks for
        /// an existing row with the same scan and type, so any rejection of a duplicate has to come
        /// from the database.
        /// </summary>
        public static void InsertNewReportStatus(Int64 scanID, 
                                                ScanReportType scanReportType,
                                                ScanReportStatus reportStatus,
                                                string reportPath,
                                                bool containsAllResults)
        {
            using (IDbConnection dbConnection = database.GetDBConnection())
            {
                dbConnection.Open();
                List<DbParameter> list = new List<DbParameter>();

                string query = " INSERT INTO [ScansReports] \r\n                                    ([ScanID],[ReportTime],[ReportTypeID],[ReportStatusID],[ReportPath],[ContainsAllResults]) \r\n                                    VALUES \r\n                                    (@ScanID,@ReportTime,@ReportTypeID,@ReportStatusID,@ReportPath,@ContainsAllResults)";

                list.Add(database.GetDbParameter("@ScanID", DbType.Int32, scanID));
                // The same local-clock timestamp as UpdateReportStatus, so both methods record
                // times on one clock.
                list.Add(database.GetDbParameter("@ReportTime", DbType.DateTime, DateTime.Now));
                list.Add(database.GetDbParameter("@ReportTypeID", DbType.Int32, (int)scanReportType));
                list.Add(database.GetDbParameter("@ReportStatusID", DbType.Int32, (int)reportStatus));
                list.Add(database.GetDbParameter("@ReportPath", DbType.String, reportPath));
                list.Add(database.GetDbParameter("@ContainsAllResults", DbType.Boolean, containsAllResults));

                database.ExecuteCommand(dbConnection, query, list.ToArray());

                dbConnection.Close();
            }
        }
    }
}
