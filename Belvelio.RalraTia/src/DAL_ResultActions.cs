/*
 * Loads and stores scan results held as a three-level graph: a ResultCollection header,
 * ResultsPerQuery groups of PathResults, and the NodeResults of each path. The static constructor
 * sets the database object and a per-query result cap once, and the public readers dispatch on
 * that object's type. The SQL Server variants run one joined query, ordered so that rows of a
 * query and of a path arrive together, and fold those rows into objects whenever an id changes.
 * The VistaDB variants read headers, paths and nodes separately and join them in memory through a
 * dictionary keyed by path id. Several readers exclude classified similarity hashes through
 * DAL_ClassificationActions, using the project found by GetProjectByResultId, unless false
 * positives are requested. SaveResultCollection writes the header and then each query's paths and
 * nodes in its own transaction, numbering new paths after the highest stored path id.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Belvelio.SolviNix;
using Belvelio.DataTypes;
using Belvelio.DataActions;
using System.Data.Common;

#endregion

namespace Belvelio.RalraTia
{
    /// <summary>
    /// Holds only static members. The two static fields below are set once by the static
    /// constructor and then read by every method. Each public method gets its own connection from
    /// database.GetDBConnection, and the private helpers work on the connection they are handed.
    /// </summary>
    public  class DAL_ResultActions
    {

        #region Data Members

        /// <summary>
        /// Created once by DBFactory.GetDB. Its runtime type selects the dialect: GetQueryResults,
        /// GetResultsBySeverity and GetResultCollectionById test for SQLServerDB first and
        /// VistaDbDB second, and throw NotImplementedException for any other type. Methods without
        /// such a test, such as SaveResultCollection and GetScanQueries, send the same SQL text to
        /// whichever backend is configured.
        /// </summary>
        private static readonly IDataBase database;
        /// <summary>
        /// Upper bound on the paths kept or counted per query. GetScanQueries clamps its counts
        /// with it. The SQL Server readers stop starting new paths once a query's list holds this
        /// many, and the VistaDB readers trim their lists with Take. When the value is
        /// int.MaxValue, none of these checks has any effect.
        /// </summary>
        private static int maxResultsPerQuery;

        #endregion Data Members

        #region Constructors

        /// <summary>
        ///   Initializes the <see cref="DAL_ResultActions" /> class.
        /// </summary>
        static DAL_ResultActions()
        {
            database = DBFactory.GetDB();
            // int.TryParse writes 0 to the out field when it fails, so the fallback has to
            // overwrite that value. A setting that does not parse, such as abc or an empty string,
            // therefore ends as int.MaxValue and leaves results uncapped. A setting of 500 caps
            // each query at 500 paths.
            if (!int.TryParse(CxConfiguration.GetValue("MAX_RESULTS_PER_QUERY"), out maxResultsPerQuery))
            {
                maxResultsPerQuery = int.MaxValue;
            }
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Defaults includeFalsePositives to false, so both backends exclude classified similarity
        /// hashes. The SQL Server variant appends GetSimilarityIdsAsString to its WHERE clause, and
        /// the VistaDB variant gets the same filter through GetPathResults.
        /// </summary>
        public static ResultsPerQuery GetQueryResults(long pPathResultId, long pQueryId)
        {
            return GetQueryResults(pPathResultId, pQueryId, false);
        }

        /// <summary>
        /// Returns the paths of one query within one result, with each path's nodes attached. Both
        /// branches apply the maxResultsPerQuery cap. When includeFalsePositives is true, neither
        /// branch adds the similarity filter.
        /// </summary>
        public static ResultsPerQuery GetQueryResults(long pPathResultId, long pQueryId, bool includeFalsePositives)
        {
            if (database is SQLServerDB)
            {
                return GetResultPerQueryFromMssql(pPathResultId, pQueryId, includeFalsePositives);
            }
            else if (database is VistaDbDB)
            {
                return GetResultsPerQueryFromVistaDB(pPathResultId, pQueryId, includeFalsePositives);
            }
            throw new NotImplementedException("GetQueryResults");
        }

        /// <summary>
        /// Returns every path of the result whose query has the given severity, with nodes
        /// attached. Neither branch adds the similarity filter that the other readers use, so
        /// classified paths are included. The dispatch order matches GetQueryResults.
        /// </summary>
        public static PathResults[] GetResultsBySeverity(long ResultId, int Severity)
        {
            if (database is SQLServerDB)
            {
                return GetResultsBySeverityFromMssql(ResultId, Severity);
            }
            else if (database is VistaDbDB)
            {
                return GetResultsBySeverityFromVistaDB(ResultId, Severity);
            }
            throw new NotImplementedException("GetQueryResults");
        }

        /// <summary>
        /// Reads in two passes on one connection: first every node of the result, grouped by path
        /// id in a dictionary, then the paths whose query has the given severity. Paths and nodes
        /// are joined in memory after the connection is closed. Exceptions from either pass or from
        /// the join are logged here and not rethrown.
        /// </summary>
        private static PathResults[] GetResultsBySeverityFromVistaDB(long ResultId, int Severity)
        {
            IList<PathResults> resultPathList = null;
            try
            {
                Dictionary<long, IList<NodeResults>> nodes;
                using (var con = database.GetDBConnection())
                {
                    con.Open();
                    // The first argument filters NodeResults by result id, and the second is
                    // written into each node's Id, so passing ResultId twice makes them the same.
                    // Nodes whose File_Name is NULL never enter the dictionary.
                    nodes = GetNodeResults(con, ResultId, ResultId);
                    resultPathList = GetPathResultsBySeverity(con, ResultId, Severity);
                    con.Close();
                }
                foreach (var path in resultPathList)
                {
                    // Paths that carry compilation messages have no node rows and keep Node_Array
                    // unset. Every other path needs an entry in nodes, because the Dictionary
                    // indexer throws KeyNotFoundException for a missing key. That exception lands
                    // in the catch below, where it is only logged.
                    if (string.IsNullOrEmpty(path.CompilationMsgs))
                        path.Node_Array = nodes[path.Path_Id].ToArray();
                }
                    
                // Returned from inside the try. The statement after the catch runs only when an
                // exception has been logged.
                return resultPathList.ToArray();
            }
            catch (Exception exp)
            {
                CxLogger.LogError(exp);
            }
            return resultPathList.ToArray();
        }
        /// <summary>
        /// SQL Server variant. One joined query returns a row per node. Consecutive rows that share
        /// pPath_Id are folded into one PathResults. This only works if rows of a path arrive next
        /// to each other. The SQL orders rows by Path_Id and Node_Id so that they do.
        /// </summary>
        private static PathResults[] GetResultsBySeverityFromMssql(long ResultId, int Severity)
        {
            // Starts as an empty list, so when no row matches, the method returns an empty array
            // rather than null.
            List<PathResults> resultPathList = new List<PathResults>();
            try
            {
                using (System.Data.IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        // Because of the inner joins, a path appears only if it has at least one
                        // NodeResults row and its query exists. Deprecated collections are dropped
                        // by is_deprecated = 0, and the result id and severity are bound as
                        // parameters. Ordering by PathResults.Path_Id keeps each path's rows
                        // together for the folding loop, and ordering by Node_Id fixes the order
                        // of each Node_Array.
                        string cmd = @"SELECT

                         NodeResults.Id nId, NodeResults.Path_Id nPath_Id, NodeResults.Node_Id nNode_Id, 
                                                              NodeResults.Full_Name nFull_Name, NodeResults.Short_Name nShort_Name, NodeResults.File_Name nFile_Name, 
                                                              NodeResults.Line nLine, NodeResults.Col nColumn, NodeResults.Length nLength, NodeResults.Remarks nRemarks, NodeResults.DOM_Id, NodeResults.Method_Line, 
                                                              PathResults.Id pId, PathResults.Path_Id pPath_Id, PathResults.Query_Id pQuery_Id, PathResults.Result_Hash, PathResults.Similarity_Hash,PathResults.Run_Id pRun_Id , 
                                                              PathResults.Compilation_Msgs pCompilation_Msgs,PathResults.Debug_Msgs pDebug_Msgs,PathResults.Date pDate,  
                                                              Query.Name qName, Query.QueryId qQueryId, Query.[Source] qSource, 
                                                              Query.Cwe qCwe, Query.isExecutable qisExecutable, Query.isEncrypted qisEncrypted, 
                                                              Query.Comments qComments, Query.Severity qSeverity,Query.IsCompiled qIsCompiled, 
                                                              Query.PackageId  qPackageId , NodeResults.File_Name qFile_Name   
                                                              FROM ResultCollection 
                                                              INNER JOIN PathResults On ResultCollection.Id = PathResults.Id 
                                                              INNER JOIN NodeResults ON NodeResults.Path_Id = PathResults.Path_Id 
                                                              AND  NodeResults.Id = PathResults.Id 
                                                              INNER JOIN Query On  Query.QueryId = PathResults.Query_Id 
                                                              WHERE ResultCollection.is_deprecated = 0 AND 
                                                              ResultCollection.Id = @ResultId and Query.Severity = @Severity ORDER BY PathResults.Path_Id, NodeResults.Node_Id ";

                        var resultIdParam = database.GetDbParameter("@ResultId", System.Data.DbType.Int64, ResultId);
                        var severityParam = database.GetDbParameter("@Severity", System.Data.DbType.Int32, Severity);
                        using (var reader = database.ExecuteCommandReturnReader(con, cmd, new[] { resultIdParam, severityParam }))
                        {
                            // last is the path currently being filled, and nodeResults buffers its
                            // nodes. Both stay null until the first row arrives. The buffer is
                            // handed to last only when the path id changes or the rows run out.
                            PathResults last = null;
                            List<NodeResults> nodeResults = null;
                            while (reader.Read())
                            {
                                
                                    // A new PathResults starts on the first row, or when pPath_Id
                                    // differs from the current path. Example: rows with path ids
                                    // 4, 4, 7 give path 4 two nodes. On the row for 7, those two
                                    // buffered nodes become path 4's Node_Array, the buffer is
                                    // reset, and path 7 begins.
                                    if (last == null || (long)reader["pPath_Id"] != last.Path_Id)
                                    {
                                        if (last!=null)
                                        {
                                            if (nodeResults != null)
                                            {
                                                last.Node_Array = nodeResults.ToArray();
                                            }
                                            nodeResults = null;
                                        }

                                        PathResults row = new PathResults();
                                        // Id comes from the argument rather than the pId column.
                                        // The WHERE clause makes the two equal.
                                        row.Id = ResultId;
                                        row.Path_Id = (long)reader["pPath_Id"];
                                        row.Query_Id = (long)reader["pQuery_Id"];
                                        row.RunId = reader["pRun_Id"] as string;
                                        row.Result_Hash = (long)reader["Result_Hash"];
                                        row.Similarity_Hash = (long)reader["Similarity_Hash"];
                                        row.CompilationMsgs = reader["pCompilation_Msgs"] as string;
                                        row.DebugMsgs = reader["pCompilation_Msgs"] as string;
                                        row.Date = (DateTime)reader["pDate"];
                                        // Status Original marks the row as unchanged. If the graph
                                        // is passed back to SaveResultCollection, unchanged paths
                                        // and nodes produce no write.
                                        row.Status = DataStatus.Original;
                                        if (resultPathList == null)
                                        {
                                            resultPathList = new List<PathResults>();
                                        }
                                        resultPathList.Add(row);
                                        last = row;
                                    }
                                // A NULL column comes back as DBNull.Value, for which the is
                                // string test is false. A row with no node file name therefore
                                // adds no node, but its path is still created.
                                if (reader["nFile_Name"] is string)
                                {
                                    NodeResults nodeRow = new NodeResults();
                                    nodeRow.Id = ResultId;
                                    nodeRow.Column = (int)reader["nColumn"];
                                    nodeRow.File_Name = reader["nFile_Name"] as string;
                                    nodeRow.Full_Name = reader["nFull_Name"] as string;
                                    nodeRow.Length = (int)reader["nLength"];
                                    nodeRow.Line = (int)reader["nLine"];
                                    nodeRow.Node_Id = (long)reader["nNode_Id"];
                                    nodeRow.Path_Id = (long)reader["nPath_Id"];
                                    nodeRow.Remarks = reader["nRemarks"] as string;
                                    nodeRow.Short_Name = reader["nShort_Name"] as string;
                                    nodeRow.DOM_Id = (long)reader["DOM_Id"];
                                    // Method_Line is stored as int in the database and widened to
                                    // long on the model. Unboxing it straight to long would throw
                                    // InvalidCastException, so it is unboxed as int.
                                    nodeRow.Method_Line = (int)reader["Method_Line"];
                                    nodeRow.Status = DataStatus.Original;
                                    if (nodeResults == null)
                                    {
                                        nodeResults = new List<NodeResults>();
                                    }

                                    nodeResults.Add(nodeRow);
                                }
                            }
                            // The loop hands over a path's nodes only when the next path begins.
                            // The last path's nodes are therefore attached here, after the reader
                            // is exhausted.
                            if (last != null)
                            {
                                if (nodeResults != null)
                                {
                                    last.Node_Array = nodeResults.ToArray();
                                }
                                nodeResults = null;
                            }
                        }
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                CxLogger.LogError(exp);
                throw exp;
            }

            return resultPathList.ToArray();
        }
        /// <summary>
        /// Chains to the two-argument overload with no path filter. That overload then passes
        /// includeFalsePositives as false.
        /// </summary>
        public static ResultSummary GetResultSummaryById(long pPathResultId)
        {
            return GetResultSummaryById(pPathResultId, null);
        }
        public static ResultSummary GetResultSummaryById(long pPathResultId, long[] pathIds)
        {
            return GetResultSummaryById(pPathResultId, pathIds, false);
        }
        /// <summary>
        /// Builds one ResultSummaryDetails for each SQL group, holding COUNT(*) and the earliest
        /// Date. Rows with Result_Hash 0 are excluded; SaveResultCollection writes such rows for
        /// queries that have only compilation or debug messages. Errors are logged and rethrown,
        /// both by the inner handler and by the outer one.
        /// </summary>
        public static ResultSummary GetResultSummaryById(long pPathResultId, long[] pathIds, bool includeFalsePositives)
        {
            // Rows are appended to rtn.ResultSummary_Array in reader order, since neither
            // statement has an ORDER BY.
            ResultSummary rtn = new ResultSummary();
            // A null or empty pathIds means no path filter. This string is appended in both
            // branches.
            string pathCondition = (pathIds != null && pathIds.Length > 0) ? CreatePathCondition(pathIds) : string.Empty;
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string cmd = null;
                        ArrayList falsePositivesIds = null;
                        if (includeFalsePositives)
                        {
                            // With false positives included, no similarity filter is appended and
                            // Similarity_Hash is added to the GROUP BY. Each hash therefore gets
                            // its own summary row and count: three paths of one query, two of them
                            // sharing a hash, give two rows with counts 2 and 1. Each row's hash
                            // is later checked against the disabled list fetched next.
                            cmd = @"SELECT  COUNT(*) AS cnt,  MIN(PathResults.Date) as Date, PathResults.Run_Id, PathResults.Similarity_Hash  ,Query.Name, Query.Cwe, Query.QueryId, Query.Severity, PathResults.Id, PathResults.Compilation_Msgs, QueryGroup.Name AS QueryGroupName   FROM  PathResults  INNER JOIN  Query ON PathResults.Query_Id = Query.QueryId  INNER JOIN  QueryGroup ON Query.PackageId = QueryGroup.PackageId  WHERE (PathResults.Id = @PathResultId)  AND Result_Hash != 0 " + pathCondition + "  GROUP BY Query.Name, Query.Cwe, PathResults.Run_Id, Query.QueryId, Query.Severity, PathResults.Id, PathResults.Compilation_Msgs,  QueryGroup.Name ,PathResults.Similarity_Hash";
                            // GetProjectByResultId opens a separate connection and returns -1 when
                            // the result id has no row.
                            falsePositivesIds = DAL_ClassificationActions.GetDisabledResults(GetProjectByResultId(pPathResultId));
                        }
                        else
                        {
                            // Without false positives, Similarity_Hash is neither selected nor
                            // grouped. The text from GetSimilarityIdsAsString goes between the
                            // fixed conditions and pathCondition, so each summary row counts only
                            // the paths that pass that filter.
                            cmd = @"SELECT  COUNT(*) AS cnt,  MIN(PathResults.Date) as Date, PathResults.Run_Id, Query.Name, Query.Cwe, Query.QueryId, Query.Severity, PathResults.Id, PathResults.Compilation_Msgs, QueryGroup.Name AS QueryGroupName   FROM  PathResults  INNER JOIN  Query ON PathResults.Query_Id = Query.QueryId  INNER JOIN  QueryGroup ON Query.PackageId = QueryGroup.PackageId  WHERE (PathResults.Id = @PathResultId)  AND Result_Hash != 0 "
                                  + DAL_ClassificationActions.GetSimilarityIdsAsString(GetProjectByResultId(pPathResultId)) 
                                  + pathCondition
                                  +" GROUP BY Query.Name, Query.Cwe, PathResults.Run_Id, Query.QueryId, Query.Severity, PathResults.Id, PathResults.Compilation_Msgs,  QueryGroup.Name ";
                        }
                        var param = database.GetDbParameter("@PathResultId", System.Data.DbType.Int64, pPathResultId);
                        var reader = database.ExecuteCommandReturnReader(con, cmd, new[] { param });
                        while (reader.Read())
                        {
                            // The casts need non-NULL Name, Cwe and Severity, and a COUNT(*)
                            // returned as int. RunId, QueryGroupName and Compilation_Msgs may be
                            // NULL because they are read with as. The MIN date is turned into text
                            // with ToString and parsed back with DateTime.Parse, and both steps
                            // use the current culture.
                            ResultSummaryDetails row = new ResultSummaryDetails
                                {
                                    Count = (int)reader["cnt"],
                                    QueryId = (long)reader["QueryId"],
                                    QueryName = (string)reader["Name"],
                                    Cwe = (long)reader["Cwe"],
                                    Severity = (int)reader["Severity"],
                                    Id = (long)reader["Id"],
                                    RunId = reader["Run_Id"] as string,
                                    QueryGroupName = reader["QueryGroupName"] as string,
                                    ComplationMessage = reader["Compilation_Msgs"] as string,
                                    Date = DateTime.Parse(reader["Date"].ToString()),
                                    Status = DataStatus.Original
                                };
                            // ArrayList.Contains compares boxed values with Equals, so a match
                            // needs the list to hold boxed long values; a boxed int 5 does not
                            // equal a boxed long 5. Similarity_Hash is selected only in the
                            // false-positive statement, which is why the lookup runs only in this
                            // branch.
                            if (includeFalsePositives)
                            {
                                if (falsePositivesIds.Contains((long)reader["Similarity_Hash"]))
                                {
                                    row.IsFalsePositive = true;
                                }
                            }
                            else
                            {
                                // Without false positives, every row is set explicitly to not
                                // false positive. With them, IsFalsePositive is set only when the
                                // row's hash is found in the disabled list.
                                row.IsFalsePositive = false;
                            }
                            rtn.ResultSummary_Array.Add(row);
                        }

                        rtn.Status = DataStatus.Original;
                        reader.Close();
                    }
                    catch (Exception ex)
                    {
                        CxLogger.LogError(ex);
                        throw ex;
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                CxLogger.LogError(exp);
                throw exp;
            }

            return rtn;
        }

        /// <summary>
        /// Create from the given values group according to the the following style: (value1,value2....value n)
        /// </summary>
        /// <param name="values"> values to use</param>
        /// <returns> Returns a group, corresponding to values</returns>
        private static string CreateGroup(IEnumerable<long> values)
        {
            // Appends each value followed by a comma, then drops the last character. Example: {3,
            // 8} gives "(3,8," and then "(3,8)". With no values the text is just "(", Remove(0)
            // empties it, and the result is ")". Callers therefore pass only non-empty arrays.
            var rtn = "(";
            foreach (long val in values)
            {
                rtn += val + ",";
            }
            return rtn.Remove(rtn.Length - 1) + ")";
        }
        /// <summary>
        /// Gets the highest path id stored for the given result. Returns 0 if it can't be read.
        /// </summary>
        /// <param name="pId">The result id.</param>
        /// <returns></returns>
        public static long GetNextPathId(long pId)
        {
            // MAX over no rows yields NULL, which the reader returns as DBNull. The cast to long
            // then throws, and the empty catch keeps the 0. A result with no stored paths
            // therefore gives 0, and SaveResultCollection starts numbering at 1.
            long rtn = 0;
            using (IDbConnection con = database.GetDBConnection())
            {
                // Opens a connection of its own, separate from the one SaveResultCollection holds
                // while it calls this method.
                con.Open();
                try
                {
                    // string.Format with no arguments returns the text unchanged. The id is still
                    // bound through @Id.
                    string cmd = string.Format(" SELECT MAX(PathResults.Path_Id) FROM PathResults WHERE PathResults.Id = @Id ");
                    DbParameter idParam = database.GetDbParameter("@Id", System.Data.DbType.Int64, pId);
                    using (var reader=database.ExecuteCommandReturnReader(con, cmd, new[] { idParam }))
                    {
                        if (reader.Read())
                        {
                            rtn = (long)reader[0];
                        }
                    }
                }
                catch
                {
         
                }
                con.Close();
            }
            return rtn;
        }

        /// <summary>
        /// Chains through GetResultCollectionWithoutDisabled with no path filter and a false flag,
        /// so the similarity filter is applied.
        /// </summary>
        public static ResultCollection GetResultCollectionById(long resultId)
        {
            return GetResultCollectionWithoutDisabled(resultId, null);
        }
        /// <summary>
        /// Passes falsePositiveFlag as false, which keeps classified similarity hashes out of the
        /// result. pathIds may be null or empty, meaning no path filter.
        /// </summary>
        public static ResultCollection GetResultCollectionWithoutDisabled(long resultId, long[] pathIds)
        {
            return GetResultCollectionById(resultId, pathIds, false);
        }

        /// <summary>
        /// Dispatches in the same way as GetQueryResults. A true falsePositiveFlag drops the
        /// similarity filter. pathIds limits the paths returned: in SQL for SQL Server and in
        /// memory for VistaDB.
        /// </summary>
        public static ResultCollection GetResultCollectionById(long resultId, long[] pathIds, bool falsePositiveFlag)
        {
            if (database is SQLServerDB)
            {
                return GetResultCollectionByIdForMssql(resultId, pathIds, falsePositiveFlag);
            }
            else if (database is VistaDbDB)
            {
                return GetResultCollectionByIdForVistaDB(resultId, pathIds, falsePositiveFlag);
            }
            throw new NotImplementedException("GetResultCollectionById");
        }

        /// <summary>
        /// Gets a list with query details from DB, filtered by a resultId.
        /// </summary>
        /// <param name="resultId">result id which the results will be retrieved of.</param>
        /// <returns>List with query details from results</returns>
        public static List<QueryVulnerabilityData> GetScanQueries(long resultId)
        {
            // The list is filled row by row. If the false-positive lookup or the main query fails
            // part way, the exception is logged at debug level and whatever was already added is
            // returned.
            var queries = new List<QueryVulnerabilityData>();
            try
            {
                var resultIdParam = database.GetDbParameter("@Id", System.Data.DbType.Int64, resultId);
                // This dorectory will hold how many false positives there are per query.
                var falsePositivesInQueryDic = getScanFalsePositivesCountPerQuery(resultId);

                using (var con = database.GetDBConnection())
                {
                    con.Open();
                    
                    // This query will receive all queries which under this result. The result count will present each's results count.
                    const string query = @"SELECT QueryParent.QueryId   AS QueryId,
                             QueryParent.Name      AS QueryName, 
                             QueryParent.Cwe       AS Cwe, 
                             QueryParent.Severity  AS Severity, 
                             QuerySon.Severity     AS SonSeverity, 
                             QueryParent.PackageId AS PackageId, 
                             QueryGroup.Name       AS GroupName,
                             NumOfResults          as Count 
                       FROM
                      (
                                    SELECT COUNT(*) AS NumOfResults , Query_Id AS QueryId
                             FROM PathResults 
                                     WHERE PathResults.Id = @Id AND Similarity_Hash <> 0 
                         GROUP BY Query_Id
                      )  AS DataTable
                                      INNER JOIN Query AS QueryParent ON QueryParent.QueryId = DataTable.QueryId 
                                      INNER JOIN QueryGroup ON QueryGroup.PackageId = QueryParent.PackageId
                                                
                                                LEFT JOIN QueryGroup as SonQueryGroup ON SonQueryGroup.[Language] = QueryGroup.[Language]
                                                                                      and SonQueryGroup.Name = QueryGroup.Name
                                                                                      and SonQueryGroup.PackageId <> QueryGroup.PackageId 
                                                
                                                LEFT JOIN Query AS QuerySon ON QuerySon.Name =  QueryParent.Name   
                                                                     AND  QuerySon.QueryId <>  QueryParent.QueryId  
                                                                     AND  QuerySon.PackageId = SonQueryGroup.PackageId ";

                    using (var reader = database.ExecuteCommandReturnReader(con, query, new[] { resultIdParam }))
                    {
                        while (reader.Read())
                        {
                            // Creating new query entity from the data which was retrieved.
                            var queryEntity = new QueryVulnerabilityData
                            {
                                QueryId = (long)reader["QueryId"],
                                QueryName = (string)reader["QueryName"],
                                GroupId = (long)reader["PackageId"],
                                GroupName = (string)reader["GroupName"],
                                CWE = (long)reader["Cwe"],
                                Severity = (int)((reader["SonSeverity"] != null && reader["SonSeverity"] != DBNull.Value)?reader["SonSeverity"]:reader["Severity"])
                            };

                            // If there are any false positives counted, than we take them out of the whole results count so we'll get the actual scan results count.
                            if (falsePositivesInQueryDic.ContainsKey(queryEntity.QueryId))
                            {
                                // Each query can maximum contain scanLog.MaxResultPerQuery
                                queryEntity.AmountOfResults = Math.Min((int)reader["Count"] - falsePositivesInQueryDic[queryEntity.QueryId], maxResultsPerQuery);
                            }
                            else
                            {
                                // Each query can maximum contain scanLog.MaxResultPerQuery
                                queryEntity.AmountOfResults = Math.Min((int)reader["Count"], maxResultsPerQuery);
                            }
                            queries.Add(queryEntity);  
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogDebugMessage(string.Format("Failed to retrieve Scan queries: {0}", ex));
            }
            return queries;
        }

        /// <summary>
        /// Retriving a diractory which holds the number of false positives per query.
        /// </summary>
        /// <param name="resultId"></param>
        /// <returns>The dirctory which corresponds to the number of false positives per query.</returns>
        private static Dictionary<long, int> getScanFalsePositivesCountPerQuery(long resultId)
        {
            // Keyed by query id. The method does not throw: a failure is logged and the entries
            // read so far are returned, so GetScanQueries subtracts nothing for queries that are
            // missing.
            var falsePositivesPerQueryDic = new Dictionary<long, int>();
            try
            {
                var resultIdParam = database.GetDbParameter("@Id", System.Data.DbType.Int64, resultId);
                using (var con = database.GetDBConnection())
                {
                    con.Open();
                    
                    // Retrieving the number of false positives per query.
                    const string query = @"SELECT COUNT(*) as FalsePositivesCount , Query_Id FROM(
                                                                                  SELECT COUNT(*) as FalsePositivesCount,Query_Id
                                                                                  FROM PathResults
                                                                                  INNER JOIN [Results_Labels] ON (([Results_Labels].ResultId = PathResults.Id AND  [Results_Labels].PathID = [PathResults].Path_Id) OR ([Results_Labels].SimilarityId = PathResults.Similarity_Hash))
                                                                                  INNER JOIN [Results_Label_Details] ON [Results_Label_Details].ID = Results_Labels.ID 
                                                                                  WHERE [PathResults].Id = @Id  AND Similarity_Hash <> 0
                                                                                    AND [Results_Labels].LabelType = 3
                                                                                    AND [Results_Label_Details].SeqID = (SELECT MAX(SeqID) FROM Results_Label_Details WHERE [Results_Label_Details].ID = [Results_Labels].ID)
                                                                                    AND  CAST([Results_Label_Details].[Data] as nvarchar)  = '1'  
                                                                                  GROUP BY Query_Id,Similarity_Hash
                                                                                ) AS TempData 
                                                                        GROUP BY Query_Id";
                    using (var reader = database.ExecuteCommandReturnReader(con, query, new[] { resultIdParam }))
                    {
                        while (reader.Read())
                        {
                            // Adding query to the directory.
                            falsePositivesPerQueryDic.Add((long)reader["Query_Id"], (int)reader["FalsePositivesCount"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(string.Format("Failed retrieve false posivites for query {0}", ex));
            }
            return falsePositivesPerQueryDic;
        }

        /// <summary>
        /// Saves a result collection and its children. The header row is inserted, marked
        /// deprecated or updated depending on Id and Status. Each query's paths and nodes are then
        /// saved in their own transaction. A failing query is rolled back and logged, and its error
        /// is rethrown: the queries after it are not saved and the graph keeps its status.
        /// </summary>
        public static ResultCollection SaveResultCollection(ResultCollection pResultCollection)
        {
            ResultCollection rtn = pResultCollection;

            // The start time is kept so that the total elapsed milliseconds can be logged when the
            // save finishes.
            DateTime logTime = DateTime.Now;
            CxLogger.LogInformation(string.Format("SaveResultCollection started {0}", logTime), new object[0]);

            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string cmd = null;
                        DbParameter param1;
                        DbParameter param2;
                        DbParameter param3;
                        DbParameter param4;
                        DbParameter param5;
                        DbParameter param6;
                        DbParameter param7;

                        //Create or Update the ResultCollection
                        if (pResultCollection.Id == 0)
                        {
                            // An Id of 0 marks a collection that is not stored yet. The identity
                            // returned by the insert is written into pResultCollection.Id before
                            // any child row is written, so every PathResults and NodeResults
                            // insert below uses the new id. Because Id is tested first, a new
                            // collection is inserted even if its Status is Deleted.
                            cmd = @" INSERT INTO ResultCollection 
                                 (Date, SourceId, RunId, ProjectId, TaskId, is_deprecated, ProjectType) 
                                 VALUES 
                                 (@Date, @SourceId, @RunId, @ProjectId, @TaskId, 0, @ProjectType) ";
                            param1 = database.GetDbParameter("@Date", System.Data.DbType.DateTime, pResultCollection.Date);
                            param2 = database.GetDbParameter("@SourceId", System.Data.DbType.String, pResultCollection.SourceId);
                            param3 = database.GetDbParameter("@RunId", System.Data.DbType.String, pResultCollection.RunId);
                            param4 = database.GetDbParameter("@ProjectId", System.Data.DbType.Int64, pResultCollection.ProjectId);
                            param5 = database.GetDbParameter("@TaskId", System.Data.DbType.Int64, pResultCollection.TaskId);
                            param6 = database.GetDbParameter("@ProjectType", System.Data.DbType.Int32, pResultCollection.ProjectType);
                            pResultCollection.Id = database.ExecuteCommandReturnIdentity(con, cmd, new[] { param1, param2, param3, param4, param5, param6 });
                        }
                        //Deleting the ResultCollection and all the Children 
                        else if (pResultCollection.Status == DataStatus.Deleted)
                        {
                            // update is_deprecated=1  instead of delete all recorde
                            cmd = @" UPDATE ResultCollection 
                                 SET is_deprecated = 1 
                                 WHERE Id = @Id ";
                             param1 = database.GetDbParameter("@Id", System.Data.DbType.Int64, pResultCollection.Id);
                            database.ExecuteCommand(con, cmd, new[] { param1 });
                        }
                        else if (pResultCollection.Status != DataStatus.Original)
                        {
                            // Reached for a stored collection whose Status is neither Deleted nor
                            // Original. ProjectType is not among the updated columns. An Original
                            // header is not written at all, but its children are still saved
                            // below.
                            cmd = @" UPDATE ResultCollection 
                                 SET Date = @Date, 
                                 ProjectId = @ProjectId, 
                                 RunId = @RunId, 
                                 TaskId = @TaskId,
                                 SourceId = @SourceId, 
                                 is_deprecated = @is_deprecated 
                                 WHERE Id = @Id ";
                            // This branch is only reached when Status is not Deleted, so
                            // deletedFlag is always false here. The update therefore also clears
                            // is_deprecated.
                            bool deletedFlag = pResultCollection.Status == DataStatus.Deleted;
                            param1 = database.GetDbParameter("@Date", System.Data.DbType.DateTime, pResultCollection.Date);
                            param2 = database.GetDbParameter("@ProjectId", System.Data.DbType.Int64, pResultCollection.ProjectId);
                            param3 = database.GetDbParameter("@RunId", System.Data.DbType.String, pResultCollection.RunId);
                            param4 = database.GetDbParameter("@SourceId", System.Data.DbType.String, pResultCollection.SourceId);
                            param5 = database.GetDbParameter("@Id", System.Data.DbType.Int64, pResultCollection.Id);
                            param6 = database.GetDbParameter("@TaskId", System.Data.DbType.Int64, pResultCollection.TaskId);
                            param7 = database.GetDbParameter("@is_deprecated", System.Data.DbType.Boolean, deletedFlag);
                            database.ExecuteCommand(con, cmd, new[] { param1, param2, param3, param4, param5, param6,param7 });
                        }
                        //Update or delete all Sons
                        if (pResultCollection.ResultsPerQuery_Array != null)
                        {

                            // GetNextPathId returns the highest stored Path_Id, or 0 when there is
                            // none, so new paths are numbered from the next value. Example: stored
                            // ids up to 41 make the first new path 42 and the next 43, and an
                            // empty result starts at 1. The counter runs across all queries of
                            // this save, so the new path ids are unique within the result.
                            long pathId = GetNextPathId(pResultCollection.Id)+1;


                            foreach (ResultsPerQuery rpq in pResultCollection.ResultsPerQuery_Array)
                            {
                                // rpq.Query.Name is read here, before the transaction exists. A
                                // null Query therefore throws straight to the outer handler, with
                                // nothing to roll back.
                                CxLogger.LogInformation(string.Format("Start save query {0} at {1}", rpq.Query.Name, DateTime.Now), new object[0]);
                                // Every path and node command of this query passes tran, so the
                                // transaction covers this query's writes only.
                                var tran = con.BeginTransaction();
                                // Starts true and is combined with &= after each write. Once any
                                // write returns false, saved stays false for the rest of the
                                // query, although the later commands still run.
                                bool saved = true;
                                try
                                {
                                        // This throws if Query, Query.Source or Compilation_Msgs
                                        // is null. The error is caught, rolled back, logged and
                                        // rethrown.
                                        if (rpq.Query.Source.Trim().StartsWith("///CompileMe\r\n") && rpq.Compilation_Msgs.Length == 0)
                                        {
                                            // A query whose trimmed source begins with the
                                            // CompileMe marker and that produced no messages gets
                                            // a success message here. GetCompilationMessages then
                                            // returns text, and the path rows written below store
                                            // it.
                                            rpq.Compilation_Msgs = new string[]{"Complied Successfully"};
                                        }

                                        // Paths are written only when this array is not null. A
                                        // query with a null array but with compilation or debug
                                        // messages goes to the else branch below and gets one
                                        // placeholder path row. A query with neither writes
                                        // nothing, and its empty transaction still commits.
                                        if (rpq.Path_Results_Array != null)
                                        {
                                            // Queries with a negative id are not written to
                                            // PathResults or NodeResults here, although their
                                            // transaction still commits.
                                            // SaveAuxiliaryResultCollection writes the paths of
                                            // such queries to the Auxiliary tables.
                                            if (rpq.Query.QueryId >= 0)
                                            {
                                            foreach (PathResults pr in rpq.Path_Results_Array)
                                            {
                                                // An updated path is only moved to the current
                                                // query: Query_Id is rewritten for the row matching
                                                // the path's existing Path_Id in this collection.
                                                if (pr.Status == DataStatus.Updated)
                                                {
                                                    cmd = @" UPDATE PathResults 
                                                         SET Query_Id = @Query_Id 
                                                         WHERE Path_Id = @Path_Id  
                                                         AND Id = @Id ";

                                                    param1 = database.GetDbParameter("@Id", System.Data.DbType.Int64, pResultCollection.Id);
                                                    param2 = database.GetDbParameter("@Path_Id", System.Data.DbType.Int64, pr.Path_Id);
                                                    param3 = database.GetDbParameter("@Query_Id", System.Data.DbType.Int64, rpq.Query.QueryId);
                                                    saved &= database.ExecuteCommand(con, cmd, tran, new[] { param1, param2, param3 });
                                                }
                                                else if (pr.Status == DataStatus.New)
                                                {

                                                    // A new path is stored under the next number from
                                                    // the running counter, not under pr.Path_Id. Id,
                                                    // Path_Id and Query_Id are copied back into pr after
                                                    // the insert. This has to happen before the node
                                                    // loop below, which inserts new nodes under
                                                    // pr.Path_Id.
                                                    cmd = @" INSERT INTO PathResults 
                                                 (Id, Path_Id, Query_Id, Result_Hash, Similarity_Hash, Compilation_Msgs, Debug_Msgs,Run_Id,Date )
                                                 VALUES 
                                                 (@Id, @Path_Id, @Query_Id, @Result_Hash, @Similarity_Hash, @Compilation_Msgs, @Debug_Msgs,@Run_Id ,@Date) ";

                                                    param1 = database.GetDbParameter("@Id", System.Data.DbType.Int64, pResultCollection.Id);
                                                    param2 = database.GetDbParameter("@Path_Id", System.Data.DbType.Int64, pathId);
                                                    param3 = database.GetDbParameter("@Query_Id", System.Data.DbType.Int64, rpq.Query.QueryId);
                                                    param4 = database.GetDbParameter("@Result_Hash", System.Data.DbType.Int64, pr.Result_Hash);
                                                    param5 = database.GetDbParameter("@Similarity_Hash", System.Data.DbType.Int64, pr.Similarity_Hash);
                                                    // Compilation and debug messages belong to the
                                                    // query, so the same text is stored on each of its
                                                    // path rows.
                                                    param6 = database.GetDbParameter("@Compilation_Msgs", System.Data.DbType.String, rpq.GetCompilationMessages());
                                                    param7 = database.GetDbParameter("@Debug_Msgs", System.Data.DbType.String, rpq.GetDebugMessages());
                                                    var param8 = database.GetDbParameter("@Run_Id", System.Data.DbType.String, pResultCollection.RunId);
                                                    // The assignment inside the argument also sets
                                                    // pResultCollection.Date in memory to the current
                                                    // time for each inserted path. The header row
                                                    // written earlier keeps the date it was given.
                                                    var param9 = database.GetDbParameter("@Date", System.Data.DbType.DateTime,pResultCollection.Date=DateTime.Now);
                                                    saved &= database.ExecuteCommand(con, cmd, tran, new[] { param1, param2, param3, param4, param5, param6, param7 ,param8,param9});
                                                    pr.Id = pResultCollection.Id;
                                                    pr.Path_Id = pathId;
                                                    pr.Query_Id = rpq.Query.QueryId;
                                                    pathId++;
                                                }
                                                else if (pr.Status == DataStatus.Deleted)
                                                {
                                                    // Deletes only the path row. Its nodes are removed
                                                    // only if they are themselves marked Deleted in
                                                    // Node_Array, which the node loop below handles.
                                                    cmd = @" DELETE FROM PathResults WHERE Id = @Id AND Path_Id = @Path_Id ";

                                                     param1 = database.GetDbParameter("@Id", System.Data.DbType.Int64, pResultCollection.Id);
                                                     param2 = database.GetDbParameter("@Path_Id", System.Data.DbType.Int64, pr.Path_Id);
                                                    saved &= database.ExecuteCommand(con, cmd, tran, new[] { param1, param2 });
                                                }
                                                //Treatment of the Nodes.
                                                if (pr.Node_Array != null)
                                                {
                                                    foreach (NodeResults nr in pr.Node_Array)
                                                    {
                                                        if (nr.Status == DataStatus.Updated)
                                                        {
                                                            // The row is matched by nr.Path_Id and Node_Id
                                                            // within this collection. The four text columns pass
                                                            // through CxUtil.sanitizeXmlSpecialCharsString
                                                            // before binding, here and in the insert below.
                                                            cmd = @" UPDATE NodeResults 
                                                         SET Col = @Col, 
                                                         File_Name = @File_Name, 
                                                         Full_Name = @Full_Name, 
                                                         Length = @Length, 
                                                         Line = @Line, 
                                                         DOM_Id = @DOM_Id, 
                                                         Method_Line = @Method_Line, 
                                                         Remarks = @Remarks, 
                                                         Short_Name = @Short_Name 
                                                         WHERE Path_Id = @Path_Id  
                                                         AND Id = @Id 
                                                         AND Node_Id = @Node_Id ";

                                                            param1 = database.GetDbParameter("@Id", System.Data.DbType.Int64, pResultCollection.Id);
                                                            param2 = database.GetDbParameter("@Path_Id", System.Data.DbType.Int64, nr.Path_Id);
                                                            param3 = database.GetDbParameter("@Node_Id", System.Data.DbType.Int64, nr.Node_Id);
                                                            param4 = database.GetDbParameter("@Col", System.Data.DbType.Int32, nr.Column);
                                                            param5 = database.GetDbParameter("@File_Name", System.Data.DbType.String, CxUtil.sanitizeXmlSpecialCharsString(nr.File_Name));
                                                            param6 = database.GetDbParameter("@Full_Name", System.Data.DbType.String, CxUtil.sanitizeXmlSpecialCharsString(nr.Full_Name));
                                                            param7 = database.GetDbParameter("@Length", System.Data.DbType.Int32, nr.Length);
                                                            DbParameter param8 = database.GetDbParameter("@Line", System.Data.DbType.Int32, nr.Line);
                                                            DbParameter param9 = database.GetDbParameter("@Remarks", System.Data.DbType.String, CxUtil.sanitizeXmlSpecialCharsString(nr.Remarks));
                                                            DbParameter param10 = database.GetDbParameter("@Short_Name", System.Data.DbType.String, CxUtil.sanitizeXmlSpecialCharsString(nr.Short_Name));
                                                            DbParameter param11 = database.GetDbParameter("@DOM_Id", System.Data.DbType.Int64, nr.DOM_Id);
                                                            DbParameter param12 = database.GetDbParameter("@Method_Line", System.Data.DbType.Int32, nr.Method_Line);
                                                            saved &= database.ExecuteCommand(con, cmd, tran, new[] { param1, param2, param3, param4, 
                                            param5, param6, param7, param8, param9, param10, param11,param12 });
                                                        }
                                                        else if (nr.Status == DataStatus.New)
                                                        {

                                                            // New nodes take pr.Path_Id rather than nr.Path_Id;
                                                            // for a path inserted in this save, that is the
                                                            // number just assigned. nr.Id and nr.Path_Id are
                                                            // then updated to match.
                                                            cmd = @" INSERT INTO NodeResults 
                                                 ( Id, Path_Id, Node_Id, Col, File_Name, Full_Name, Length, 
                                                 Line, Remarks, Short_Name, DOM_Id, Method_Line ) 
                                                 VALUES 
                                                 ( @Id, @Path_Id, @Node_Id, @Col, @File_Name, @Full_Name, @Length, 
                                                 @Line, @Remarks, @Short_Name, @DOM_Id, @Method_Line ) ";

                                                            param1 = database.GetDbParameter("@Id", System.Data.DbType.Int64, pResultCollection.Id);
                                                            param2 = database.GetDbParameter("@Path_Id", System.Data.DbType.Int64, pr.Path_Id);
                                                            param3 = database.GetDbParameter("@Node_Id", System.Data.DbType.Int64, nr.Node_Id);
                                                            param4 = database.GetDbParameter("@Col", System.Data.DbType.Int32, nr.Column);
                                                            param5 = database.GetDbParameter("@File_Name", System.Data.DbType.String, CxUtil.sanitizeXmlSpecialCharsString(nr.File_Name));
                                                            param6 = database.GetDbParameter("@Full_Name", System.Data.DbType.String, CxUtil.sanitizeXmlSpecialCharsString(nr.Full_Name));
                                                            param7 = database.GetDbParameter("@Length", System.Data.DbType.Int32, nr.Length);
                                                            var param8 = database.GetDbParameter("@Line", System.Data.DbType.Int32, nr.Line);
                                                            var param9 = database.GetDbParameter("@Remarks", System.Data.DbType.String, CxUtil.sanitizeXmlSpecialCharsString(nr.Remarks));
                                                            var param10 = database.GetDbParameter("@Short_Name", System.Data.DbType.String, CxUtil.sanitizeXmlSpecialCharsString(nr.Short_Name));
                                                            var param11 = database.GetDbParameter("@DOM_Id", System.Data.DbType.Int64, nr.DOM_Id);
                                                            var param12 = database.GetDbParameter("@Method_Line", System.Data.DbType.Int32, nr.Method_Line);
                                                            saved &= database.ExecuteCommand(con, cmd, tran, new[] { param1, param2, param3, param4, 
                                            param5, param6, param7,param8, param9, param10, param11, param12 });
                                                            nr.Id = pResultCollection.Id;
                                                            nr.Path_Id = pr.Path_Id;
                                                        }
                                                        else if (nr.Status == DataStatus.Deleted)
                                                        {
                                                            cmd = @" DELETE FROM NodeResults WHERE Id = @Id AND Path_Id = @Path_Id AND Node_Id = @Node_Id ";

                                                            param1 = database.GetDbParameter("@Id", System.Data.DbType.Int64, pResultCollection.Id);
                                                            param2 = database.GetDbParameter("@Path_Id", System.Data.DbType.Int64, nr.Path_Id);
                                                            param3 = database.GetDbParameter("@Node_Id", System.Data.DbType.Int64, nr.Node_Id);
                                                            saved &= database.ExecuteCommand(con, cmd, tran, new[] { param1, param2, param3 });
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        }//query with compilation error
                                    else if (rpq.GetCompilationMessages() != "" || rpq.GetDebugMessages() != "")
                                    {
                                        // Placeholder row for a query that has messages but no
                                        // path array. Both hashes are 0 and the row has no
                                        // NodeResults entry. GetResultSummaryById skips it through
                                        // Result_Hash != 0, GetScanQueries skips it through
                                        // Similarity_Hash <> 0, and the SQL Server joined readers
                                        // lose it to the inner join with NodeResults.
                                        cmd = @" INSERT INTO PathResults 
                                                 (Id, Path_Id, Query_Id, Result_Hash, Similarity_Hash, Compilation_Msgs, Debug_Msgs, Run_Id,Date )
                                                 VALUES 
                                                 (@Id, @Path_Id, @Query_Id, @Result_Hash, @Similarity_Hash, @Compilation_Msgs, @Debug_Msgs,@Run_Id,@Date ) ";

                                         param1 = database.GetDbParameter("@Id", System.Data.DbType.Int64, pResultCollection.Id);
                                         // Post-increment: this row takes the current counter
                                         // value, and the next new path of the save gets the
                                         // following one.
                                         param2 = database.GetDbParameter("@Path_Id", System.Data.DbType.Int64, pathId++);
                                         param3 = database.GetDbParameter("@Query_Id", System.Data.DbType.Int64, rpq.Query.QueryId);
                                         param4 = database.GetDbParameter("@Result_Hash", System.Data.DbType.Int64, 0);
                                         param5 = database.GetDbParameter("@Similarity_Hash", System.Data.DbType.Int64, 0);
                                         param6 = database.GetDbParameter("@Compilation_Msgs", System.Data.DbType.String, rpq.GetCompilationMessages());
                                         param7 = database.GetDbParameter("@Debug_Msgs", System.Data.DbType.String, rpq.GetDebugMessages());
                                         var param8 = database.GetDbParameter("@Run_Id", System.Data.DbType.String, pResultCollection.RunId);
                                         var param9 = database.GetDbParameter("@Date", System.Data.DbType.DateTime, pResultCollection.Date = DateTime.Now);
                                         saved &= database.ExecuteCommand(con, cmd, tran, new[] { param1, param2, param3, param4, param5, param6, param7, param8, param9 });
                                    }
                                    // Commit happens only after every path and node of this query
                                    // has been written; a write that failed (ExecuteCommand logs
                                    // it and gives false) throws here, so the query is rolled back.
                                    if (!saved)
                                    {
                                        throw new Exception("DAL_ResultActions.SaveResultCollection");
                                    }
                                    tran.Commit();
                                    CxLogger.LogInformation(string.Format("End save query {0} at {1}", rpq.Query.Name, DateTime.Now), new object[0]);
                                }
                                catch(Exception exp)
                                {
                                    // Rollback runs before the rethrow, so this query's commands
                                    // are undone before the outer handler logs the error again and
                                    // the finally block closes the connection.
                                    CxLogger.LogError(string.Format("Rollback transaction for query {0} , error {1}", rpq.Query.Name, exp.Message), new object[0]);
                                    tran.Rollback();
                                    throw;
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        CxLogger.LogError(exp);
                        throw exp;
                    }
                    finally
                    {
                        con.Close();
                    }
                }
                // The whole object graph is marked Original once every query has been saved.
                ResultCollectionActions.SetStatus(pResultCollection, DataStatus.Original);
                rtn = pResultCollection;
            }
            catch (Exception exp)
            {
                CxLogger.LogError(exp);
                throw exp;
            }

           
            var finishTime = DateTime.Now;
            // Elapsed time is logged only when the save succeeds; a failure leaves through one of
            // the throws above.
            CxLogger.LogInformation(string.Format("SaveResultCollection finished {0}. Total milliseconds is {1}", finishTime, (finishTime - logTime).TotalMilliseconds), new object[0]);

            return rtn;
        }
        /// <summary>
        /// Copies a collection into the Auxiliary tables under its existing Id, which is bound
        /// explicitly rather than generated. Every path and node is inserted regardless of Status,
        /// and each keeps its own Path_Id. No transaction wraps these writes, so a failure leaves
        /// the rows already inserted in place. Errors are logged and rethrown.
        /// </summary>
        public static ResultCollection SaveAuxiliaryResultCollection(ResultCollection pResultCollection)
        {
            ResultCollection rtn = pResultCollection;

            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string cmd = null;

                        cmd = @" INSERT INTO Auxiliary_ResultCollection 
                                 (Id, Date, SourceId, RunId, ProjectId, TaskId, is_deprecated, ProjectType) 
                                 VALUES 
                                 (@Id, @Date, @SourceId, @RunId, @ProjectId, @TaskId, 0, @ProjectType) ";

                        DbParameter param1 = database.GetDbParameter("@Date", System.Data.DbType.DateTime, pResultCollection.Date);
                        DbParameter param2 = database.GetDbParameter("@SourceId", System.Data.DbType.String, pResultCollection.SourceId);
                        DbParameter param3 = database.GetDbParameter("@RunId", System.Data.DbType.String, pResultCollection.RunId);
                        DbParameter param4 = database.GetDbParameter("@ProjectId", System.Data.DbType.Int64, pResultCollection.ProjectId);
                        DbParameter param5 = database.GetDbParameter("@TaskId", System.Data.DbType.Int64, pResultCollection.TaskId);
                        DbParameter param6 = database.GetDbParameter("@ProjectType", System.Data.DbType.Int32, pResultCollection.ProjectType);
                        DbParameter param7 = database.GetDbParameter("@Id", System.Data.DbType.Int64, pResultCollection.Id);
                        database.ExecuteCommand(con, cmd, param1, param2, param3, param4, param5, param6, param7);

                        //Update or delete all Sons
                        if (pResultCollection.ResultsPerQuery_Array != null)
                        {
                            foreach (ResultsPerQuery rpq in pResultCollection.ResultsPerQuery_Array)
                            {
                                //Treatment of the Paths
                                if (rpq.Path_Results_Array != null && rpq != null && rpq.Query != null && rpq.Query.QueryId < 0)
                                {
                                    foreach (PathResults pr in rpq.Path_Results_Array)
                                    {

                                        cmd = @" INSERT INTO Auxiliary_PathResults 
                                                 (Id, Path_Id, Query_Id, Result_Hash, Similarity_Hash, Compilation_Msgs, Debug_Msgs,Run_Id,Date )
                                                 VALUES 
                                                 (@Id, @Path_Id, @Query_Id, @Result_Hash, @Similarity_Hash, @Compilation_Msgs, @Debug_Msgs,@Run_Id ,@Date) ";

                                        param1 = database.GetDbParameter("@Id", System.Data.DbType.Int64, pResultCollection.Id);
                                        param2 = database.GetDbParameter("@Path_Id", System.Data.DbType.Int64, pr.Path_Id);
                                        param3 = database.GetDbParameter("@Query_Id", System.Data.DbType.Int64, rpq.Query.QueryId);
                                        param4 = database.GetDbParameter("@Result_Hash", System.Data.DbType.Int64, pr.Result_Hash);
                                        param5 = database.GetDbParameter("@Similarity_Hash", System.Data.DbType.Int64, pr.Similarity_Hash);
                                        param6 = database.GetDbParameter("@Compilation_Msgs", System.Data.DbType.String, rpq.GetCompilationMessages());
                                        param7 = database.GetDbParameter("@Debug_Msgs", System.Data.DbType.String, rpq.GetDebugMessages());
                                        var param8 = database.GetDbParameter("@Run_Id", System.Data.DbType.String, pResultCollection.RunId);
                                        var param9 = database.GetDbParameter("@Date", System.Data.DbType.DateTime, pResultCollection.Date = DateTime.Now);
                                        // Uses the params overload of ExecuteCommand. As in
                                        // SaveResultCollection, the assignment inside the @Date
                                        // argument sets pResultCollection.Date in memory to the
                                        // current time for every path.
                                        database.ExecuteCommand(con, cmd, param1, param2, param3, param4, param5, param6, param7,param8,param9);


                                        //Treatment of the Nodes.
                                        if (pr.Node_Array != null)
                                        {
                                            foreach (NodeResults nr in pr.Node_Array)
                                            {
                                                cmd = @" INSERT INTO Auxiliary_NodeResults 
                                                 ( Id, Path_Id, Node_Id, Col, File_Name, Full_Name, Length, 
                                                 Line, Remarks, Short_Name, DOM_Id, Method_Line ) 
                                                 VALUES 
                                                 ( @Id, @Path_Id, @Node_Id, @Col, @File_Name, @Full_Name, @Length, 
                                                 @Line, @Remarks, @Short_Name, @DOM_Id, @Method_Line ) ";

                                                param1 = database.GetDbParameter("@Id", System.Data.DbType.Int64, pResultCollection.Id);
                                                param2 = database.GetDbParameter("@Path_Id", System.Data.DbType.Int64, pr.Path_Id);
                                                param3 = database.GetDbParameter("@Node_Id", System.Data.DbType.Int64, nr.Node_Id);
                                                param4 = database.GetDbParameter("@Col", System.Data.DbType.Int32, nr.Column);
                                                param5 = database.GetDbParameter("@File_Name", System.Data.DbType.String, CxUtil.sanitizeXmlSpecialCharsString(nr.File_Name));
                                                param6 = database.GetDbParameter("@Full_Name", System.Data.DbType.String, CxUtil.sanitizeXmlSpecialCharsString(nr.Full_Name));
                                                param7 = database.GetDbParameter("@Length", System.Data.DbType.Int32, nr.Length);
                                                param8 = database.GetDbParameter("@Line", System.Data.DbType.Int32, nr.Line);
                                                param9 = database.GetDbParameter("@Remarks", System.Data.DbType.String, CxUtil.sanitizeXmlSpecialCharsString(nr.Remarks));
                                                DbParameter param10 = database.GetDbParameter("@Short_Name", System.Data.DbType.String, CxUtil.sanitizeXmlSpecialCharsString(nr.Short_Name));
                                                DbParameter param11 = database.GetDbParameter("@DOM_Id", System.Data.DbType.Int64, nr.DOM_Id);
                                                DbParameter param12 = database.GetDbParameter("@Method_Line", System.Data.DbType.Int32, nr.Method_Line);
                                                database.ExecuteCommand(con, cmd, param1, param2, param3, param4, 
                                            param5, param6, param7, param8, param9, param10, param11, param12);

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        CxLogger.LogError(exp);
                        throw exp;
                    }
                    finally
                    {
                        con.Close();
                    }
                }
                rtn = pResultCollection;
            }
            catch (Exception exp)
            {
                CxLogger.LogError(exp);
                throw exp;
            }

            return rtn;
        }

        /// <summary>
        /// Retrieves sorted list of files that contain problems
        /// </summary>
        /// <param name="resultId">result id</param>
        /// <param name="pathIds">Array with relevant path ids, or null if path ids don't matter</param>
        /// <returns>List with file data</returns>
        public static List<FileData> GetSortedFileData(long resultId, long[] pathIds)
        {
            // For each file, counts the node rows with Node_Id 1 that lie in that file, limited to
            // queries of severity 2 or 3 and passed through the similarity filter and the optional
            // path filter. Files come back highest count first. Example: three such paths starting
            // in a.cs and one starting in b.cs give a.cs with 3, then b.cs with 1.
            var rtn = new List<FileData>();
            var pathCondition = pathIds != null && pathIds.Length > 0 ? CreatePathCondition(pathIds) : string.Empty;
            string query = " SELECT NodeResults.File_Name , Count(*) as ProblemsCount " +
                                 " From NodeResults Join PathResults " +
                                 " On NodeResults.Path_Id = PathResults.Path_Id " +
                                 " Join Query " +
                                 " On PathResults.Query_Id = Query.QueryId " +
                                 " WHERE NodeResults.Id = @Id AND PathResults.Id = @Id" +
                                 " AND NodeResults.Node_Id = @First_Node_Index "
                                 + DAL_ClassificationActions.GetSimilarityIdsAsString(GetProjectByResultId(resultId)) +
                                 " AND (Query.Severity = @MediumSeverity OR Query.Severity = @HighSeverity) "
                                 + pathCondition +
                                 " GROUP BY NodeResults.File_Name " +
                                 " ORDER BY ProblemsCount DESC";
            var parameters = new[]
                {
                    database.GetDbParameter("@Id", DbType.Int64, resultId),
                    database.GetDbParameter("@First_Node_Index", DbType.Int64, 1),
                    database.GetDbParameter("@MediumSeverity", DbType.Int32, 2),
                    database.GetDbParameter("@HighSeverity", DbType.Int64, 3)
                };

            using (var con = database.GetDBConnection())
            {
                using (var reader = database.ExecuteCommandReturnReader(con, query, parameters))
                {
                    while (reader.Read())
                    {
                        var fileName = reader["File_Name"] as string;
                        // Trim '\\' off the file path
                        fileName = fileName.TrimStart(new[] { '\\' });
                        rtn.Add(new FileData(fileName) { ProblemsCount = (int)reader["ProblemsCount"] });
                    }
                }
            }

            return rtn;
        }

        /// <summary>
        /// Empties ResultCollection, NodeResults and PathResults in that order on one connection.
        /// Only the bool from the last TRUNCATE is returned. Any exception is logged and wrapped in
        /// a new exception carrying the method name, and the finally block logs rtn whether the
        /// method succeeds or fails.
        /// </summary>
        public static bool DeleteAll()
        {
            bool rtn = false;
            try
            {
                CxLogger.LogDebugMessage("DAL_ResultActions.GetPresetEnvironment.Entrance");
                using (IDbConnection con = database.GetDBConnection())
                {
                    string cmd = @" TRUNCATE TABLE ResultCollection";
                    database.ExecuteCommand(con, cmd);
                    cmd = @" TRUNCATE TABLE NodeResults";
                    database.ExecuteCommand(con, cmd);
                    cmd = @" TRUNCATE TABLE PathResults";
                    rtn = database.ExecuteCommand(con, cmd);

                    return rtn;
                }
            }
            catch (Exception exp)
            {
                CxLogger.LogError(exp);
                throw new Exception("DAL_ResultActions.DeleteAll", exp);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_ResultActions.DeleteAll.Exit", rtn);
            }
        }

        public static long GetResultIdByRunId(string runId)
        {
            // Returns -1 when no collection has this RunId. When several do, the Id from the first
            // row the reader returns is used, since no ORDER BY is given.
            long rtn;
            using (IDbConnection con = database.GetDBConnection())
            {
                DbParameter param1 = database.GetDbParameter("@RunId", DbType.String, runId);
                var cmd = @" SELECT Id FROM ResultCollection WHERE RunId = @RunId";
                var reader = database.ExecuteCommandReturnReader(con, cmd, param1);
                rtn = -1;
                if (reader.Read())
                {
                    rtn = (long)reader["Id"];
                }
                reader.Close();
            }
            return rtn;
        }

        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Reads the whole collection with one joined query and builds ResultCollection,
        /// ResultsPerQuery, PathResults and NodeResults from it in a single pass. The ORDER BY on
        /// QueryId, Path_Id and Node_Id keeps each query's rows together, and within them each
        /// path's rows, which both change checks rely on. When no joined row exists, the returned
        /// collection keeps its constructed fields.
        /// </summary>
        private static ResultCollection GetResultCollectionByIdForMssql(long pPathResultId, long[] pathIds,
            bool includeFalsePositives)
        {
            ResultCollection rtn = new ResultCollection();
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();

                    string cmd = null;
                    if (includeFalsePositives)
                    {
                        // With false positives, no similarity text is added. The path condition
                        // goes into the ON clause of the PathResults join, and the result id and
                        // is_deprecated tests sit in the ON clause of the Query join; with inner
                        // joins these filter rows as a WHERE would. Source comes back as a single
                        // space, and only DraftSource carries query text.
                        cmd = @" SELECT NodeResults.Id nId, NodeResults.Path_Id nPath_Id, NodeResults.Node_Id nNode_Id, 
                                     NodeResults.Full_Name nFull_Name, NodeResults.Short_Name nShort_Name, NodeResults.File_Name nFile_Name, 
                                     NodeResults.Line nLine, NodeResults.Col nColumn, NodeResults.Length nLength, NodeResults.Remarks nRemarks, NodeResults.DOM_Id, NodeResults.Method_Line, 
                                     PathResults.Id pId, PathResults.Path_Id pPath_Id, PathResults.Query_Id pQuery_Id, PathResults.Result_Hash, PathResults.Similarity_Hash,PathResults.Run_Id pRun_Id , 
                                     PathResults.Compilation_Msgs pCompilation_Msgs , PathResults.Debug_Msgs pDebug_Msgs,PathResults.Date pDate,
                                     Query.Name qName, Query.QueryId qQueryId, ' ' qSource,Query.DraftSource qDraftSource, 
                                     Query.Cwe qCwe, Query.isExecutable qisExecutable, Query.isEncrypted qisEncrypted, 
                                     Query.Comments qComments, Query.Severity qSeverity, 
                                     Query.PackageId  qPackageId, 
                                     ResultCollection.Id rId, ResultCollection.SourceId rSourceId, ResultCollection.Date rDate, ResultCollection.RunId, ResultCollection.ProjectId, ResultCollection.TaskId, ResultCollection.ProjectType 
                                     FROM ResultCollection 
                                     INNER  JOIN PathResults On ResultCollection.Id = PathResults.Id "
                                     + (pathIds != null && pathIds.Length > 0 ? CreatePathCondition(pathIds) : string.Empty) +
                                     @" INNER  JOIN NodeResults ON NodeResults.Path_Id = PathResults.Path_Id 
                                     AND NodeResults.Id = PathResults.Id 
                                     INNER JOIN Query On  Query.QueryId = PathResults.Query_Id
                                     AND ResultCollection.is_deprecated = 0 AND 
                                     PathResults.Id = @Id  ORDER BY Query.QueryId, PathResults.Path_Id, NodeResults.Node_Id ";
                    }
                    else
                    {
                        // Same statement, but the text from GetSimilarityIdsAsString is appended
                        // to the last ON clause, before the ORDER BY, so classified similarity
                        // hashes are excluded.
                        cmd = @" SELECT NodeResults.Id nId, NodeResults.Path_Id nPath_Id, NodeResults.Node_Id nNode_Id, 
                                     NodeResults.Full_Name nFull_Name, NodeResults.Short_Name nShort_Name, NodeResults.File_Name nFile_Name, 
                                     NodeResults.Line nLine, NodeResults.Col nColumn, NodeResults.Length nLength, NodeResults.Remarks nRemarks, NodeResults.DOM_Id, NodeResults.Method_Line, 
                                     PathResults.Id pId, PathResults.Path_Id pPath_Id, PathResults.Query_Id pQuery_Id, PathResults.Result_Hash, PathResults.Similarity_Hash,PathResults.Run_Id pRun_Id , 
                                     PathResults.Compilation_Msgs pCompilation_Msgs , PathResults.Debug_Msgs pDebug_Msgs,PathResults.Date pDate,
                                     Query.Name qName, Query.QueryId qQueryId, ' ' qSource,Query.DraftSource qDraftSource, 
                                     Query.Cwe qCwe, Query.isExecutable qisExecutable, Query.isEncrypted qisEncrypted, 
                                     Query.Comments qComments, Query.Severity qSeverity, 
                                     Query.PackageId  qPackageId, 
                                     ResultCollection.Id rId, ResultCollection.SourceId rSourceId, ResultCollection.Date rDate, ResultCollection.RunId, ResultCollection.ProjectId, ResultCollection.TaskId, ResultCollection.ProjectType 
                                     FROM ResultCollection 
                                     INNER  JOIN PathResults On ResultCollection.Id = PathResults.Id "
                                     + (pathIds != null && pathIds.Length > 0 ? CreatePathCondition(pathIds) : string.Empty) +
                                     @" INNER  JOIN NodeResults ON NodeResults.Path_Id = PathResults.Path_Id 
                                     AND NodeResults.Id = PathResults.Id 
                                     INNER JOIN Query On  Query.QueryId = PathResults.Query_Id
                                     AND ResultCollection.is_deprecated = 0 AND 
                                     PathResults.Id = @Id " +
                                     DAL_ClassificationActions.GetSimilarityIdsAsString(GetProjectByResultId(pPathResultId)) +
                                     " ORDER BY Query.QueryId, PathResults.Path_Id, NodeResults.Node_Id ";
                    }

                    try
                    {
                        var resultPathIdParam = database.GetDbParameter("@Id", System.Data.DbType.Int64, pPathResultId);
                        using (var reader = database.ExecuteCommandReturnReader(con, cmd, new[] { resultPathIdParam }))
                        {
                            // State for the two-level fold: the current query and path, the
                            // buffers collecting their paths and nodes, and the list of all
                            // queries. Each buffer is handed to its owner when that owner's id
                            // changes, and once more after the loop.
                            ResultsPerQuery lastResultPerQuery = null;
                            PathResults lastPath = null;
                            List<NodeResults> nodeResults = null;
                            List<PathResults> resultPathList = null;
                            List<ResultsPerQuery> resultPerQueryList = null;
                            bool first = true;
                            while (reader.Read())
                            {
                                
                                    // Every row repeats the same ResultCollection columns, so the
                                    // header is filled once, from the first row. A NULL
                                    // ProjectType becomes 0.
                                    if (first)
                                    {
                                        rtn.Date = (DateTime)reader["rDate"];
                                        rtn.Id = (long)reader["rId"];
                                        rtn.RunId = reader["RunId"] as string;
                                        rtn.ProjectId = (long)reader["ProjectId"];
                                        rtn.TaskId = (long)reader["TaskId"];
                                        rtn.SourceId = reader["rSourceId"] as string;
                                        rtn.Status = DataStatus.Original;
                                        rtn.ProjectType = reader["ProjectType"] != null && !(reader["ProjectType"] is DBNull) ? (int)reader["ProjectType"] : 0;
                                        resultPerQueryList = new List<ResultsPerQuery>();
                                        first = false;
                                    }
                                    // A new ResultsPerQuery starts when qQueryId changes, and the
                                    // buffered paths first go to the previous query. That query's
                                    // last path still has its nodes in nodeResults; the
                                    // path-change branch attaches them right after. This works
                                    // because the path object is already in the handed-over array
                                    // by reference.
                                    if (lastResultPerQuery == null || (long)reader["qQueryId"] != lastResultPerQuery.Query.QueryId)
                                    {

                                        if (lastResultPerQuery != null)
                                        {
                                            if (resultPathList != null)
                                            {
                                                lastResultPerQuery.Path_Results_Array = resultPathList.ToArray();
                                            }
                                            resultPathList = null;
                                        }
                                        SimpleQuery query = new SimpleQuery();
                                        query.Comments = reader["qComments"] as string;
                                        query.Cwe = reader["qCwe"] != null ? (long)reader["qCwe"] : 0;
                                        query.IsEncrypted = (bool)reader["qisEncrypted"];
                                        query.IsExecutable = (bool)reader["qisExecutable"];
                                        query.Name = (string)reader["qName"];
                                        query.PackageId = (long)reader["qPackageId"];
                                        query.QueryId = (long)reader["qQueryId"];
                                        query.Severity = (int)reader["qSeverity"];
                                        query.Source = reader["qSource"] as string;
                                        query.DraftSource = reader["qDraftSource"] as string;
                                        query.Status = DataStatus.Original;
                                        ResultsPerQuery rpq = new ResultsPerQuery() { Query = query, Id = (long)reader["rId"], Status = DataStatus.Original };
                                        resultPerQueryList.Add(rpq);
                                        lastResultPerQuery = rpq;

                                    }
                                    if (lastPath == null || (long)reader["pPath_Id"] != lastPath.Path_Id)
                                    {

                                        if (lastPath != null)
                                        {
                                          
                                            if (nodeResults != null)
                                            {
                                                lastPath.Node_Array = nodeResults.ToArray();
                                            }
                                            nodeResults = null;
                                        }
                                        // skip queries with too many results
                                        if (resultPathList != null && resultPathList.Count >= maxResultsPerQuery)
                                        {
                                            continue;
                                        }
                                        PathResults row = new PathResults();
                                        row.Id = (long)reader["rId"];
                                        row.Path_Id = (long)reader["pPath_Id"];
                                        row.Result_Hash = (long)reader["Result_Hash"];
                                        row.Similarity_Hash = (long)reader["Similarity_Hash"];
                                        row.RunId = reader["pRun_Id"] as string;
                                        row.CompilationMsgs = reader["pCompilation_Msgs"] as string;
                                        row.DebugMsgs = reader["pCompilation_Msgs"] as string;
                                        row.Date = (DateTime)reader["pDate"];
                                        // Query_Id is taken from the current ResultsPerQuery
                                        // rather than from pQuery_Id; the join makes the two
                                        // equal.
                                        row.Query_Id = lastResultPerQuery.Query.QueryId;
                                        row.Status = DataStatus.Original;

                                        if (resultPathList == null)
                                        {

                                            resultPathList = new List<PathResults>();
                                            nodeResults = null;
                                        }

                                            resultPathList.Add(row);
                                            lastPath = row;
                                        
                                    }

                                    

                                    //treatment of the Node & NodeCollection
                                    string compilation = reader["pCompilation_Msgs"] as string;

                                    // Nodes are built only for paths whose compilation text is
                                    // NULL or empty. A path with messages keeps Node_Array unset,
                                    // even though its joined rows carry node columns.
                                    if (string.IsNullOrEmpty(compilation))
                                    {
                                        NodeResults nodeRow = new NodeResults();
                                        nodeRow.Status = DataStatus.Original;
                                        nodeRow.Id = (long)reader["rId"];
                                        nodeRow.Path_Id = (long)reader["pPath_Id"];
                                        // The second assignment wins. Through the join condition
                                        // nPath_Id equals pPath_Id, so the value is the same
                                        // either way.
                                        nodeRow.Path_Id = (long)reader["nPath_Id"];
                                        nodeRow.Column = (int)reader["nColumn"];
                                        nodeRow.File_Name = reader["nFile_Name"] as string;
                                        nodeRow.Full_Name = reader["nFull_Name"] as string;
                                        nodeRow.Length = (int)reader["nLength"];
                                        nodeRow.Line = (int)reader["nLine"];
                                        nodeRow.Node_Id = (long)reader["nNode_Id"];
                                        nodeRow.Remarks = reader["nRemarks"] as string;
                                        nodeRow.Short_Name = reader["nShort_Name"] as string;
                                        nodeRow.DOM_Id = (long)reader["DOM_Id"];
                                        nodeRow.Method_Line = (int)reader["Method_Line"];


                                        if (nodeResults == null)
                                        {
                                            nodeResults = new List<NodeResults>();
                                        }

                                        nodeResults.Add(nodeRow);
                                   }

                                    

                            }
                            reader.Close();
                            // The last path and the last query are handed their buffers here,
                            // because inside the loop a buffer is handed over only when the next
                            // id appears.
                            if (lastPath != null)
                            {
                                if (nodeResults != null)
                                {
                                    lastPath.Node_Array = nodeResults.ToArray();
                                }
                                nodeResults = null;
                            }

                            if (lastResultPerQuery != null)
                            {
                                if (resultPathList != null)
                                {
                                    lastResultPerQuery.Path_Results_Array = resultPathList.ToArray();
                                }
                                resultPathList = null;
                            }
                            if (resultPerQueryList != null)
                            {
                                rtn.ResultsPerQuery_Array = resultPerQueryList.ToArray();
                            }
                        }
                        // SetStatus marks the whole graph Original. It runs even when no rows were
                        // read.
                        ResultCollectionActions.SetStatus(rtn, DataStatus.Original);
                    }
                    catch (Exception exp)
                    {
                        CxLogger.LogError(exp);
                        throw exp;
                    }
                    finally
                    {
                        con.Close();
                    }

                }
            }
            catch (Exception exp)
            {
                CxLogger.LogError(exp);
                throw exp;
            }

            return rtn;
        }

        private static ResultCollection GetResultCollectionByIdForVistaDB(long pPathResultId, long[] pathIds)
        {
            return GetResultCollectionByIdForVistaDB(pPathResultId, pathIds, false);
        }
        /// <summary>
        /// Makes three reads on one connection: the header, the paths of the result
        /// (similarity-filtered unless includeFalsePositives), and all of its nodes grouped by path
        /// id. The query definitions are loaded beforehand by DAL_QueryActions.ReadSimpleQueryList,
        /// and their keys decide which query groups are kept. Path filtering, grouping by query and
        /// node attachment happen in memory after the connection closes. Nothing in this method
        /// catches exceptions.
        /// </summary>
        private static ResultCollection GetResultCollectionByIdForVistaDB(long pPathResultId, long[] pathIds, bool includeFalsePositives)
        {
            ResultCollection rtn;
            IList<PathResults> resultPathList = null;
            Dictionary<long, IList<NodeResults>> nodes = null;
            IDictionary<long, SimpleQuery> queries = DAL_QueryActions.ReadSimpleQueryList(true);
            using (IDbConnection con = database.GetDBConnection())
            {
                con.Open();
                // pPathResultId filters every read, while rtn.Id, taken from the header row, is
                // written into the rows that are read. If the header is missing or deprecated, rtn
                // keeps its default Id, but the paths and nodes are still read.
                rtn = GetResultCollectionHeader(con, pPathResultId);
                resultPathList = GetPathResults(con, pPathResultId, rtn.Id, includeFalsePositives);
                nodes = GetNodeResults(con, pPathResultId, rtn.Id);
                con.Close();
            }



            IEnumerable<IGrouping<long, PathResults>> pathGroups;
            // The path filter is applied here in memory, after every path of the result has been
            // read.
            if (pathIds != null && pathIds.Length > 0)
            {
                pathGroups = resultPathList.Where(pathresult => pathIds.Contains(pathresult.Path_Id)).GroupBy(results => results.Query_Id);
            }
            else
            {
                pathGroups = resultPathList.GroupBy(results => results.Query_Id);
            }

            
            var resultsPerQueryList = new List<ResultsPerQuery>();
            foreach (var resultPathGroup in pathGroups)
            {
                //If query is null, ignore the query because is a summary
                if (resultPathGroup.First() == null || queries.ContainsKey(resultPathGroup.First().Query_Id) == true)
                {


                    ResultsPerQuery rpq = null;
                    foreach (var resultPath in resultPathGroup)
                    {
                        // A ResultsPerQuery is created at the first path without compilation
                        // messages, so a group in which every path has messages produces no entry.
                        // Nodes are looked up only for such paths. The indexer throws
                        // KeyNotFoundException if one of them has no node rows, and that exception
                        // reaches the caller.
                        if (string.IsNullOrEmpty(resultPath.CompilationMsgs))
                        {
                            if (rpq == null)
                            {
                              
                                rpq = new ResultsPerQuery
                                    {
                                        Query = queries[resultPath.Query_Id],
                                        Id = rtn.Id,
                                        Status = DataStatus.Original
                                    };
                            }
                            resultPath.Node_Array = nodes[resultPath.Path_Id].ToArray();
                        }
                    }
                    if (rpq != null)
                    {
                        // Keeps the group's first maxResultsPerQuery paths in reader order, since
                        // the SELECT has no ORDER BY. The kept paths may include paths with
                        // messages, which have no nodes. Nodes were attached before trimming,
                        // including to paths that are now dropped. Example: 7 paths with a cap of
                        // 5 keep the first 5.
                        rpq.Path_Results_Array = resultPathGroup.Take(Math.Min(resultPathGroup.Count(), maxResultsPerQuery)).ToArray();
                        resultsPerQueryList.Add(rpq);
                    }
                }
            }
            rtn.ResultsPerQuery_Array = resultsPerQueryList.ToArray();
            return rtn;
        }
        /// <summary>
        /// Public SQL Server reader for one query of one result. The first row fills the query
        /// definition and rtn.Id, and later rows fold into paths and nodes in the same way as
        /// GetResultsBySeverityFromMssql, with maxResultsPerQuery limiting new paths. When no row
        /// matches, rtn has neither Query nor Path_Results_Array set.
        /// </summary>
        public static ResultsPerQuery GetResultPerQueryFromMssql(long pPathResultId, long pQueryId, bool includeFalsePositives)
        {
            ResultsPerQuery rtn = new ResultsPerQuery();

            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        // Query.QueryId is fixed by @Query_Id, so the effective order is Path_Id
                        // then Node_Id, which the path folding relies on. The similarity filter is
                        // placed before the query condition unless includeFalsePositives is true.
                        string cmd = @" SELECT NodeResults.Id nId, NodeResults.Path_Id nPath_Id, NodeResults.Node_Id nNode_Id, 
                                 NodeResults.Full_Name nFull_Name, NodeResults.Short_Name nShort_Name, NodeResults.File_Name nFile_Name, 
                                 NodeResults.Line nLine, NodeResults.Col nColumn, NodeResults.Length nLength, NodeResults.Remarks nRemarks, NodeResults.DOM_Id, NodeResults.Method_Line, 
                                 PathResults.Id pId, PathResults.Path_Id pPath_Id, PathResults.Query_Id pQuery_Id, PathResults.Result_Hash, PathResults.Similarity_Hash,PathResults.Run_Id pRun_Id , 
                                 PathResults.Compilation_Msgs pCompilation_Msgs,PathResults.Debug_Msgs pDebug_Msgs,PathResults.Date pDate,  
                                 Query.Name qName, Query.QueryId qQueryId, Query.[Source] qSource, 
                                 Query.Cwe qCwe, Query.isExecutable qisExecutable, Query.isEncrypted qisEncrypted, 
                                 Query.Comments qComments, Query.Severity qSeverity,Query.IsCompiled qIsCompiled, 
                                 Query.PackageId  qPackageId , NodeResults.File_Name qFile_Name   
                                 FROM ResultCollection 
                                 INNER JOIN PathResults On ResultCollection.Id = PathResults.Id 
                                 INNER JOIN NodeResults ON NodeResults.Path_Id = PathResults.Path_Id 
                                 AND  NodeResults.Id = PathResults.Id 
                                 INNER JOIN Query On  Query.QueryId = PathResults.Query_Id 
                                 WHERE ResultCollection.is_deprecated = 0 AND 
                                 PathResults.Id = @PathResultsId " 
                                 + (includeFalsePositives ? "" : DAL_ClassificationActions.GetSimilarityIdsAsString(GetProjectByResultId(pPathResultId))) + 
                                 " AND PathResults.Query_Id = @Query_Id " +
                                 " ORDER BY Query.QueryId, PathResults.Path_Id, NodeResults.Node_Id ";

                        var paramPathResultsId = database.GetDbParameter("@PathResultsId", System.Data.DbType.Int64, pPathResultId);
                        var paramqueryId = database.GetDbParameter("@Query_Id", System.Data.DbType.Int64, pQueryId);
                        using (var reader = database.ExecuteCommandReturnReader(con, cmd, paramPathResultsId, paramqueryId))
                        {
                            PathResults last = null;
                            List<NodeResults> nodeResults = null;
                            List<PathResults> resultPathList = null;
                            bool first = true;
                            while (reader.Read())
                            {
                               
                                if (first)
                                {

                                    rtn.Id = (long)reader["pId"];

                                    SimpleQuery query = new SimpleQuery();
                                    // The casts need non-NULL Comments, Cwe, IsCompiled and the
                                    // other cast columns. Name and Source may be NULL because they
                                    // are read with as.
                                    query.Comments = (string)reader["qComments"];
                                    query.Cwe = (long)reader["qCwe"];
                                    query.IsEncrypted = (bool)reader["qisEncrypted"];
                                    query.IsExecutable = (bool)reader["qisExecutable"];
                                    query.Name = reader["qName"] as string;
                                    query.PackageId = (long)reader["qPackageId"];
                                    query.QueryId = (long)reader["qQueryId"];
                                    query.Severity = (int)reader["qSeverity"];
                                    query.IsComplied = (bool)reader["qIsCompiled"];
                                    query.Source = reader["qSource"] as string;
                                    query.Status = DataStatus.Original;
                                    rtn.Query = query;
                                    rtn.Query.Status = DataStatus.Original;
                                    first = false;
                                }

                                // skip queries with too many results
                                if (resultPathList == null || resultPathList.Count < maxResultsPerQuery || (last != null && (long)reader["pPath_Id"] == last.Path_Id))
                                {

                                    if (last == null || (long)reader["pPath_Id"] != last.Path_Id)
                                    {
                                        if (last != null)
                                        {
                                            if (nodeResults != null)
                                            {
                                                last.Node_Array = nodeResults.ToArray();
                                            }
                                            nodeResults = null;
                                        }
                                        PathResults row = new PathResults();
                                        row.Id = rtn.Id;
                                        row.Path_Id = (long)reader["pPath_Id"];
                                        row.Query_Id = (long)reader["pQuery_Id"];
                                        row.RunId = reader["pRun_Id"] as string;
                                        row.Result_Hash = (long)reader["Result_Hash"];
                                        row.Similarity_Hash = (long)reader["Similarity_Hash"];
                                        row.CompilationMsgs = reader["pCompilation_Msgs"] as string;
                                        row.DebugMsgs = reader["pCompilation_Msgs"] as string;
                                        row.Date = (DateTime)reader["pDate"];
                                        row.Status = DataStatus.Original;
                                        if (resultPathList == null)
                                        {
                                            resultPathList = new List<PathResults>();
                                        }

                                        resultPathList.Add(row);
                                        last = row;
                                    }

                                    // As in the severity reader, a row whose node File_Name is
                                    // NULL adds no node.
                                    if (reader["nFile_Name"] is string)
                                    {
                                        NodeResults nodeRow = new NodeResults();
                                        nodeRow.Id = rtn.Id;
                                        nodeRow.Column = (int)reader["nColumn"];
                                        nodeRow.File_Name = reader["nFile_Name"] as string;
                                        nodeRow.Full_Name = reader["nFull_Name"] as string;
                                        nodeRow.Length = (int)reader["nLength"];
                                        nodeRow.Line = (int)reader["nLine"];
                                        nodeRow.Node_Id = (long)reader["nNode_Id"];
                                        nodeRow.Path_Id = (long)reader["nPath_Id"];
                                        nodeRow.Remarks = reader["nRemarks"] as string;
                                        nodeRow.Short_Name = reader["nShort_Name"] as string;
                                        nodeRow.DOM_Id = (long)reader["DOM_Id"];
                                        nodeRow.Method_Line = (int)reader["Method_Line"];
                                        nodeRow.Status = DataStatus.Original;
                                        if (nodeResults == null)
                                        {
                                            nodeResults = new List<NodeResults>();
                                        }

                                        nodeResults.Add(nodeRow);
                                    }
                                }
                            }
                            if (last != null)
                            {
                                if (nodeResults != null)
                                {
                                    last.Node_Array = nodeResults.ToArray();
                                }
                                nodeResults = null;
                            }

                            // Path_Results_Array is set only when at least one path was read and
                            // the first row set the query.
                            if (resultPathList != null && rtn.Query!=null)
                            {
                                rtn.Path_Results_Array = resultPathList.ToArray();
                                resultPathList = null;
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        CxLogger.LogError(exp);
                        throw exp;
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                CxLogger.LogError(exp);
                throw exp;
            }

            return rtn;
        }

        /// <summary>
        /// VistaDB counterpart of GetResultPerQueryFromMssql. It reads the header, every node of
        /// the result, the result's paths filtered to pQueryId, and the query definition, then
        /// attaches nodes and trims to the cap. An exception in the reads or in the node attachment
        /// is logged, and null is returned.
        /// </summary>
        private static ResultsPerQuery GetResultsPerQueryFromVistaDB(long pPathResultId, long pQueryId, bool includeFalsePositives)
        {
            ResultsPerQuery rtn = null;
            IList<PathResults> resultPathList;
            Dictionary<long, IList<NodeResults>> nodes;
            SimpleQuery queryObj;
            ResultCollection results;
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    results = GetResultCollectionHeader(con, pPathResultId);

                    nodes = GetNodeResults(con, pPathResultId, results.Id);
                    // Filtering by query happens in memory on the result's full path list, which
                    // has already passed the similarity filter when includeFalsePositives is
                    // false.
                    resultPathList = GetPathResults(con, pPathResultId, results.Id,includeFalsePositives).Where(pathResult => pathResult.Query_Id == pQueryId).ToList();


                    // GetQuery returns null when the id has no row; the returned ResultsPerQuery
                    // then carries a null Query.
                    queryObj = GetQuery(con, pQueryId);
                    con.Close();
                }
                // Paths with compilation messages keep Node_Array unset. Every other path needs a
                // node list, otherwise the indexer throws and the catch below leads to a null
                // return.
                foreach (var path in resultPathList)
                {
                    if (string.IsNullOrEmpty(path.CompilationMsgs))
                        path.Node_Array = nodes[path.Path_Id].ToArray();
                }

                rtn = new ResultsPerQuery() { Query = queryObj, Id = results.Id,Status= DataStatus.Original };
                // Trims after the nodes are attached, keeping the first maxResultsPerQuery paths
                // in reader order. Example: 12 paths with a cap of 10 keep the first 10.
                rtn.Path_Results_Array = resultPathList.Take(Math.Min(resultPathList.Count, maxResultsPerQuery)).ToArray();
                return rtn;
            }
            catch (Exception exp)
            {
                CxLogger.LogError(exp);
            }
            return rtn;
        }
        private static Dictionary<long, IList<NodeResults>> GetNodeResults(IDbConnection con, long pPathResult, long pResultCollectionId)
        {
            Dictionary<long, IList<NodeResults>> rtn = new Dictionary<long, IList<NodeResults>>();
            string cmd = @"SELECT NodeResults.Id nId, NodeResults.Path_Id nPath_Id, NodeResults.Node_Id nNode_Id, 
                                 NodeResults.Full_Name nFull_Name, NodeResults.Short_Name nShort_Name, NodeResults.File_Name nFile_Name, 
                                 NodeResults.Line nLine, NodeResults.Col nColumn, NodeResults.Length nLength, NodeResults.Remarks nRemarks, NodeResults.DOM_Id, NodeResults.Method_Line FROM NodeResults ";
            var paramPathResult = database.GetDbParameter("@Id", System.Data.DbType.Int64, pPathResult);
            cmd+= DBHelper.GetWhere(new[] { paramPathResult });
            var reader = database.ExecuteCommandReturnReader(con, cmd, paramPathResult);


            while (reader.Read())
            {
                if (!(reader["nFile_Name"] is string))
                {
                    continue;
                }
                NodeResults row = new NodeResults();
                row.Id = pResultCollectionId;
                row.Column = (int)reader["nColumn"];
                row.File_Name = reader["nFile_Name"] as string;
                row.Full_Name = reader["nFull_Name"] as string;
                row.Length = (int)reader["nLength"];
                row.Line = (int)reader["nLine"];
                row.Node_Id = (long)reader["nNode_Id"];
                row.Path_Id = (long)reader["nPath_Id"];
                row.Remarks = reader["nRemarks"] as string;
                row.Short_Name = reader["nShort_Name"] as string;
                row.DOM_Id = (long)reader["DOM_Id"];
                row.Method_Line = (int)reader["Method_Line"];
                row.Status = DataStatus.Original;
                if (rtn.ContainsKey(row.Path_Id))
                {
                    var nodeList = rtn[row.Path_Id];
                    nodeList.Add(row);
                }
                else
                {
                    IList<NodeResults> nodeList = new List<NodeResults>();
                    nodeList.Add(row);
                    rtn.Add(row.Path_Id, nodeList);
                }
            }
            reader.Close();
            return rtn;
        }

        /// <summary>
        /// Defaults includeFalsePositives to false, so the similarity filter is applied.
        /// </summary>
        private static IList<PathResults> GetPathResults(IDbConnection con, long pPathResultId, long pResultCollectionId)
        {
            return GetPathResults(con, pPathResultId, pResultCollectionId, false);
        }

        /// <summary>
        /// Reads every path of a result in reader order and writes pResultCollectionId into each
        /// Id. The filtered variant calls GetProjectByResultId, which opens its own connection
        /// while con stays open.
        /// </summary>
        private static IList<PathResults> GetPathResults(IDbConnection con, long pPathResultId, long pResultCollectionId, bool includeFalsePositives)
        {
            IList<PathResults> rtn = new List<PathResults>();
            string cmd;
            var idParam = database.GetDbParameter("@Id", System.Data.DbType.Int64, pPathResultId);
            if (includeFalsePositives)
            {
                cmd = @"SELECT PathResults.Id pId, PathResults.Path_Id pPath_Id, PathResults.Query_Id pQuery_Id, PathResults.Result_Hash, PathResults.Similarity_Hash,PathResults.Run_Id pRun_Id ,   PathResults.Compilation_Msgs pCompilation_Msgs ,  PathResults.Debug_Msgs pDebug_Msgs,PathResults.Date pDate FROM PathResults Where Id = @Id";
            }
            else
            {
                cmd = @"SELECT PathResults.Id pId, PathResults.Path_Id pPath_Id, PathResults.Query_Id pQuery_Id, PathResults.Result_Hash, PathResults.Similarity_Hash,PathResults.Run_Id pRun_Id ,   PathResults.Compilation_Msgs pCompilation_Msgs ,  PathResults.Debug_Msgs pDebug_Msgs,PathResults.Date pDate FROM PathResults Where Id = @Id" +
                " " + DAL_ClassificationActions.GetSimilarityIdsAsString(GetProjectByResultId(pPathResultId));
            }
            var reader = database.ExecuteCommandReturnReader(con, cmd, idParam);
            while (reader.Read())
            {

                PathResults row = new PathResults();
                row.Id = pResultCollectionId;
                row.Path_Id = (long)reader["pPath_Id"];
                row.Query_Id = (long)reader["pQuery_Id"];
                row.RunId = reader["pRun_Id"] as string;
                row.Result_Hash = (long)reader["Result_Hash"];
                row.Similarity_Hash = (long)reader["Similarity_Hash"];
                row.CompilationMsgs = reader["pCompilation_Msgs"] as string;
                row.DebugMsgs = reader["pCompilation_Msgs"] as string;
                row.Date = (DateTime)reader["pDate"];
                row.Status = DataStatus.Original;
                rtn.Add(row);

            }
            reader.Close();
            return rtn;
        }

        /// <summary>
        /// VistaDB severity read: the paths of one result whose query has the given severity, with
        /// no similarity filter and no ORDER BY. The resultId argument is written into every row's
        /// Id.
        /// </summary>
        private static IList<PathResults> GetPathResultsBySeverity(IDbConnection con, long resultId, int severity)
        {
            IList<PathResults> rtn = new List<PathResults>();
            string cmd = @"SELECT PathResults.Id pId, PathResults.Path_Id pPath_Id, PathResults.Query_Id pQuery_Id, PathResults.Result_Hash, PathResults.Similarity_Hash,PathResults.Run_Id pRun_Id ,   PathResults.Compilation_Msgs pCompilation_Msgs ,  PathResults.Debug_Msgs pDebug_Msgs,PathResults.Date pDate FROM PathResults " +
                @" INNER JOIN Query On  Query.QueryId = PathResults.Query_Id " +
                @"  WHERE Id = @ResultId " +
                @" and Query.Severity = @Severity ";
            var resultIdParam = database.GetDbParameter("@ResultId", System.Data.DbType.Int64, resultId);
            var severityParam = database.GetDbParameter("@Severity", System.Data.DbType.Int32, severity);
            var reader = database.ExecuteCommandReturnReader(con, cmd, new[] {resultIdParam, severityParam});
            while (reader.Read())
            {

                PathResults row = new PathResults();
                row.Id = resultId;
                row.Path_Id = (long)reader["pPath_Id"];
                row.Query_Id = (long)reader["pQuery_Id"];
                row.RunId = reader["pRun_Id"] as string;
                row.Result_Hash = (long)reader["Result_Hash"];
                row.Similarity_Hash = (long)reader["Similarity_Hash"];
                row.CompilationMsgs = reader["pCompilation_Msgs"] as string;
                row.DebugMsgs = reader["pCompilation_Msgs"] as string;
                row.Date = (DateTime)reader["pDate"];
                row.Status = DataStatus.Original;
                rtn.Add(row);

            }
            reader.Close();
            return rtn;
        }

        /// <summary>
        /// Returns the path's Similarity_Hash, or 0 when the path is not found or the read fails.
        /// Failures are logged at debug level only.
        /// </summary>
        public static long GetPathSimilarity(long resultId, long pathId)
        {
            var rtn = 0L;
            DbParameter paramResultId = database.GetDbParameter("@ResultId", System.Data.DbType.Int64, resultId);
            DbParameter paramPathId = database.GetDbParameter("@PathId", System.Data.DbType.Int64, pathId);
            using (IDbConnection con = database.GetDBConnection())
            {
                try
                {
                    con.Open();
                    var reader = database.ExecuteCommandReturnReader(con,
                        "SELECT PathResults.Similarity_Hash FROM PathResults Where Id = @ResultId AND Path_Id = @PathId",
                        paramResultId,
                        paramPathId);

                    if (reader.Read())
                    {
                        rtn = (long)reader["Similarity_Hash"];
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    CxLogger.LogDebugMessage(string.Format("Failsed to retrieve path similarity hash: {0}", ex));
                }
                finally
                {
                    con.Close();
                }
            }
            return rtn;
        }

        private static ResultCollection GetResultCollectionHeader(IDbConnection con, long pResultCollectionId)
        {
            ResultCollection rtn = new ResultCollection();
            string cmd = @"SELECT ResultCollection.Id rId, ResultCollection.SourceId rSourceId, ResultCollection.Date rDate, ResultCollection.RunId, 
                             ResultCollection.ProjectId, ResultCollection.TaskId, ResultCollection.ProjectType 
                             FROM ResultCollection ";
            DbParameter paramIdRes = database.GetDbParameter("@Id", System.Data.DbType.Int64, pResultCollectionId);
            var paramIsDepricated = database.GetDbParameter("@is_deprecated", DbType.Boolean, false);
            cmd += DBHelper.GetWhere(new[] { paramIdRes, paramIsDepricated });
            var reader = database.ExecuteCommandReturnReader(con, cmd, new[] { paramIdRes,paramIsDepricated });
            if (reader.Read())
            {
                rtn.Date = (DateTime)reader["rDate"];
                rtn.Id = (long)reader["rId"];
                rtn.RunId = reader["RunId"] as string;
                rtn.ProjectId = (long)reader["ProjectId"];
                rtn.TaskId = (long)reader["TaskId"];
                rtn.ProjectType = reader["ProjectType"] != null && !(reader["ProjectType"] is DBNull) ? (int) reader["ProjectType"] : 0;
                rtn.SourceId = reader["rSourceId"] as string;
                rtn.Status = DataStatus.Original;
            }

            reader.Close();
            return rtn;
        }

        /// <summary>
        /// Returns null when no Query row has this id. Comments, Cwe, the two flags, IsCompiled,
        /// PackageId, QueryId and Severity must be non-NULL for the casts, while Name and Source
        /// may be NULL.
        /// </summary>
        private static SimpleQuery GetQuery(IDbConnection con, long pQueryId)
        {
            SimpleQuery rtn = null;
            string cmd = @"SELECT Query.Name qName, Query.QueryId qQueryId, Query.[Source] qSource,Query.DraftSource qDraftSource, 
                            Query.Cwe qCwe, Query.isExecutable qisExecutable, Query.isEncrypted qisEncrypted, 
                            Query.Comments qComments, Query.Severity qSeverity,
                            Query.PackageId  qPackageId, Query.IsCompiled qIsCompiled  From Query ";
            DbParameter param1 = database.GetDbParameter("@QueryId", System.Data.DbType.Int64, pQueryId);
            cmd += DBHelper.GetWhere(new[] { param1 });
            var reader = database.ExecuteCommandReturnReader(con, cmd, param1);
            if (reader.Read())
            {
                rtn = new SimpleQuery();
                rtn.Comments = (string)reader["qComments"];
                rtn.Cwe = (long)reader["qCwe"];
                rtn.IsEncrypted = (bool)reader["qisEncrypted"];
                rtn.IsExecutable = (bool)reader["qisExecutable"];
                rtn.Name = reader["qName"] as string;
                rtn.PackageId = (long)reader["qPackageId"];
                rtn.QueryId = (long)reader["qQueryId"];
                rtn.Severity = (int)reader["qSeverity"];
                rtn.IsComplied = (bool)reader["qIsCompiled"];
                rtn.Source = reader["qSource"] as string;
                rtn.Status = DataStatus.Original;
            }
            reader.Close();
            return rtn;

        }

        /// <summary>
        /// Produces a clause that starts with And, so it can follow any existing condition.
        /// Example: {3, 8} gives " And PathResults.Path_Id in (3,8) ". The ids are written into the
        /// SQL text as numbers rather than bound as parameters. The array must be non-empty, and
        /// every caller checks this before calling.
        /// </summary>
        private static string CreatePathCondition(IEnumerable<long> pathIds)
        {
            return " And PathResults.Path_Id in " + CreateGroup(pathIds) + " ";
        }

        /// <summary>
        /// Returns the ProjectId of a result, or -1 when no row exists. If the scalar's text does
        /// not parse as a long, TryParse writes 0 into rtn, so the caller gets 0 rather than -1.
        /// Errors are logged and wrapped in a new exception carrying the method name. Callers pass
        /// the project id on to DAL_ClassificationActions to build the similarity filter.
        /// </summary>
        private static long GetProjectByResultId(long pResltId)
        {
            long rtn = -1;
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    string cmd = @" SELECT ProjectId FROM ResultCollection WHERE Id = @Id";
                    var idParam = database.GetDbParameter("@Id", DbType.Int64, pResltId);
                    var res = database.ExecuteScalarReturnObject(con, cmd,
                        idParam);
                    if (res != null)
                    {
                        long.TryParse(res.ToString(), out rtn);
                    }
                    
                }
            }
            catch (Exception exp)
            {
                CxLogger.LogError(exp);
                throw new Exception("DAL_ResultActions.GetProjectByResultId", exp);
            }

            return rtn;
        }
        /// <summary>
        /// A language of 0 is replaced by 1033 before the query runs. Returns Id and Name pairs of
        /// the non-deprecated ResultState rows for that language; the casts need non-NULL Id and
        /// Name. When ExecuteCommandReturnReader returns null, the list stays empty.
        /// </summary>
        public static List<KeyValuePair<long, string>> GetResultStateList(int language)
        {
            if (language == 0)
                language = 1033;

            var rtn = new List<KeyValuePair<long, string>>();

            using (IDbConnection con = database.GetDBConnection())
            {
                string cmd = "SELECT * FROM ResultState WHERE is_deprecated = 0 AND LanguageId=@LanguageId";
                var languageParam = database.GetDbParameter("@LanguageId", DbType.Int32, language);
                var reader = database.ExecuteCommandReturnReader(con, cmd, languageParam);
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        rtn.Add(new KeyValuePair<long, string>((long)reader["Id"], (string)reader["Name"]));
                    }
                }
            }

            return rtn;
        }
        /// <summary>
        /// Returns the nodes of one path without Remarks, which is not selected, and without
        /// skipping rows whose file name is NULL. Rows come in reader order, since no ORDER BY is
        /// given. A failure is logged at debug level and the nodes read so far are returned.
        /// </summary>
        public static List<NodeResults> GetResultPath(long resultId, long pathId)
        {
            List<NodeResults> rtn = new List<NodeResults>();
            try
            {
                DbParameter[] parameters = new DbParameter[] {database.GetDbParameter("@resultId", System.Data.DbType.Int64, resultId),
                                                              database.GetDbParameter("@pathId", System.Data.DbType.Int64, pathId) };
                using (IDbConnection con = database.GetDBConnection())
                {
                    var reader = database.ExecuteCommandReturnReader(con, "SELECT NodeResults.Id nId, NodeResults.Path_Id nPath_Id, NodeResults.Node_Id nNode_Id, " +
                                                                          " NodeResults.Full_Name nFull_Name, NodeResults.Short_Name nShort_Name, NodeResults.File_Name nFile_Name, " +
                                                                          " NodeResults.Line nLine, NodeResults.Col nColumn, NodeResults.Length nLength, NodeResults.DOM_Id, NodeResults.Method_Line " +
                                                                          " FROM NodeResults WHERE NodeResults.Id = @resultId AND NodeResults.Path_Id = @pathId", parameters);

                    while (reader.Read())
                    {
                        rtn.Add(new NodeResults()
                        {
                            Status = DataStatus.Original,
                            Id = (long)reader["nId"],
                            Path_Id = (long)reader["nPath_Id"],
                            Column = (int)reader["nColumn"],
                            File_Name = reader["nFile_Name"] as string,
                            Full_Name = reader["nFull_Name"] as string,
                            Length = (int)reader["nLength"],
                            Line = (int)reader["nLine"],
                            Node_Id = (long)reader["nNode_Id"],
                            Short_Name = reader["nShort_Name"] as string,
                            DOM_Id = (long)reader["DOM_Id"],
                            Method_Line = (int)reader["Method_Line"]
                        });
                    }

                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogDebugMessage("Failed to retrieve path nodes. Result id {0}, Path id {1} : {2}", resultId, pathId, ex);
            }

            return rtn;
        }
        #endregion Private Methods
    }
}
