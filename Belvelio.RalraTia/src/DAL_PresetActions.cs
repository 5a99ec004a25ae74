/*
 * Reads and writes presets in the Presets table and their query links in the Preset_Details table,
 * all through one database handle obtained in the static constructor. Most reads join the two
 * tables with a LEFT OUTER JOIN ordered by preset id descending, and ReadPresets folds those rows
 * into one Preset per id, moving the one named "Default" to the front. GetAllPresets stores its
 * result in a static cache that GetPreset searches; SavePreset and DeletePreset refill it, and
 * ResetPresetCache clears it. Saving writes the Presets row first so that a new preset has its
 * identity, then replaces every detail row in one transaction. Deleting marks rows deprecated,
 * except DeleteAll, which truncates whole tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Belvelio.SolviNix;
using Belvelio.DataTypes;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// Every member is static, so the database handle and the preset cache are shared by all
    /// callers of the class.
    /// </summary>
    public class DAL_PresetActions
    {
        private const string SELECT_Fields = " Presets.Id pId, Presets.Name pName, Presets.Owner Owner, Presets.Owning_Team Owning_Team, Presets.Is_Public Is_Public, Preset_Details.Id dId, Preset_Details.PresetId dPresetId, Preset_Details.QueryId dQueryId, Presets.Is_ForCompile  ";
        /// <summary>
        /// The aliases pId, pName, dId and dQueryId are the column names that ReadPreset and
        /// ReadPresetQuery look up. A preset with no detail rows still yields one row, with null
        /// detail columns. GetSelectSql appends the WHERE and ORDER BY clauses, which is why the
        /// string ends after the join.
        /// </summary>
        private const string SELECT_SQL = "Select  Presets.Id pId, Presets.Name pName, Presets.Owner Owner, Presets.Owning_Team Owning_Team, Presets.Is_Public Is_Public, " + "Preset_Details.Id dId, Preset_Details.PresetId dPresetId, Preset_Details.QueryId dQueryId, Presets.Is_ForCompile   " + "FROM Presets LEFT OUTER JOIN Preset_Details ON Presets.Id = Preset_Details.PresetId ";

        /// <summary>
        /// Assigned once in the static constructor and used by every query and command below.
        /// </summary>
        private static readonly IDataBase database;
        /// <summary>
        /// Holds the collection from the last successful GetAllPresets call, whichever filter it
        /// used. It is null until the first load or after ResetPresetCache, and GetPreset reads it.
        /// </summary>
        private static PresetCollection presetCollection;

        /// <summary>
        ///   Initializes the <see cref="DAL_PresetActions" /> class.
        /// </summary>
        static DAL_PresetActions()
        {
            // The static constructor runs before the first member access. If GetDB throws, the
            // type fails to initialise and every later use of the class throws a
            // TypeInitializationException.
            database = DBFactory.GetDB();
        }

        /// <summary>
        ///   Gets the presets.
        /// </summary>
        /// <returns></returns>
        public static Preset[] GetPresets()
        {
            // Returns only non-deprecated presets, with Id, Name, Owner and Owning_Team set. No
            // query details, IsPublic or IsForCompile are read here.
            var lstPresets = new List<Preset>();
            try
            {
                CxLogger.LogDebugMessage("DAL_PresetActions.GetPresets.Entrance");
                using (IDbConnection con = database.GetDBConnection())
                {
                    string SQL = "SELECT ID, " +
                                        "NAME, " +
                                        "Owner, " +
                                        "Owning_Team " +
                                        "FROM Presets " +
                                        "WHERE is_deprecated = 0 " +
                                        "ORDER BY ID DESC";

                    DbDataReader reader = database.ExecuteCommandReturnReader(con, SQL, null);

                    // A query that returns no rows skips the loop and yields an empty array.
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Each cast requires the column type to match. A DBNull owner or a
                            // non-GUID Owning_Team string throws, and the catch below wraps that
                            // exception.
                            var preset = new Preset
                            {
                                Id = (long)reader["Id"],
                                Name = (string)reader["Name"],
                                OwningTeamId = new Guid((string)reader["Owning_Team"]),
                                OwningUser = (string)reader["Owner"]
                            };

                            // The comparison is case-sensitive. Rows arrive in descending ID order
                            // and "Default" is put first, so ids 5, 4 (Default) and 3 come back as
                            // 4, 5, 3. If two presets are named Default, the one read last, which
                            // has the lower id, ends up in front.
                            if (!preset.Name.Equals("Default"))
                            {
                                lstPresets.Add(preset);
                            }
                            else
                            {
                                lstPresets.Insert(0, preset);
                            }
                        }

                    }

                    con.Close();
                }
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                // Any failure reaches the caller as a plain Exception whose message names the
                // method, with the original exception as InnerException.
                throw new Exception("DAL_PresetActions.GetPresets", e);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_PresetActions.GetPresetEnvironment1.Exit");
            }
            return lstPresets.ToArray();
        }

        /// <summary>
        ///   Gets all presets
        /// </summary>
        /// <returns></returns>
        public static PresetCollection GetAllPresets()
        {
            // Loads only non-deprecated presets and replaces the cache with them.
            return GetAllPresets(true);
        }

        /// <summary>
        ///   Gets all presets
        /// </summary>
        /// <returns></returns>
        public static PresetCollection GetAllPresets(bool getActiveOnly)
        {

            // The result is built in a local collection, and the cache is assigned only after the
            // try block. A failed load therefore throws and leaves the previous cache in place.
            var tempPresetCollection = new PresetCollection();
            try
            {
                CxLogger.LogDebugMessage("DAL_PresetActions.GetPresetEnvironment1.Entrance");
                using (IDbConnection con = database.GetDBConnection())
                {
                    // With getActiveOnly true and no condition, the query ends in "WHERE
                    // Presets.is_deprecated = @is_deprecated AND (Preset_Details.is_deprecated =
                    // @is_deprecated OR ... IS NULL) ORDER BY Presets.Id DESC".
                    string SQL = GetSelectSql(SELECT_SQL, getActiveOnly, string.Empty);
                    var param = new List<DbParameter>();

                    if(getActiveOnly)
                    {
                        // The parameter is added only when GetSelectSql has put @is_deprecated
                        // into the SQL. The value false selects rows that are not deprecated.
                        param.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, false));
                    }

                    tempPresetCollection.Preset_Array = ReadPresets(con, SQL, param.ToArray()).ToArray<Preset>();


                    tempPresetCollection.Status = DataStatus.Original;
                }
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                throw new Exception("DAL_PresetActions.GetPresetEnvironment1", e);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_PresetActions.GetPresetEnvironment1.Exit", tempPresetCollection);
            }

            // The cache is replaced for either filter value, so a call with false leaves
            // deprecated presets in the collection that GetPreset later searches.
            presetCollection = tempPresetCollection;
            return tempPresetCollection;
        }

        /// <summary>
        /// Gets the preset.
        /// </summary>
        /// <param name="pId">The id.</param>
        /// <param name="getActiveOnly">if set to <c>true</c> [get active only].</param>
        /// <returns></returns>
        public static Preset GetPreset(long pId, bool getActiveOnly)
        {
            // The database is read only when the cache is empty or the id is missing from it. In
            // both cases one reload runs, and null is returned if the id is still absent.
            // getActiveOnly is used only when a reload happens; a cached collection is searched as
            // it stands.
            if (presetCollection == null)
            {
                GetAllPresets(getActiveOnly);
            }
            var tempPreset = presetCollection.FirstOrDefault(p => p.Id == pId);
            if(tempPreset == null)
            {
                GetAllPresets(getActiveOnly);
                tempPreset = presetCollection.FirstOrDefault(p => p.Id == pId);
            }
            return tempPreset;
        }

        /// <summary>
        /// Gets the preset by name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public static Preset GetPresetByName(string name, bool getActiveOnly)
        {
            // Bypasses the cache and queries the database directly. There is no try block here, so
            // errors reach the caller unwrapped.
            Preset tempPreset = null;
            using (IDbConnection con = database.GetDBConnection())
            {
                // With getActiveOnly true, the WHERE clause reads "Name = @Name AND
                // Presets.is_deprecated = @is_deprecated AND (...)", so both parameters below are
                // needed.
                string SQL = GetSelectSql(SELECT_SQL, getActiveOnly, "Name = @Name");

                var param = new List<DbParameter>(new[] { database.GetDbParameter("@Name", DbType.String, name) });
                if (getActiveOnly)
                {
                    param.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, false));
                }

                using (DbDataReader reader = database.ExecuteCommandReturnReader(con, SQL, param.ToArray()))
                {
                    // Only the first row is read, and it goes through ReadPreset alone. The
                    // returned preset therefore carries no query details, even when the join
                    // produced several rows.
                    if (reader.Read())
                    {
                        tempPreset = ReadPreset(reader);
                    }
                }

                if (tempPreset != null) tempPreset.Status = DataStatus.Original; // Making sure the setter is not called
            }
            return tempPreset;
        }

        /// <summary>
        ///   Saves the preset.
        /// </summary>
        /// <returns></returns>
        public static Preset SavePreset(Preset pPreset)
        {
            // Starts as the input, so the Exit log in finally has a value even when saving fails.
            Preset tempPreset = pPreset;
            try
            {
                CxLogger.LogDebugMessage("DAL_PresetActions.SavePreset.Entrance", pPreset);
                using (IDbConnection con = database.GetDBConnection())
                {
                    using (IDisposable holder = HolderFactory.GetHolder(pPreset))
                    {
                        // The connection is opened explicitly because UpdatePresetDetails begins a
                        // transaction on it, and ADO.NET needs an open connection for that.
                        // UpdatePreset runs first so that a new preset receives its identity
                        // before its detail rows are written with that PresetId.
                        con.Open();
                        UpdatePreset(pPreset, con);
                        UpdatePresetDetails(pPreset, con);
                        con.Close();
                    }
                }

                // After presetting all the wanted data, we need to remove the preset details which
                // were part of the preset and now they are not included in the saved object.
                tempPreset = DataActions.PresetEnvironmentActions.RemoveDeletedItems(pPreset);
                // Refreshes the cache with the active-only list so that later GetPreset calls see
                // the saved values. This runs only when every earlier step succeeded.
                GetAllPresets();
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                throw new Exception("DAL_PresetActions.SavePreset", e);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_PresetActions.SavePreset.Exit", tempPreset);
            }

            return tempPreset;
        }

        /// <summary>
        /// Gets the deleted active presets.
        /// </summary>
        /// <returns></returns>
        public static PresetCollection GetDeletedActivePresets()
        {
            // Finds presets that are deprecated but still joined to a task row that is not
            // deprecated. getActiveOnly is false, so GetSelectSql adds only the given condition
            // after WHERE. DISTINCT removes repeats that several tasks would cause: a deprecated
            // preset with 2 details used by 3 live tasks gives 6 joined rows, DISTINCT leaves 2,
            // and ReadPresets folds them into one preset with 2 queries. The cache is not touched.
            var tempPresetCollection = new PresetCollection();
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    string SQL = GetSelectSql("Select Distinct  Presets.Id pId, Presets.Name pName, Presets.Owner Owner, Presets.Owning_Team Owning_Team," +
                                                " Presets.Is_Public Is_Public, Preset_Details.Id dId, Preset_Details.PresetId dPresetId, Preset_Details.QueryId dQueryId," +
                                                " Presets.Is_ForCompile   " +
                                                "FROM Presets LEFT OUTER JOIN Preset_Details ON Presets.Id = Preset_Details.PresetId " +
                                                "JOIN Tasks ON Presets.Id = Tasks.PresetId ", false, "Tasks.is_deprecated = @not_deprecated AND Presets.is_deprecated = @deprecated ");

                    // Two parameters are needed because the same boolean column is tested with
                    // opposite values on the two tables.
                    var param = new List<DbParameter>
                        {
                            database.GetDbParameter("@not_deprecated",DbType.Boolean,false),
                            database.GetDbParameter("@deprecated",DbType.Boolean,true)
                        };

                    tempPresetCollection.Preset_Array = ReadPresets(con, SQL, param.ToArray()).ToArray();
                    tempPresetCollection.Status = DataStatus.Original;
                }
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                throw new Exception("DAL_PresetActions.GetDeletedActivePresets", e);
            }
            return tempPresetCollection;
        }

        /// <summary>
        ///   Deletes the preset.
        /// </summary>
        public static void DeletePreset(Preset preset)
        {
            // Marks the preset and its details deprecated, then reloads the active-only cache so
            // the preset no longer appears in it.
            DeprecatePreset(preset.Id);
            GetAllPresets();
        }

        /// <summary>
        /// Deletes the private user presets.
        /// </summary>
        public static void DeletePrivateUserPresets(string user)
        {
            // If the id lookup fails, it logs and returns an empty list, so nothing is deprecated
            // and no exception reaches this caller. Each id is deprecated on its own connection,
            // so a failure partway leaves the earlier ones deprecated. The cache is not refreshed
            // here.
            IEnumerable<long> ids = GetPrivateUserPresetIds(user);
            foreach (long id in ids)
            {
                DeprecatePreset(id);
            }
        }

        /// <summary>
        ///   Deletes all.
        /// </summary>
        /// <returns></returns>
        public static bool DeleteAll()
        {
            // Empties Preset_Details before Presets, the table its PresetId values point to, then
            // Query and QueryGroup. The return value is only the result of the last TRUNCATE;
            // earlier results are ignored. The cache is not reset.
            bool retVal = false;
            try
            {
                CxLogger.LogDebugMessage("DAL_PresetActions.GetPresetEnvironment.Entrance");
                using (IDbConnection con = database.GetDBConnection())
                {
                    var SQL = " TRUNCATE TABLE Preset_Details";
                    database.ExecuteCommand(con, SQL);
                    SQL = " TRUNCATE TABLE Presets";
                    database.ExecuteCommand(con, SQL);
                    SQL = " TRUNCATE TABLE Query";
                    database.ExecuteCommand(con, SQL);

                    SQL = " TRUNCATE TABLE QueryGroup";

                    retVal = database.ExecuteCommand(con, SQL);
                    // Returning inside the using still disposes the connection and runs the
                    // finally block, which logs retVal.
                    return retVal;
                }
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                throw new Exception("DAL_PresetActions.DeleteAll", e);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_PresetActions.DeleteAll.Exit", retVal);
            }
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <param name="curPreset">The cur preset.</param>
        /// <returns></returns>
        private static DbParameter[] GetParameters(Preset curPreset)
        {
            // A preset with status Deleted gets only @Id. Any other status gets every column
            // value. A null OwningUser is replaced with "N/A" on the preset object itself, not
            // just in the parameter. @is_deprecated is true only for status Deprecated.
            List<DbParameter> param = new List<DbParameter>();
            if (curPreset.Status != DataStatus.Deleted)
            {
                if (curPreset.OwningUser == null) curPreset.OwningUser = "N/A";
                param.Add(database.GetDbParameter("@Name", DbType.String, curPreset.Name));
                param.Add(database.GetDbParameter("@Owner", DbType.String, curPreset.OwningUser));
                param.Add(database.GetDbParameter("@Owning_Team", DbType.String, curPreset.OwningTeamId.ToString()));
                param.Add(database.GetDbParameter("@Is_Public", DbType.Boolean, curPreset.IsPublic));
                param.Add(database.GetDbParameter("@Is_ForCompile", DbType.Boolean, curPreset.IsForCompile));
                param.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, curPreset.Status == DataStatus.Deprecated));
            }


            // A new preset, with Id 0, gets no @Id parameter. An existing one gets @Id, which
            // UpdatePreset passes to GetUpdate as the key.
            if (curPreset.Id != 0)
            {
                param.Add(database.GetDbParameter("@Id", DbType.Int64, curPreset.Id));
            }

            return param.ToArray();
        }

        /// <summary>
        /// Updates the preset.
        /// </summary>
        /// <param name="curPreset">The cur preset.</param>
        /// <param name="con">The con.</param>
        private static void UpdatePreset(Preset curPreset, IDbConnection con)
        {
            DbParameter[] param = GetParameters(curPreset);

            // Id 0 means a new row; an existing preset is written only when its status is Updated,
            // and any other status leaves the Presets row as is.
            if (curPreset.Id == 0)
            {
                string SQL = DBHelper.GetInsert(param, "Presets");
                // The new identity is written back to the preset, so UpdatePresetDetails, called
                // next, links detail rows to it, and SavePreset's caller sees the assigned Id.
                curPreset.Id = database.ExecuteCommandReturnIdentity(con, SQL, param);
            }
            else if (curPreset.Status == DataStatus.Updated)
            {
                string SQL = DBHelper.GetUpdate(param, "Presets", new[] { "@Id" });
                database.ExecuteCommand(con, SQL, param);
            }
        }

        /// <summary>
        /// Updates the preset details.
        /// </summary>
        /// <param name="pPreset">The p preset.</param>
        /// <param name="con">The con.</param>
        private static void UpdatePresetDetails(Preset pPreset, IDbConnection con)
        {
            // Replaces the preset's whole detail set: every row for the PresetId is deleted, then
            // each PresetQuery is inserted again. Old detail Ids are discarded, and a null
            // PresetQuery_Array leaves the preset with no details.
            var param = new List<DbParameter>(new[] { database.GetDbParameter("@PresetId", DbType.Int64, pPreset.Id) });

            IDbTransaction transaction = null;
            try
            {
                transaction = con.BeginTransaction();
                database.ExecuteCommand(con, "DELETE FROM PRESET_DETAILS WHERE PresetId = @PresetId ", transaction, param.ToArray());

                if (pPreset.PresetQuery_Array != null)
                {
                    // The DELETE and the inserts share one transaction, so on failure none of
                    // them is committed.
                    foreach (PresetQuery presetQuery in pPreset.PresetQuery_Array)
                    {
                        // Setting Status to New and Id to 0 sends every query down
                        // UpdatePresetQuery's insert branch, whatever status it had before. The
                        // rows it would otherwise update were just deleted. Because the status
                        // becomes New, each reinserted row gets is_deprecated false.
                        presetQuery.Status = DataStatus.New;
                        presetQuery.Id = 0;
                        // For a new preset this is the identity assigned a moment earlier in
                        // UpdatePreset.
                        presetQuery.PresetId = pPreset.Id;
                        UpdatePresetQuery(presetQuery, con, transaction);
                    }
                }
                transaction.Commit();
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                // Rolls back the DELETE and any inserts, then rethrows with the original stack for
                // SavePreset to wrap. The Presets row was written outside this transaction, so it
                // keeps its changes.
                if (transaction != null) transaction.Rollback();
                con.Close();
                throw;
            }
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <param name="curPresetQuery">The cur preset query.</param>
        /// <returns></returns>
        private static DbParameter[] GetParameters(PresetQuery curPresetQuery)
        {
            // Follows the same pattern as the preset overload: a Deleted query gets only @Id, any
            // other status gets its column values, and @Id is added only when the Id is nonzero.
            List<DbParameter> param = new List<DbParameter>();
            if (curPresetQuery.Status != DataStatus.Deleted)
            {
                param.Add(database.GetDbParameter("@PresetId", DbType.Int64, curPresetQuery.PresetId));
                param.Add(database.GetDbParameter("@QueryId", DbType.Int64, curPresetQuery.QueryId));
                param.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, curPresetQuery.Status == DataStatus.Deprecated));
            }

            if (curPresetQuery.Id != 0)
            {
                param.Add(database.GetDbParameter("@Id", DbType.Int64, curPresetQuery.Id));
            }

            return param.ToArray();
        }

        /// <summary>
        /// Updates the preset query.
        /// </summary>
        /// <param name="curPresetQuery">The cur preset query.</param>
        /// <param name="con">The con.</param>
        /// <param name="pTransaction">The p transaction.</param>
        private static void UpdatePresetQuery(PresetQuery curPresetQuery, IDbConnection con, IDbTransaction pTransaction)
        {
            // Every command runs on the caller's transaction, so each write here is committed or
            // rolled back together with the DELETE in UpdatePresetDetails. Called from there, the
            // Id is always 0, so the insert branch is the one taken.
            using (HolderFactory.GetHolder(curPresetQuery))
            {
                DbParameter[] param = GetParameters(curPresetQuery);
                string SQL;
                if (curPresetQuery.Id == 0)
                {
                    SQL = DBHelper.GetInsert(param, "Preset_Details");
                    // The identity is written back so the in-memory query matches its new row.
                    curPresetQuery.Id = database.ExecuteCommandReturnIdentity(con, SQL, pTransaction, param);
                }
                else if (curPresetQuery.Status == DataStatus.Deleted)
                {
                    // For a Deleted query, GetParameters produced only @Id, so that is all the
                    // delete receives.
                    SQL = DBHelper.GetDelete(param, "Preset_Details");
                    database.ExecuteCommand(con, SQL, pTransaction, param);
                }
                else
                {
                    SQL = DBHelper.GetUpdate(param, "Preset_Details", new[] { "@Id" });
                    database.ExecuteCommand(con, SQL, pTransaction, param);
                }
            }
        }

        /// <summary>
        /// Gets the private user preset ids.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        private static IEnumerable<long> GetPrivateUserPresetIds(string user)
        {
            // Returns ids of presets owned by the given user that are neither public nor
            // deprecated. Any failure is logged and turns into an empty list rather than an
            // exception.
            try
            {
                var ids = new List<long>();

                using (IDbConnection con = database.GetDBConnection())
                {
                    var param = new List<DbParameter>(new[] { database.GetDbParameter("@Owner", DbType.String, user),
                                                            database.GetDbParameter("@Is_Public",DbType.Boolean,false),
                                                            database.GetDbParameter("@is_deprecated",DbType.Boolean,false) 
                    });
                    using (var reader = database.ExecuteCommandReturnReader(con, " SELECT Presets.Id Id " +
                                                                                 " FROM Presets " +
                                                                                 " WHERE Presets.Owner = @Owner " +
                                                                                 " AND Presets.Is_Public = @Is_Public " +
                                                                                 " AND Presets.is_deprecated = @is_deprecated " , param.ToArray()))
                    {
                        while (reader.Read())
                        {
                            ids.Add((long)reader["Id"]);
                        }
                    }
                }

                return ids;
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                return new List<long>();
            }
        }
        /// <summary>
        /// Deprecates a preset in the db.
        /// </summary>
        /// <param name="presetId">The preset id.</param>
        private static void DeprecatePreset(long presetId)
        {
            // Marks the detail rows first and the preset second, as two separate commands without
            // a transaction. If the second command fails, the details stay deprecated while the
            // preset does not.
            using (IDbConnection con = database.GetDBConnection())
            {
                var param = new[]{ database.GetDbParameter("@Id", DbType.Int64, presetId),
                                   database.GetDbParameter("@is_deprecated",DbType.Boolean,true) };

                string sql = "UPDATE Preset_Details " +
                             " SET is_deprecated = @is_deprecated " +
                                 " WHERE PresetId = @Id ";
                database.ExecuteCommand(con, sql, param);

                sql = "UPDATE Presets " +
                         " SET is_deprecated = @is_deprecated " +
                             " WHERE Id = @Id ";
                param = new[]{ database.GetDbParameter("@Id", DbType.Int64, presetId),
                                   database.GetDbParameter("@is_deprecated",DbType.Boolean,true) };
                database.ExecuteCommand(con, sql, param);
            }
        }

        /// <summary>
        /// Rows must arrive grouped by preset id, which the ORDER BY from GetSelectSql ensures. A
        /// new Preset starts whenever pId changes, and each row with a detail adds one query. For
        /// rows (9, q1), (9, q2), (4, null), this gives preset 9 with two queries and preset 4 with
        /// none. If rows of one preset were not adjacent, that preset would be read twice.
        /// </summary>
        private static IEnumerable<Preset> ReadPresets(IDbConnection con, string SQL, IEnumerable<DbParameter> param)
        {
            var presets = new List<Preset>();
            using (DbDataReader reader = database.ExecuteCommandReturnReader(con, SQL, param.ToArray()))
            {
                Preset tempPreset = null;
                while (reader.Read())
                {
                    if (tempPreset == null || tempPreset.Id != (long)reader["pId"])
                    {
                        tempPreset = ReadPreset(reader);
                        if (!tempPreset.Name.Equals("Default"))
                        {
                            presets.Add(tempPreset);
                        }
                        else
                        {
                            presets.Insert(0, tempPreset);
                        }
                    }

                    // The LEFT OUTER JOIN gives DBNull detail columns for a preset with no
                    // details, so such rows add no query.
                    if(!(reader["dQueryId"] is DBNull))
                    {
                        if(reader["dQueryId"] != null)
                        {
                            // ReadPresetQuery returns null when the row cannot be read, and that
                            // null is what gets passed here.
                            DataActions.PresetEnvironmentActions.AddQueryToPreset(tempPreset, ReadPresetQuery(reader, tempPreset.Id));
                        }
                    }
                }
            }
            return presets;
        }


        /// <summary>
        /// Gets the select SQL.
        /// </summary>
        /// <param name="selectFields">The select fields.</param>
        /// <param name="getActiveOnly">if set to <c>true</c> [get active only].</param>
        /// <param name="condition">The condition.</param>
        /// <returns></returns>
        private static string GetSelectSql(string selectFields, bool getActiveOnly, string condition)
        {
            // Appends WHERE when there is a condition or the active filter is on, joins the two
            // with AND, and always adds the ORDER BY. For example, condition "Name = @Name"
            // without the filter gives "... WHERE Name = @Name ORDER BY Presets.Id DESC", and
            // neither gives just the ORDER BY.
            var SQL = new StringBuilder(selectFields);
            if(!string.IsNullOrEmpty(condition) || getActiveOnly)
            {
                SQL.Append(" WHERE ");        
            }
            
            if(!string.IsNullOrEmpty(condition))
            {
                SQL.Append(condition);
                if(getActiveOnly)
                {
                    SQL.Append(" AND ");   
                }
            }

            if (getActiveOnly)
            {
                // The IS NULL branch keeps presets that have no detail rows. A preset whose only
                // detail rows are deprecated matches neither branch on any row, so it is not
                // returned.
                SQL.Append(" Presets.is_deprecated = @is_deprecated " +
                            " AND (Preset_Details.is_deprecated = @is_deprecated OR " +
                            " Preset_Details.is_deprecated IS NULL ) ");
            }

            // ReadPresets depends on this order to group each preset's rows together.
            SQL.Append(" ORDER BY Presets.Id DESC ");
            return SQL.ToString();
        }
        /// <summary>
        /// Reads the preset query.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        private static PresetQuery ReadPresetQuery(DbDataReader reader, long presetId)
        {
            // A failed cast is logged and turns into null instead of throwing. PresetId is taken
            // from the argument, not from the dPresetId column.
            var result = new PresetQuery();
            try
            {
                result.QueryId = (long)reader["dQueryId"];
                result.Id = (long)reader["dId"];
                result.PresetId = presetId;
                result.Status = DataStatus.Original;
                return result;
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                return null;
            }
        }

        /// <summary>
        /// Reads the preset.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        private static Preset ReadPreset(IDataRecord reader)
        {
            // Reads only the preset columns of the current row. Every cast throws on DBNull or a
            // mismatched type, and Owning_Team must hold a GUID string.
            return new Preset
            {
                Id = (long)reader["pId"],
                Name = (string)reader["pName"],
                OwningUser = (string)reader["Owner"],
                OwningTeamId = new Guid((string)reader["Owning_Team"]),
                IsPublic = (bool)reader["Is_Public"],
                IsForCompile = (bool)reader["Is_ForCompile"],
                Status = DataStatus.Original,

            };
        }

        /// <summary>
        /// Clears the cache so the next GetPreset call reloads from the database.
        /// </summary>
        public static void ResetPresetCache()
        {
            presetCollection = null;
        }

    }

}
