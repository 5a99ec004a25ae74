/*
 * Loads every row of the Query table into SimpleQuery objects keyed by QueryId. It reads over one
 * connection and one data reader, and both are disposed before the dictionary is returned. Errors
 * are logged and rethrown wrapped, with the method name as the message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Belvelio.DataTypes;
using Belvelio.SolviNix;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// Static data access for the query library (Query).
    /// </summary>
    public static class DAL_QueryActions
    {
        /// <summary>
        /// Set once by the static constructor from DBFactory.GetDB.
        /// </summary>
        static IDataBase database;

        static DAL_QueryActions()
        {
            database = DBFactory.GetDB();
        }

        /// <summary>
        /// Every query keyed by its id; with excludeSource the Source and DraftSource texts are not read.
        /// </summary>
        public static IDictionary<long, SimpleQuery> ReadSimpleQueryList(bool excludeSource)
        {
            IDictionary<long, SimpleQuery> queries = new Dictionary<long, SimpleQuery>();
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    // With excludeSource the SELECT returns nine columns. Otherwise it returns
                    // eleven, with Source and DraftSource last.
                    string sql = " SELECT [QueryId], [Name], [Cwe], [isExecutable], [isEncrypted], [Comments], [Severity], [IsCompiled], [PackageId]" +
                                 (excludeSource ? "" : ", [Source], [DraftSource]") + " FROM [Query] ";
                    using (DbDataReader reader = database.ExecuteCommandReturnReader(con, sql))
                    {
                        while (reader.Read())
                        {
                            // Nullable columns are read through as-casts. A DBNull Name or
                            // Comments becomes null, and a DBNull (or differently typed) Cwe,
                            // Severity or PackageId becomes 0 via ??. QueryId, isExecutable,
                            // isEncrypted and IsCompiled use direct casts, so a DBNull in any of
                            // them throws and ends the whole load.
                            SimpleQuery query = new SimpleQuery
                                                    {
                                                        QueryId = (long)reader["QueryId"],
                                                        Name = reader["Name"] as string,
                                                        Cwe = reader["Cwe"] as long? ?? 0,
                                                        IsExecutable = (bool)reader["isExecutable"],
                                                        IsEncrypted = (bool)reader["isEncrypted"],
                                                        Comments = reader["Comments"] as string,
                                                        Severity = reader["Severity"] as int? ?? 0,
                                                        IsComplied = (bool)reader["IsCompiled"],
                                                        PackageId = reader["PackageId"] as long? ?? 0
                                                    };
                            // When the source columns are excluded they are absent from the
                            // reader, and indexing them would throw.
                            if (!excludeSource)
                            {
                                query.Source = reader["Source"] as string;
                                query.DraftSource = reader["DraftSource"] as string;
                            }
                            // The indexer overwrites, so a repeated QueryId keeps the last row
                            // read instead of throwing as Add would.
                            queries[query.QueryId] = query;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_QueryActions.ReadSimpleQueryList", ex);
            }
            return queries;
        }
    }
}
