/*
 * Reads and writes post-scan action rows in the PostScanActions table through one shared database
 * object set up in the static constructor. Reads build a parameter list, turn it into a WHERE
 * clause, run a reader and map each row into a PostScanAction marked Original. Saves turn an
 * action's Status and Id into an insert, update or delete, and a collection save runs that once
 * per item. Removal is either a soft flag on is_deprecated, by id or by task, or a row delete
 * through a Deleted status, and DeleteAll truncates the table. Public methods other than
 * DeletePostScanAction and DeprecateTaskPostScanAction log failures and rethrow them wrapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Belvelio.DataTypes;
using System.Data.Common;
using Belvelio.SolviNix;

namespace Belvelio.RalraTia
{
    public class DAL_PostScansActions
    {
        /// <summary>
        /// Set once by the static constructor and used by every method for connections, parameters
        /// and command execution.
        /// </summary>
        private static IDataBase database;

        static DAL_PostScansActions()
        {
            database = DBFactory.GetDB();
        }

        /// <summary>
        /// Soft delete: the row stays in the table and only its is_deprecated flag is set, so reads
        /// that filter on is_deprecated = false no longer return it.
        /// </summary>
        public static void DeletePostScanAction(long postScanId)
        {
			try
			{
                using (IDbConnection connection = database.GetDBConnection())
                {
                    string SQL = " UPDATE PostScanActions " +
                                 " SET is_deprecated = 1 " +
                                 " WHERE Id = @Id ";

                    DbParameter idParam = database.GetDbParameter("@Id", DbType.Int64, postScanId);

                    database.ExecuteCommand(connection, SQL, idParam);
                }
            }
            catch (Exception ex)
			{
				CxLogger.LogError("Failed to delete post scan action: {0}", ex.Message);
			}
        }
		/// <summary>
		/// Maps one row of the SELECT in ReadPostScanActions into an action. Id is parsed from its
		/// string form, Condition and Action go through Enum.Parse on the column text, which
		/// accepts a name or a number, and Owning_Team must hold a Guid string or the constructor
		/// throws.
		/// </summary>
		private static PostScanAction ReadPostScanAction(IDataRecord reader)
		{
			
			var postScanAction = new PostScanAction
				{
					Id = Int64.Parse(reader["Id"].ToString()),

					Data = (string)reader["Data"],
					Condition = (ActionConditionType)Enum.Parse(typeof(ActionConditionType), reader["Condition"].ToString()),
					Action = (ActionType)Enum.Parse(typeof(ActionType), reader["Action"].ToString()),
					OwningUser = (string)reader["Owner"]
				};

			postScanAction.OwningTeamId = new Guid((string)reader["Owning_Team"]);
			postScanAction.TaskId = (long)reader["TaskId"];
			// Marks the action as matching the database, so a later save without changes is
			// treated as an update rather than an insert.
			postScanAction.Status = DataStatus.Original;

			return postScanAction;
		}


        private static IEnumerable<PostScanAction> ReadPostScanAction(IDbConnection con, string SQL, params System.Data.Common.DbParameter[] param)
        {
            using (System.Data.Common.DbDataReader reader = database.ExecuteCommandReturnReader(con, SQL, param))
            {
                while (reader.Read())
                {
                    yield return ReadPostScanAction(reader);
                }
            }
        }
        /// <summary>
        /// Get list of post scan actions saved in the database
        /// </summary>
        /// <param name="pTaskId">Task ID of the data to be retrieved</param>
        /// <returns>PostScanActionCollection object containing retrieved data from table</returns>
        public static PostScanActionCollection GetPostScanActionCollection(long pTaskId)
		{
            PostScanActionCollection postScanActionCollection = new PostScanActionCollection();
			try
			{
				CxLogger.LogDebugMessage("DAL_PostScanActionActions.GetPostScanActionCollection.Entrance");
                using (IDbConnection connection = database.GetDBConnection())
                {
                    using (IDbConnection conn = database.GetDBConnection())
                    {
                        // With is_deprecated = false in the filter, soft-deleted actions of the
                        // task are left out of the result.
                        DbParameter taskIdParam = database.GetDbParameter("@TaskId", DbType.Int64, pTaskId);
                        DbParameter isDeprecatedParam = database.GetDbParameter("@is_deprecated", DbType.Boolean, false);

                        var parameters = new DbParameter[2];
                        parameters[0] = taskIdParam;
                        parameters[1] = isDeprecatedParam;
                        // ReadPostScanActions returns an already materialized list, so all rows
                        // are read before the using block closes the connection.
                        postScanActionCollection.PostScanAction_Array = ReadPostScanActions(connection, parameters).ToArray();
                        postScanActionCollection.Status = DataStatus.Original;
                    }
                }
            }
			catch (Exception ex)
			{
				CxLogger.LogError(ex);

				throw new Exception("DAL_PostScansActions.PostScanActionCollection", ex);
			}
			finally
			{
				CxLogger.LogDebugMessage("DAL_PostScansActions.GetTaskScanCollection.Exit", postScanActionCollection);
			}

            return postScanActionCollection;
		}


		/// <summary>
		/// Check whether a post scan action exists for the task
		/// </summary>
		/// <param name="pTaskId">Task ID of the data to be retrieved</param>
		/// <param name="pSourceId">Source ID of the data to be retrieved</param>
		/// <returns>True if this post scan action exists for the task</returns>
		public static bool IsPostScanActionExists(long pTaskId, string pSourceId)
        {
            bool is_exist = false;
            try
            {
                CxLogger.LogDebugMessage("DAL_PostScansActions.IsPostScanActionExists.Entrance");
                using (IDbConnection connection = database.GetDBConnection())
                {
                    // The three parameters become the WHERE clause, so only rows matching the
                    // task, the source and a false is_deprecated flag are counted.
                    var param = new System.Data.Common.DbParameter[3];
                    param[0] = database.GetDbParameter("@TaskId", System.Data.DbType.Int64, pTaskId);
                    param[1] = database.GetDbParameter("@SourceId", System.Data.DbType.String, pSourceId);
                    var isDepricated = database.GetDbParameter("@is_deprecated", System.Data.DbType.Boolean, false);
                    param[2] = isDepricated;

                    string SQL = " SELECT COUNT(*) " + 
                                    " FROM PostTaskActions " +
                                    DBHelper.GetWhere(param.AsEnumerable());

                    // The scalar comes back as an object, so it goes through its string form to
                    // get an int; any count above zero, for example 3, gives true.
                    int count = int.Parse(database.ExecuteScalarReturnObject(connection, SQL, param).ToString());
                    if (count > 0)
                    {
                        is_exist = true;
                    }
                    else
                    {
                        is_exist = false;
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_PostScansActions.IsPostScanActionExists", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_PostScansActions.IsPostScanActionExists.Exit", is_exist);
            }
            return is_exist;
        }

        private static DbParameter[] GetParameters(PostScanAction postScanAction)
		{
			
			var sqlParams = new List<DbParameter>();

			// An action marked Deleted gets only @Id, so the statement built from these parameters
			// matches on the id alone and changes nothing else.
			if (postScanAction.Status != DataStatus.Deleted)
			{
				sqlParams.Add(database.GetDbParameter("@Action", DbType.Int64, (int)postScanAction.Action));
				sqlParams.Add(database.GetDbParameter("@Condition", DbType.Int64, (int)postScanAction.Condition));
				sqlParams.Add(database.GetDbParameter("@Data", DbType.String, postScanAction.Data));
				sqlParams.Add(database.GetDbParameter("@TaskId", DbType.Int64, postScanAction.TaskId));

				sqlParams.Add(database.GetDbParameter("@Owner", DbType.String, postScanAction.OwningUser));
				sqlParams.Add(database.GetDbParameter("@Owning_Team", DbType.String, postScanAction.OwningTeamId.ToString()));
				// is_deprecated is true only for the Deprecated status, which is separate from
				// Deleted: Deprecated keeps the row and flags it, while Deleted removes it.
				sqlParams.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, postScanAction.Status == DataStatus.Deprecated));
			}


			// Id 0 means the row does not exist yet, so no @Id is added and the insert lets the
			// database assign the identity.
			if (postScanAction.Id != 0)
			{
				sqlParams.Add(database.GetDbParameter("@Id", DbType.Int64, postScanAction.Id));
			}

			return sqlParams.ToArray();
		}

        /// <summary>
        /// Writes one action according to its Id and Status and mutates the passed object itself: a
        /// new Id is stored on it after an insert and its Status is reset to Original. A Deleted
        /// action yields null as the result.
        /// </summary>
        public static PostScanAction SavePostScanAction(PostScanAction postScanAction)
		{
			PostScanAction returnPostScanAction = postScanAction;
			try
			{
				CxLogger.LogDebugMessage("DAL_PostScansAction.SavePostScanAction.Entrance", postScanAction);
                using (IDbConnection conn = database.GetDBConnection())
				{
					using (HolderFactory.GetOneLevelHolder(postScanAction))
					{
						DbParameter[] parameters = GetParameters(postScanAction);
						string SQL = "";

						// The Id check comes before the status check, so an action with Id zero is
						// inserted unless it is marked for delete.
						if (postScanAction.Id == 0)
						{
							// A new action that is already marked Deleted has no row to remove, so
							// no statement runs and SQL stays empty.
							if (postScanAction.Status != DataStatus.Deleted)
							{
								SQL = DBHelper.GetInsert(parameters, "PostScanActions");
								postScanAction.Id = database.ExecuteCommandReturnIdentity(conn, SQL, parameters);
							}
						}
						else if (postScanAction.Status == DataStatus.Deleted)
						{
							SQL = DBHelper.GetDelete(parameters, "PostScanActions");
							database.ExecuteCommand(conn, SQL, parameters);
						}
						else
						{
							// The update is keyed on @Id, and a Deprecated status reaches the row
							// here as is_deprecated = true.
							SQL = DBHelper.GetUpdate(parameters, "PostScanActions", "@Id");
							database.ExecuteCommand(conn, SQL, parameters);
						}
					}

					if (postScanAction.Status == DataStatus.Deleted)
					{
						returnPostScanAction = null;
					}
					else
                    {
                        returnPostScanAction = postScanAction;
                        // Reset after the write so the object reads as unchanged; a Deprecated
                        // action therefore comes back as Original with its flag stored in the row.
                        returnPostScanAction.Status = DataStatus.Original;
                    }
				}
			}
			catch (Exception ex)
			{
				CxLogger.LogError(ex);

				throw new Exception("DAL_PostScanActions.SaveTaskScans", ex);
			}
			finally
			{
				CxLogger.LogDebugMessage("DAL_PostScansActions.SaveTaskScans.Exit", returnPostScanAction);
			}

			return returnPostScanAction;
		}

        /// <summary>
        /// Saves items one by one, each on its own connection and with no transaction spanning the
        /// loop, so an exception stops the loop after earlier items have been written. Return
        /// values are ignored, so Deleted items stay in the array with their Deleted status.
        /// </summary>
        public static PostScanActionCollection SaveTaskScanCollection(PostScanActionCollection postScanActionCollection)
		{
			PostScanActionCollection returnPostScanActionCollection = postScanActionCollection;
			try
			{
				CxLogger.LogDebugMessage("DAL_PostScansActions.SaveTaskScanCollection.Entrance", postScanActionCollection);

				foreach (PostScanAction postScanAction in postScanActionCollection.PostScanAction_Array)
				{
					SavePostScanAction(postScanAction);
				}

				returnPostScanActionCollection = postScanActionCollection;
			}
			catch (Exception ex)
			{
				CxLogger.LogError(ex);

				throw new Exception("DAL_PostScansActions.SaveTaskScanCollection", ex);
			}
			finally
			{
				CxLogger.LogDebugMessage("DAL_PostScansActions.SaveTaskScanCollection.Exit", returnPostScanActionCollection);
			}

			return returnPostScanActionCollection;
		}


        private static IEnumerable<PostScanAction> ReadPostScanActions(IDbConnection con, DbParameter[] param)
        {
            // The parameter names double as column names in the generated WHERE clause, so callers
            // choose the filter by which parameters they pass.
            string SQL = " SELECT " + 
                            " Id, Condition, [Action], [Data], TaskId, Owner, Owning_Team " +
                            " FROM PostScanActions " +
                            DBHelper.GetWhere(param) +
                            " ORDER BY TaskId DESC ";

            // ToList forces the lazy reader below to run to the end here, while the caller's
            // connection is still open.
            return ReadPostScanActions(con, SQL, param).ToList();
        }


        /// <summary>
        /// Lazy iterator: the query runs on first enumeration and the reader is disposed when
        /// enumeration ends or the enumerator is disposed.
        /// </summary>
        private static IEnumerable<PostScanAction> ReadPostScanActions(IDbConnection con, string SQL, params System.Data.Common.DbParameter[] param)
        {
            using (System.Data.Common.DbDataReader reader = database.ExecuteCommandReturnReader(con, SQL, param))
            {
                while (reader.Read())
                {
                    yield return ReadPostScanAction(reader);
                }
            }
        }
        /// <summary>
        /// Get list of post scan actions saved in the database
        /// </summary>
        /// <param name="postScanActionId">Id of the data to be retrieved</param>
        /// <returns>PostScanAction object containing retrieved data from table</returns>
        public static List<PostScanAction> GetPostScanAction(long postScanActionId)
		{
            // Starts empty so that a missing id returns an empty list rather than null.
            List<PostScanAction> ret = new List<PostScanAction>();
			try
			{
				CxLogger.LogDebugMessage("DAL_PostScansActions.GetPostScanAction.Entrance");
                using (IDbConnection connection = database.GetDBConnection())
                {
                    DbParameter idParam = database.GetDbParameter("@Id", DbType.Int64, postScanActionId);

                    // Only @Id is passed, so unlike the task read this also returns a row whose
                    // is_deprecated flag is set.
                    var param = new DbParameter[1];
                    param[0] = idParam;
                    ret = ReadPostScanActions(connection, param).ToList();
                }
            }
			catch (Exception ex)
			{
				CxLogger.LogError(ex);

				throw new Exception("DAL_PostScansActions.GetPostScanAction", ex);
			}
			finally
			{
				CxLogger.LogDebugMessage("DAL_PostScansActions.GetPostScanAction.Exit", ret);
			}

            return ret;
		}

		//truncate TABLE
		public static bool DeleteAll()
		{
			bool ret = false;
			try
			{
				CxLogger.LogDebugMessage("DAL_PostScansActions.GetPresetEnvironment.Entrance");
                using (IDbConnection conn = database.GetDBConnection())
                {
                    string SQL = " TRUNCATE TABLE PostScanActions";
                    // The result is stored in ret before returning so that the finally block logs
                    // the real outcome.
                    ret = database.ExecuteCommand(conn, SQL);

                    return ret;
                }
			}
			catch (Exception ex)
			{
				CxLogger.LogError(ex);
				throw new Exception("DAL_PostScansActions.DeleteAll", ex);
			}
			finally
			{
				CxLogger.LogDebugMessage("DAL_PostScansActions.DeleteAll.Exit", ret);
			}
		}


		/// <summary>
		/// Flags every action of the task as deprecated on the caller's connection, and inside the
		/// caller's transaction when one is given. The connection is neither opened nor disposed
		/// here, and with no try block any failure goes straight to the caller.
		/// </summary>
		public static void DeprecateTaskPostScanAction(long taskId, System.Data.IDbConnection connection, IDbTransaction transaction)
		{ 
           var taskIdParam = database.GetDbParameter("@TaskId", DbType.Int64, taskId);
           var isDepricatedParam = database.GetDbParameter("@is_deprecated", DbType.Boolean, true);

           var paramList = new System.Data.Common.DbParameter[2] { taskIdParam, isDepricatedParam };

			string SQL = "UPDATE PostScanActions " +
						 " SET is_deprecated = @is_deprecated " +
						 " WHERE TaskId = @TaskId ";

           // A null transaction selects the overload without one, so the update then stands on its
           // own.
           if(transaction == null)
           {
               database.ExecuteCommand(connection, SQL, paramList);
           }
           else
           {
               database.ExecuteCommand(connection, SQL, transaction, paramList);    
           }
			
		}

    }
}
