/*
 * Reads and writes result classification labels with parameterized T-SQL over connections from the
 * database that DBFactory builds. Adding a value appends a numbered detail row under a label,
 * creating the label first if needed and stamping it with the path's similarity hash. Reads treat
 * the highest SeqID as a label's value: GetDisabledResults uses this to collect hashes labelled
 * '1', and GetSimilarityIdsAsString turns those into a SQL filter. Removal goes through
 * RemoveLabels, which deletes detail rows before their labels. Exceptions that reach these methods
 * are logged and rethrown wrapped, with the method name as the message.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Belvelio.DataTypes;
using Belvelio.SolviNix;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// Static data access for result classifications: a label (Results_Labels) on one path of a
    /// result, or on every path with the same similarity hash in the project, and its history of
    /// values (Results_Label_Details, the highest SeqID being the current one).
    /// </summary>
    public static class DAL_ClassificationActions
    {
        /// <summary>
        /// Shared by all methods and set once by the static constructor. If DBFactory.GetDB fails,
        /// for example because CxDataBase is not configured, the error surfaces as a
        /// TypeInitializationException on first use of the class, and on every later use.
        /// </summary>
        static IDataBase database;

        static DAL_ClassificationActions()
        {
            database = DBFactory.GetDB();
        }

        /// <summary>
        /// Similarity hashes of the project's paths whose current state label is '1' (false positive).
        /// </summary>
        public static ArrayList GetDisabledResults(long projectId)
        {
            ArrayList hashes = new ArrayList();
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    // The correlated MAX(SeqID) subquery keeps only each label's latest detail
                    // row. A label whose newest value is not '1' is therefore skipped even if an
                    // older value was '1'. DISTINCT lists each hash once, even when several
                    // results share it. Data is cast to nvarchar before it is compared with '1'.
                    string sql = " SELECT DISTINCT [Results_Labels].[SimilarityId] FROM [Results_Labels] " +
                                 " INNER JOIN [ResultCollection] ON [ResultCollection].[Id] = [Results_Labels].[ResultId] " +
                                 " INNER JOIN [Results_Label_Details] ON [Results_Label_Details].[ID] = [Results_Labels].[ID] " +
                                 " WHERE [ResultCollection].[ProjectId] = @ProjectId AND [Results_Labels].[LabelType] = @LabelType " +
                                 " AND [Results_Label_Details].[SeqID] = (SELECT MAX(SeqID) FROM [Results_Label_Details] WHERE [Results_Label_Details].[ID] = [Results_Labels].[ID]) " +
                                 " AND CAST([Results_Label_Details].[Data] AS nvarchar) = '1' ";
                    using (DbDataReader reader = database.ExecuteCommandReturnReader(con, sql,
                        database.GetDbParameter("@ProjectId", DbType.Int64, projectId),
                        database.GetDbParameter("@LabelType", DbType.Int32, (int)ResultLabelTypeEnum.State)))
                    {
                        while (reader.Read())
                        {
                            // The unboxing cast needs a non-null bigint SimilarityId. Any other
                            // type throws InvalidCastException, which the catch below wraps.
                            hashes.Add((long)reader["SimilarityId"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_ClassificationActions.GetDisabledResults", ex);
            }
            return hashes;
        }

        /// <summary>
        /// A condition on PathResults that leaves out the project's disabled paths: empty when there
        /// are none, else " AND PathResults.Similarity_Hash NOT IN (...)".
        /// </summary>
        public static string GetSimilarityIdsAsString(long projectId)
        {
            ArrayList hashes = GetDisabledResults(projectId);
            // With no hashes this returns no condition at all, since "NOT IN ()" is not valid SQL.
            if (hashes.Count == 0)
            {
                return string.Empty;
            }
            // Hashes 5 and 9 give " AND PathResults.Similarity_Hash NOT IN (5,9) ". The values are
            // longs read back from the database and written into the text with ToString.
            return " AND PathResults.Similarity_Hash NOT IN (" + string.Join(",", hashes.ToArray()) + ") ";
        }

        /// <summary>
        /// Adds a value to the label of the given type on the path, creating the label on first use.
        /// </summary>
        public static void AddClassification(int labelType, long resultId, long pathId, ResultClassificationDetails details)
        {
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    // The same three parameters serve both the lookup and the insert. This works
                    // because SQLServerDB clears each command's parameter list after running it.
                    DbParameter[] key = GetKey(labelType, resultId, pathId);
                    object id = database.ExecuteScalarReturnObject(con,
                        " SELECT [ID] FROM [Results_Labels] WHERE [ResultId] = @ResultId AND [PathID] = @PathID AND [LabelType] = @LabelType ", key);
                    // ExecuteScalar gives null when no label row exists yet for this result, path
                    // and type.
                    if (id == null)
                    {
                        // INSERT ... SELECT copies the path's Similarity_Hash into SimilarityId,
                        // which is how labels are later found by hash. If no PathResults row
                        // matches, nothing is inserted and SCOPE_IDENTITY is NULL, so the identity
                        // conversion throws and the catch wraps the error.
                        id = database.ExecuteCommandReturnIdentity(con,
                            " INSERT INTO [Results_Labels] ([ResultId], [PathID], [SimilarityId], [LabelType]) " +
                            " SELECT @ResultId, @PathID, [Similarity_Hash], @LabelType FROM [PathResults] WHERE [Id] = @ResultId AND [Path_Id] = @PathID ",
                            key);
                    }
                    DbParameter idParam = database.GetDbParameter("@ID", DbType.Int64, Convert.ToInt64(id));
                    // MAX over no rows still returns one row holding NULL, which arrives here as
                    // DBNull.Value.
                    object seq = database.ExecuteScalarReturnObject(con, " SELECT MAX([SeqID]) FROM [Results_Label_Details] WHERE [ID] = @ID ", idParam);
                    // SeqID is 1 for a label's first value and otherwise one above the highest.
                    // With SeqIDs 1 and 2 present, the new row gets 3 and becomes the current
                    // value. DateCreated takes the local clock of the machine running this code.
                    database.ExecuteCommand(con,
                        " INSERT INTO [Results_Label_Details] ([ID], [SeqID], [DateCreated], [CreatedBy], [Data], [Remarks]) " +
                        " VALUES (@ID, @SeqID, @DateCreated, @CreatedBy, @Data, @Remarks) ",
                        idParam,
                        database.GetDbParameter("@SeqID", DbType.Int64, seq == null || seq == DBNull.Value ? 1 : Convert.ToInt64(seq) + 1),
                        database.GetDbParameter("@DateCreated", DbType.DateTime, DateTime.Now),
                        database.GetDbParameter("@CreatedBy", DbType.String, details.CreatedBy),
                        database.GetDbParameter("@Data", DbType.String, details.Data),
                        database.GetDbParameter("@Remarks", DbType.String, details.Remarks));
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_ClassificationActions.AddClassification", ex);
            }
        }

        /// <summary>
        /// Removes the label of the given type from the path and from the project's paths that share
        /// its similarity hash.
        /// </summary>
        public static void RemoveClassification(ResultLabelTypeEnum labelType, long resultId, long pathId, ResultClassificationDetails details, string user, long projectId)
        {
            // Matches the path's own label, plus any label of this type whose SimilarityId equals
            // the path's Similarity_Hash and whose result belongs to projectId. Clearing one path
            // therefore clears the same finding across the project's results.
            string labels = " SELECT [Results_Labels].[ID] FROM [Results_Labels] WHERE [LabelType] = @LabelType AND " +
                            " (([ResultId] = @ResultId AND [PathID] = @PathID) OR ([SimilarityId] = (SELECT [Similarity_Hash] FROM [PathResults] WHERE [Id] = @ResultId AND [Path_Id] = @PathID) " +
                            " AND [ResultId] IN (SELECT [Id] FROM [ResultCollection] WHERE [ProjectId] = @ProjectId))) ";
            RemoveLabels(labels, "DAL_ClassificationActions.RemoveClassification", projectId, GetKey((int)labelType, resultId, pathId));
        }

        /// <summary>
        /// Removes every label of the given type from the project's results.
        /// </summary>
        public static void RemoveAllProjectClassifications(long projectId, ResultLabelTypeEnum labelType, string user)
        {
            string labels = " SELECT [Results_Labels].[ID] FROM [Results_Labels] WHERE [LabelType] = @LabelType " +
                            " AND [ResultId] IN (SELECT [Id] FROM [ResultCollection] WHERE [ProjectId] = @ProjectId) ";
            // This query uses only @LabelType and @ProjectId. The zero result and path ids just
            // fill the three-parameter key that RemoveLabels expects.
            RemoveLabels(labels, "DAL_ClassificationActions.RemoveAllProjectClassifications", projectId, GetKey((int)labelType, 0, 0));
        }

        private static void RemoveLabels(string labels, string method, long projectId, DbParameter[] key)
        {
            try
            {
                // One array holds the key plus @ProjectId, and both DELETE commands reuse it.
                DbParameter[] parameters = new DbParameter[key.Length + 1];
                key.CopyTo(parameters, 0);
                parameters[key.Length] = database.GetDbParameter("@ProjectId", DbType.Int64, projectId);
                using (IDbConnection con = database.GetDBConnection())
                {
                    // Details must be deleted first. The IN subquery reads Results_Labels, so
                    // deleting the labels first would leave their detail rows unmatched.
                    database.ExecuteCommand(con, " DELETE FROM [Results_Label_Details] WHERE [ID] IN (" + labels + ") ", parameters);
                    database.ExecuteCommand(con, " DELETE FROM [Results_Labels] WHERE [ID] IN (" + labels + ") ", parameters);
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception(method, ex);
            }
        }

        private static DbParameter[] GetKey(int labelType, long resultId, long pathId)
        {
            return new DbParameter[]
                       {
                           database.GetDbParameter("@LabelType", DbType.Int32, labelType),
                           database.GetDbParameter("@ResultId", DbType.Int64, resultId),
                           database.GetDbParameter("@PathID", DbType.Int64, pathId)
                       };
        }
    }
}
