/*
 * Reads stored scan results to work out which paths, queries and files an incremental scan has to
 * revisit. getPathsOfFiles turns changed source files into the integer path ids that cross them.
 * Those boxed ints are the element type that getQueriesOfPaths and getFilesClosureByPaths iterate.
 * getClosureByAuxiliaryQuery widens a file list through one auxiliary query's paths, and its query
 * id can come from getAuxiliaryQueriesIds. The remaining methods read a scan's path endpoints and
 * files, and the generic-query extension tables. Every method opens its own connection from the
 * shared static database object, closes it in a finally block, and returns an empty or partial
 * collection rather than throwing when a query fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Collections;
using System.Data.Common;
using Belvelio.SolviNix;
using System.Data.SqlClient;
using System.Collections.Specialized;

namespace Belvelio.RalraTia
{
    /// <summary> 
    /// Summary description for the Data access objects that deals with the incremental scan project builder business objects. 
    /// </summary>
    public class DAL_IncrementalScanProjectBuilder
    {
        /// <summary>
        /// Created once, when the type is first used, and shared by all instances. Each method asks
        /// it for a fresh connection, so no connection stays open between calls.
        /// </summary>
        private static readonly IDataBase database = DBFactory.GetDB();
        private String _dataSource;
        private String _userName;
        private String _userPassword;
        private Dictionary<string, long> _specialQueries;

        /// <summary>
        /// Maps auxiliary query names to their ids. The WHERE clause admits only 'FindInheritance',
        /// so the result holds at most that one key, and is empty when the row is absent or the
        /// read fails. Unlike the other methods here, failures are written to the log instead of
        /// being dropped silently.
        /// </summary>
        public Dictionary<string, long> getAuxiliaryQueriesIds()
        {
            Dictionary<string, long> specialQueriesIds = new Dictionary<string, long>();
            try
            {
                CxLogger.LogDebugMessage("DAL_IncrementalScanProjectBuilder.getAuxiliaryQueriesIds.Entrance");
                using (IDbConnection conn = database.GetDBConnection())
                {
                    conn.Open();
                    try
                    {
                        string statement = @"
                            SELECT 
                                    [Auxiliary_Query].[Name], 
                                    [Auxiliary_Query].[QueryId] 
                            FROM 
                                    [Auxiliary_Query]
                            WHERE 
                                    [Auxiliary_Query].[Name] in ('FindInheritance')";

                        DbDataReader myReader = database.ExecuteCommandReturnReader(conn, statement);
                        while ((myReader != null) && myReader.Read())
                        {
                            try
                            {
                                // Assigning through the indexer means a second row with the same
                                // name overwrites the first instead of throwing. A QueryId that
                                // does not parse as long is logged and that row is skipped, while
                                // reading goes on with the next row.
                                specialQueriesIds[myReader["Name"].ToString()] = long.Parse(myReader["QueryId"].ToString());
                            }
                            catch (Exception ex)
                            {
                                CxLogger.LogError(ex);
                            }
                        }
                        if (myReader != null)
                        {
                            myReader.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        CxLogger.LogError(ex);
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
            return specialQueriesIds;
        }


        /// <summary>
        /// Returns the distinct result path ids, as boxed ints in first-seen order, whose nodes lie
        /// in any of the changed files for the given project and source. One query runs per file on
        /// the same open connection. SQL DISTINCT only removes repeats within one file's rows, so
        /// the HashSet removes ids shared between files. Any exception ends the work silently and
        /// returns the ids gathered so far.
        /// </summary>
        public ArrayList getPathsOfFiles(long projectId, String SourceId, ArrayList changedFiles)
        {
            ArrayList paths = new ArrayList();
            try
            {
                CxLogger.LogDebugMessage("DAL_IncrementalScanProjectBuilder.getPathsOfFiles.Entrance");
                using (IDbConnection conn = database.GetDBConnection())
                {
                    conn.Open();
                    try
                    {
                        string statement =
                                   @" SELECT  
                                            distinct [NodeResults].[Path_Id]     
                                   FROM     [ResultCollection]
                                            INNER JOIN 
                                            [NodeResults] ON [NodeResults].[Id] = [ResultCollection].[Id] 
                                   WHERE    [NodeResults].[File_Name] = @sourceFile 
                                    AND     [ResultCollection].[projectId] = @projectId 
                                    AND     [ResultCollection].[SourceId] = @SourceId ";

                        //verify all changed files
                        HashSet<int> uniquePaths = new HashSet<int>();
                        // Each element is cast to string. A list holding another type throws here,
                        // and the method then returns the ids collected up to that point.
                        foreach (string sourceFile in changedFiles)
                        {
                            DbParameter[] parameters = new DbParameter[3];
                            // The lookup compares File_Name with a backslash plus the given name,
                            // so a changed file given as src\a.cs matches only a stored File_Name
                            // of \src\a.cs.
                            parameters[0] = database.GetDbParameter("@sourceFile", DbType.String, "\\" + sourceFile);
                            parameters[1] = database.GetDbParameter("@projectId", DbType.Int64, projectId);
                            parameters[2] = database.GetDbParameter("@SourceId", DbType.String, SourceId);
                           
                            DbDataReader reader = database.ExecuteCommandReturnReader(conn, statement, parameters);
                            while ((reader != null) && reader.Read())
                            {
                                // Path_Id is parsed as int. A value outside int range throws and
                                // ends the whole method with the ids found so far.
                                int pathId = int.Parse(reader["Path_Id"].ToString());
                                if (!uniquePaths.Contains(pathId))
                                {
                                    uniquePaths.Add(pathId);
                                    paths.Add(pathId);
                                }
                            }
                            // Each reader is closed before the next file's query runs on the same
                            // connection, which a SQL Server connection without multiple active
                            // result sets requires.
                            reader.Close();
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception) { }
            return paths;
        }



        /// <summary>
        /// Collects the distinct query ids whose path results include any of the given path ids for
        /// this project and source, in first-seen order. Elements of paths are unboxed as int, the
        /// form getPathsOfFiles returns, and each path costs one query. A row whose query_id fails
        /// to parse as int is skipped on its own. Any other failure stops the loop and returns the
        /// ids found so far.
        /// </summary>
        public ArrayList getQueriesOfPaths(long ProjectId, String SourceId, ArrayList paths)
        {
            ArrayList queryIds = new ArrayList();
            try
            {
                CxLogger.LogDebugMessage("DAL_IncrementalScanProjectBuilder.getQueriesOfPaths.Entrance" ,SourceId);
                using (IDbConnection conn = database.GetDBConnection())
                {
                    conn.Open();
                    try
                    {
                        /*
                         * get list of queries for path
                         */
                        string statement =
                                   @" SELECT  
                                            distinct [PathResults].[query_id]     
                                    FROM     [ResultCollection]
                                            INNER JOIN 
                                            [PathResults] ON [PathResults].[Id] = [ResultCollection].[Id] 
                                            INNER JOIN 
                                            [NodeResults] ON [NodeResults].[Id] = [ResultCollection].[Id] 
                                   WHERE   [ResultCollection].[projectId] = @ProjectId 
                                   AND     [ResultCollection].[SourceId] = @SourceId 
                                   AND     [PathResults].[path_id] = @pathId";

                        // Shared across all paths, so a query reached through several paths
                        // appears only once. For example, paths 4 and 9 that both yield query 17
                        // give [17].
                        HashSet<int> uniqueQueries = new HashSet<int>();
                        foreach (int pathId in paths)
                        {
                            DbParameter[] parameters = new DbParameter[3];
                            parameters[0] = database.GetDbParameter("@pathId", DbType.Int64, pathId);
                            parameters[1] = database.GetDbParameter("@ProjectId", DbType.Int64, ProjectId);
                            parameters[2] = database.GetDbParameter("@SourceId", DbType.String, SourceId);

                            DbDataReader reader = database.ExecuteCommandReturnReader(conn, statement, parameters);
                            while ((reader != null) && reader.Read())
                            {
                                try
                                {
                                    int queryId = int.Parse(reader["query_id"].ToString());
                                    if (!uniqueQueries.Contains(queryId))
                                    {
                                        uniqueQueries.Add(queryId);
                                        queryIds.Add(queryId);
                                    }
                                }
                                catch (Exception) { }
                            }
                            reader.Close();
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception e)
            {
            }
            return queryIds;
        }

        /// <summary>
        /// Lists every distinct file touched by any node of the given paths within this project and
        /// source, so the result covers all files on those paths. Names are returned as stored,
        /// including the leading backslash that getPathsOfFiles adds for its lookup. SQL DISTINCT
        /// works per path only, so existingResults removes repeats across paths while keeping
        /// first-seen order.
        /// </summary>
        public ArrayList getFilesClosureByPaths(long projectId, string sourceId, ArrayList affectedPaths)
        {
            ArrayList closureFiles = new ArrayList();
            //hashset for fast search ("Contains" in O(1))
            HashSet<string> existingResults = new HashSet<string>();
            try
            {
                CxLogger.LogDebugMessage("DAL_IncrementalScanProjectBuilder.getFilesClosureByPaths.Entrance", sourceId);
                using (IDbConnection conn = database.GetDBConnection())
                {
                    conn.Open();
                    try
                    {
                        /*
                         * get list of files for path
                         */
                        string statement =
                                   @" SELECT  
                                            distinct [NodeResults].[File_Name]     
                                   FROM     [ResultCollection]
                                            INNER JOIN 
                                            [NodeResults] ON [NodeResults].[Id] = [ResultCollection].[Id]                                             
                                   WHERE    [NodeResults].[path_id] = @pathId 
                                    AND     [ResultCollection].[projectId] = @projectId 
                                    AND     [ResultCollection].[SourceId] = @SourceId ";

                        // Elements must be boxed ints. Another type throws on unboxing, and the
                        // files gathered so far are returned.
                        foreach (int pathId in affectedPaths)
                        {
                            DbParameter[] parameters = new DbParameter[3];
                            parameters[0] = database.GetDbParameter("@pathId", DbType.Int64, pathId);
                            parameters[1] = database.GetDbParameter("@projectId", DbType.Int64, projectId);
                            parameters[2] = database.GetDbParameter("@SourceId", DbType.String, sourceId);

                            DbDataReader reader = database.ExecuteCommandReturnReader(conn, statement, parameters);
                            while ((reader != null) && reader.Read())
                            {
                                string fileName = reader["File_Name"].ToString();
                                if (!existingResults.Contains(fileName))
                                {
                                    closureFiles.Add(fileName);
                                    existingResults.Add(fileName);
                                }
                            }
                            reader.Close();
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception e)
            {
            }
            return closureFiles;
        }

        /* 
         * Incremental Scan method - private query selection responsibility.
         */
        public ArrayList getClosureByAuxiliaryQuery(long ProjectId ,string sourceId ,ArrayList pathFiles, long auxiliaryQueryId)
        {
            // Holds the files reached through the auxiliary query's paths. For one input file, the
            // subquery finds the paths of the given auxiliary query that pass through that file.
            // The outer query then returns every file on those paths for this project and source.
            ArrayList closureFiles = new ArrayList();
            try
            {
                CxLogger.LogDebugMessage("DAL_IncrementalScanProjectBuilder.getClosureByAuxiliaryQuery.Entrance");
                using (IDbConnection conn = database.GetDBConnection())
                {
                    conn.Open();
                    try
                    {
                        /* 
                         * get list of file which included in changed input file 
                         */
                        string statement =
                                   @" SELECT  
                                            distinct [Auxiliary_NodeResults].[File_Name]     
                                   FROM 
                                            [Auxiliary_NodeResults],
                                            [Auxiliary_ResultCollection]
                                   WHERE    
                                            [Auxiliary_ResultCollection].[ProjectId] = @ProjectId 
                                    AND     [Auxiliary_NodeResults].[Id] =  [Auxiliary_ResultCollection].[Id] 
                                    AND     [Auxiliary_ResultCollection].[ProjectId] = @ProjectId
                                    AND     [Auxiliary_ResultCollection].[sourceId] = @sourceId                              
                                    AND     [Auxiliary_NodeResults].[Path_Id] in 
                                        (   SELECT 
                                                    distinct [Auxiliary_NodeResults].[Path_Id]
                                            FROM
                                                    [Auxiliary_NodeResults], 
                                                    [Auxiliary_ResultCollection],
                                                    [Auxiliary_PathResults] 
                                            WHERE
                                                    [Auxiliary_NodeResults].[Id] =  [Auxiliary_ResultCollection].[Id]
                                                AND [Auxiliary_PathResults].[Id] =  [Auxiliary_ResultCollection].[Id]
                                                AND [Auxiliary_PathResults].[Query_Id] = @queryName
                                                AND [Auxiliary_NodeResults].[Path_Id] = [Auxiliary_NodeResults].[Path_Id]
                                                AND [Auxiliary_NodeResults].[File_Name] = @fileName
                                                AND [Auxiliary_ResultCollection].[ProjectId] = @ProjectId
                                                AND [Auxiliary_ResultCollection].[sourceId] = @sourceId
                                        )";

                        // Each input file is added here as its turn comes, so it never comes back
                        // as a result of its own query. Example: with inputs [A, B], A's query
                        // returns A and C, and B's returns B, C and D; the result is [C, D]. A
                        // file returned for an earlier input that is also a later input stays in
                        // the result, because it was added before its own turn.
                        HashSet<string> addedFiles = new HashSet<string>();
                        //verify all changed files
                        foreach (string sourceFile in pathFiles)
                        {
                            DbParameter[] parameters = new DbParameter[4];
                            // The file name is matched exactly as given, with no backslash added,
                            // so it expects names in the stored File_Name form, such as those
                            // getFilesClosureByPaths returns.
                            parameters[0] = database.GetDbParameter("@fileName", DbType.String, sourceFile);
                            parameters[1] = database.GetDbParameter("@ProjectId", DbType.Int64, ProjectId);
                            // The id is bound as Int64 and compared with
                            // Auxiliary_PathResults.Query_Id. It can come from the dictionary that
                            // getAuxiliaryQueriesIds returns.
                            parameters[2] = database.GetDbParameter("@queryName", DbType.Int64, auxiliaryQueryId);
                            parameters[3] = database.GetDbParameter("@SourceId", DbType.String, sourceId);

                            DbDataReader reader = database.ExecuteCommandReturnReader(conn, statement, parameters);
                            addedFiles.Add(sourceFile);
                            while ((reader != null) && reader.Read())
                            {
                                try
                                {
                                    string fileName = reader["File_Name"].ToString();
                                    if (!addedFiles.Contains(fileName))
                                    {
                                        closureFiles.Add(fileName);
                                        addedFiles.Add(fileName);
                                    }
                                }
                                catch (Exception) { }
                            }
                            reader.Close();
                        }
                    }
                    catch (Exception e)
                    {
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception e)
            {
            }
            return closureFiles;
        }

        /// <summary>
        /// Reads, for one scan, the first and last node of each result path and groups them by
        /// query. Keys take the form 'queryId;Start' or 'queryId;End', and values the form
        /// 'File_Name;Full_Name'. A NameValueCollection keeps several values under one key, so the
        /// paths of one query accumulate under the same key. When queryIds is null or empty, every
        /// query of the scan is returned.
        /// </summary>
        public NameValueCollection getAdditionalGeneralResults(long scanId, ArrayList queryIds)
        {
            NameValueCollection scanQueriesAdditionalResults = new NameValueCollection();
            //hashset for fast search ("Contains" in O(1))
            HashSet<string> existingResults = new HashSet<string>();
            //short list of query ids to used in query
            StringBuilder shortInputQueries = new StringBuilder();
            try
            {
                CxLogger.LogDebugMessage("DAL_IncrementalScanProjectBuilder.getAdditionalGeneralResults.Entrance", scanId);
                using (IDbConnection conn = database.GetDBConnection())
                {
                    conn.Open();
                    try
                    {
                        /* Select all simulated results from server database */
                        DbParameter[] parameters = new DbParameter[1];

                        parameters[0] = database.GetDbParameter("@scanId", DbType.Int64, scanId);

                        /*
                         * Create short list of query Ids, instead:
                         *  'Create A table for List' and checking "AND [PathResults].[Query_Id] in (SELECT   La.Id as QueryId FROM [List.QueryID] AS La)"
                         */

                        bool isFirst = true;
                        // The query filter is written into the SQL text instead of being bound.
                        // Only ids that parse as long are appended, so nothing but numbers reaches
                        // the statement. Example: ["12", "x", "7"] yields ' QueryId in  ( 12,7 )
                        // AND '.
                        if (queryIds != null && queryIds.Count > 0)
                        {
                            shortInputQueries.Append(" QueryId in  ( ");
                            // Elements are cast to String, so the list must hold strings, such as
                            // those from getQueriesForExtensions. An int element throws here, and
                            // the method then returns an empty collection.
                            foreach (String queryId in queryIds)
                            {
                                long parsedQueryId;
                                if (!long.TryParse(queryId, out parsedQueryId))
                                {
                                    continue;
                                }
                                if (!isFirst)
                                {
                                    shortInputQueries.Append(",");
                                }
                                isFirst = false;
                                shortInputQueries.Append(parsedQueryId);
                            }

                            shortInputQueries.Append(" ) AND ");
                        }
                        else
                        {
                            // The single space keeps the outer WHERE clause valid when no filter
                            // is given, leaving only the node condition.
                            shortInputQueries.Append(" ");
                        }

                        // The inner select pairs each path result of the scan with its nodes. The
                        // outer filter keeps node 1 and the node with the largest Node_Id on the
                        // same path, which are the start and end of that path.
                        string statement =
                                   @"SELECT * FROM (SELECT  
                                            [PathResults].[Query_Id] as QueryId,
                                            [NodeResults].[Node_Id] as NodeId,
                                            [NodeResults].[File_Name],
                                            [NodeResults].[Full_Name],
                                            [NodeResults].[Path_Id] as PathId    
                                   FROM 
                                            [PathResults]
                                   INNER JOIN [NodeResults] ON [NodeResults].[Path_Id] = [PathResults].[Path_Id]AND
                                              [NodeResults].[Id] = [PathResults].[Id]
                                   WHERE    
                                            [PathResults].[Id] = @scanId ) DATATABLE
                                    
                                            WHERE
                                                    
                                                " + shortInputQueries.ToString() + @" 
                                        
                                    
                                        (   NodeId = 1 or
                                            NodeId in 
                                            (
                                                SELECT 
                                                        MAX ([nr].[Node_Id])
                                                FROM
                                                        [NodeResults] nr
                                                WHERE
                                                        nr.[Id] = @scanId
                                                    AND nr.[Path_Id] = DATATABLE.PathId
                                            )
                                        )";

                        DbDataReader reader = database.ExecuteCommandReturnReader(conn, statement, parameters);
                        while ((reader != null) && reader.Read())
                        {
                            try
                            {
                                long queryId = long.Parse(reader["QueryId"].ToString());
                                long nodeId = long.Parse(reader["NodeId"].ToString());
                                // Node 1 is labelled Start and any other kept node End. A path
                                // with one node has only node 1, so it yields only a Start entry.
                                // Example: query 42 has a path with nodes 1 to 5, node 1 in a.cs
                                // at Foo and node 5 in b.cs at Bar. This gives '42;Start' with
                                // 'a.cs;Foo' and '42;End' with 'b.cs;Bar'.
                                String key = queryId + ";" + (nodeId == 1 ? "Start" : "End");
                                String value = reader["File_Name"].ToString() + ";" + reader["Full_Name"].ToString();
                                
                                // Duplicates are checked on key and value together. Two paths of
                                // one query that start at the same file and name add a single
                                // entry, while different starts under the same key are all kept.
                                string checkDup = key + ";" + value;

                                if (!existingResults.Contains(checkDup))
                                {
                                    scanQueriesAdditionalResults.Add(key, value);
                                    existingResults.Add(checkDup);
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                    catch (Exception e)
                    {
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception e)
            {
            }
            return scanQueriesAdditionalResults;

        }

        /// <summary>
        /// Lists the distinct File_Name values of every result node stored for the scan, matching
        /// NodeResults.Id against scanId, in the order the rows arrive. A row that fails to read is
        /// skipped, and any other failure returns what was gathered so far.
        /// </summary>
        public ArrayList getFilesOfProjectResults(long scanId)
        {
            ArrayList changedFiles = new ArrayList();
            try
            {
                CxLogger.LogDebugMessage("DAL_IncrementalScanProjectBuilder.getFilesOfProjectResults.Entrance", scanId);
                using (IDbConnection conn = database.GetDBConnection())
                {
                    conn.Open();
                    try
                    {
                        DbParameter[] parameters = new DbParameter[1];
                        parameters[0] = database.GetDbParameter("@scanId", DbType.Int64, scanId);

                        HashSet<string> checkAddAlready = new HashSet<string>();
                        string statement =
                                   @" SELECT  
                                            distinct [NodeResults].[File_Name]
                                   FROM 
                                            [NodeResults] 
                                   WHERE    
                                            [NodeResults].[Id] = @scanId";
                        DbDataReader reader = database.ExecuteCommandReturnReader(conn, statement, parameters);
                        while ((reader != null) && reader.Read())
                        {
                            try
                            {
                                string fileName= reader["File_Name"].ToString();
                                if(!checkAddAlready.Contains(fileName))
                                {
                                    changedFiles.Add(fileName);
                                    checkAddAlready.Add(fileName);
                                }

                            }
                            catch (Exception) { }
                        }
                        reader.Close();
                    }
                    catch (Exception e)
                    {
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception e)
            {
            }
            return changedFiles;
        }

        /// <summary>
        /// Returns the distinct QueryId values in GenQueryExtResults for one language, as strings
        /// rather than numbers. That string form is what getAdditionalGeneralResults casts its
        /// queryIds elements to. No order is requested, so the order is whatever the database
        /// returns.
        /// </summary>
        public ArrayList getQueriesForExtensions(int language)
        {
            ArrayList genQueriesExtensionsList = new ArrayList();
            try
            {
                CxLogger.LogDebugMessage("DAL_IncrementalScanProjectBuilder.getQueriesForExtensions.Entrance",language);
                using (IDbConnection conn = database.GetDBConnection())
                {
                    conn.Open();
                    try
                    {
                        DbParameter[] parameters = new DbParameter[1];
                        parameters[0] = database.GetDbParameter("@LanguageId", DbType.Int64, language);
                      
                        string statement =
                                   @" SELECT  
                                            distinct [GenQueryExtResults].[QueryId]
                                   FROM 
                                            [GenQueryExtResults] 
                                   WHERE    
                                            [GenQueryExtResults].[Language] = @LanguageId";
                        DbDataReader reader = database.ExecuteCommandReturnReader(conn, statement, parameters);
                        while ((reader != null) && reader.Read())
                        {
                            try
                            {
                                genQueriesExtensionsList.Add(reader["QueryId"].ToString());
                            }
                            catch (Exception) { }
                        }
                        reader.Close();
                    }
                    catch (Exception e)
                    {
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception e)
            {
            }
           
            return genQueriesExtensionsList;
        }

        /// <summary>
        /// Maps each GenQueryId to entries of the form 'QueryId;Start' or 'QueryId;End' for one
        /// language. Rows for the same GenQueryId accumulate under one key: GetValues returns them
        /// separately, while Get joins them with commas.
        /// </summary>
        public NameValueCollection getGenQueriesExtensions(int language)
        {
            NameValueCollection genQueriesExtensionsList = new NameValueCollection();
            try
            {
                CxLogger.LogDebugMessage("DAL_IncrementalScanProjectBuilder.getGenQueriesExtensions.Entrance", language);
                using (IDbConnection conn = database.GetDBConnection())
                {
                    conn.Open();
                    try
                    {
                        DbParameter[] parameters = new DbParameter[1];
                        parameters[0] = database.GetDbParameter("@LanguageId", DbType.Int64, language);
                     
                        string statement =
                                   @" SELECT  
                                            [GenQueryExtResults].[GenQueryId],
                                            [GenQueryExtResults].[QueryId],
                                            [GenQueryExtResults].[Position]
                                   FROM 
                                            [GenQueryExtResults] 
                                   WHERE    
                                            [GenQueryExtResults].[Language] = @LanguageId";
                        DbDataReader reader = database.ExecuteCommandReturnReader(conn, statement, parameters);
                        while ((reader != null) && reader.Read())
                        {
                            try
                            {
                                // Only a Position whose text is exactly "1" means Start. Every
                                // other value, including 2 or a DBNull that renders as an empty
                                // string, maps to End. Example: QueryId 55 at Position 1 gives
                                // '55;Start'.
                                String queryIdAndPosition = reader["QueryId"].ToString() + ";" + (reader["Position"].ToString() == "1" ? "Start" : "End");
                                genQueriesExtensionsList.Add(reader["GenQueryId"].ToString(), queryIdAndPosition);

                            }
                            catch (Exception) { }
                        }
                        reader.Close();
                    }
                    catch (Exception e)
                    {
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception e)
            {
            }

            return genQueriesExtensionsList;
        }

        /// <summary>
        /// Builds a lookup of query names for one package, indexed directly by QueryId, so element
        /// [id] holds that query's name and unused slots stay null. The array has a fixed 2000
        /// slots. A row whose id is negative or 2000 or more fails the assignment and is skipped by
        /// the per-row catch, and so is a QueryId that does not parse as long.
        /// </summary>
        public String[] getGenQueries(long qrPackageId)
        {
            String[] genQueriesExtensionsList = new String[2000];
            try
            {
                CxLogger.LogDebugMessage("DAL_IncrementalScanProjectBuilder.getGenQueries.Entrance", qrPackageId);
                using (IDbConnection conn = database.GetDBConnection())
                {
                    conn.Open();
                    try
                    {
                        DbParameter[] parameters = new DbParameter[1];
                        parameters[0] = database.GetDbParameter("@PackageId", DbType.Int64, qrPackageId);

                        string statement =
                                   @" SELECT  
                                            [Query].[QueryId],
                                            [Query].[Name]
                                   FROM 
                                            [Query] 
                                   WHERE    
                                            [Query].[PackageId] = @PackageId";
                        DbDataReader reader = database.ExecuteCommandReturnReader(conn, statement, parameters);
                        while ((reader != null) && reader.Read())
                        {
                            try
                            {

                                long queryId = long.Parse(reader["QueryId"].ToString());
                                genQueriesExtensionsList[queryId] = reader["Name"].ToString();

                            }
                            catch (Exception) { }
                        }
                        reader.Close();
                    }
                    catch (Exception e)
                    {
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception e)
            {
            }

            return genQueriesExtensionsList;
        }
    }
}
