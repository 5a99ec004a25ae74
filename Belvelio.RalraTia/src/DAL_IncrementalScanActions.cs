/*
 * Stores and reads, for each project and source, the query ids of the last scan as one
 * comma-separated string in QueryForIncrementalScan. SaveQueries joins the ids into that string
 * and replaces the stored row in one batch. GetQueries splits the stored string back into a list
 * of numbers. Both methods log failures without rethrowing, so callers cannot tell a failed save
 * from a successful one, and a failed read looks like an empty or partial list.
 */
using System.Collections;

using System.Data;
using System.Data.Common;
using Belvelio.SolviNix;

using System;

namespace Belvelio.RalraTia
{
    public static class DAL_IncrementalScanActions
    {
        static IDataBase database;

        static DAL_IncrementalScanActions()
        {
            database = DBFactory.GetDB();
        }

        #region Public methods

        public static void SaveQueries(Int64 projectId, string sourceId, ArrayList queryArray)
        {
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    // The DELETE and INSERT travel as one command text, so replacing the row takes
                    // a single call.
                    string command = " DELETE FROM [QueryForIncrementalScan] " +
                        " WHERE [ProjectId] = @ProjectId AND [SourceId] = @SourceId; " +
                        " INSERT INTO [QueryForIncrementalScan] " +
                        " ([ProjectId], [SourceId], [QueryIds]) " +
                        " values (@ProjectId, @SourceId, @QueryIds) ";

                    //construct query IDs str
                    string queries = string.Empty;
                    // Example: [3, 17, 42] builds "3,17,42," and the trailing comma is then cut,
                    // giving "3,17,42". A null or empty list stores an empty string.
                    if (queryArray != null && queryArray.Count > 0)
                    {
                        // Each element is unboxed to int, so the list must hold boxed int values;
                        // a boxed long throws InvalidCastException, the catch logs it, and nothing
                        // is written.
                        foreach (int i in queryArray)
                        {
                            queries = queries + i.ToString() + ",";
                        }
                        queries = queries.Substring(0, queries.Length - 1);
                    }

                    DbParameter projIdParmm = database.GetDbParameter("@ProjectId", System.Data.DbType.Int64, projectId);
                    DbParameter sourceIdParam = database.GetDbParameter("@SourceId", System.Data.DbType.String, sourceId);
                    DbParameter queryIdsParam = database.GetDbParameter("@QueryIds", System.Data.DbType.String, queries);

                    // Every call removes earlier rows for the same project and source, then
                    // inserts a new row.
                    database.ExecuteCommand(conn, command, projIdParmm, sourceIdParam, queryIdsParam);
                }
            }
            catch (Exception exc)
            {
                // Only the exception message is logged, and the caller gets no signal of the
                // failure.
                CxLogger.LogError("Failed to savee queries for incremental scan: {0}", exc.Message);
            }

        }

        /// <summary>
        /// Gets a list of queries that ware run last scan.
        /// </summary>
        /// <param name="pProjectId">Project ID</param>
        /// <param name="sourceId">Source ID</param>
        /// <returns>list of query IDs</returns>
        public static ArrayList GetQueries(Int64 pProjectId, string sourceId)
        {
            ArrayList retVal = new ArrayList();

            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    string command = "SELECT [QueryIds] FROM [QueryForIncrementalScan] " +
                     "WHERE [ProjectId] = @ProjectId " +
                     "AND [SourceId] = @SourceId ";

                    DbParameter ProjectIdParam = database.GetDbParameter("@ProjectId", System.Data.DbType.Int64, pProjectId);
                    DbParameter sourceIdParam = database.GetDbParameter("@SourceId", System.Data.DbType.String, sourceId);

                    DbDataReader dr = database.ExecuteCommandReturnReader(conn, command, ProjectIdParam, sourceIdParam);
                    // Only the first matching row is read; SaveQueries keeps one row per project
                    // and source.
                    if (dr.Read())
                    {
                        String temp = dr["QueryIds"].ToString();
                        // An empty or null stored value yields an empty list.
                        if (!String.IsNullOrEmpty(temp))
                        {
                            Array arr = temp.Split(',');
                            foreach (string str in arr)
                            {
                                // Results are boxed Int64 values. A malformed entry throws
                                // FormatException, and the catch returns the entries parsed before
                                // it.
                                retVal.Add(Int64.Parse(str));
                            }
                        }
                    }
                    dr.Close();
                }
            }
            catch (Exception exc)
            {
                // The exception is swallowed, so the caller receives whatever retVal held at that
                // point.
                CxLogger.LogError(exc);
               
            }
            return retVal;
        }

        #endregion
    }
}
