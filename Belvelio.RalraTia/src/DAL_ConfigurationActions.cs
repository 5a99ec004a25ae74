/*
 * Loads, saves and soft-deletes engine configuration profiles kept in the CONFIGURATIONS table,
 * and keeps a static in-memory copy of them. Reads go through GetSqlStatment and
 * ReadEngineConfigurations, which turn each row into an EngineConfiguration with Status Original.
 * Writes go through GetParameters, which turns a profile into named parameters for DBHelper's
 * insert and update builders. The static configurations field is the shared copy:
 * GetAllConfiguration replaces it after each successful load, GetConfiguration fills it on first
 * use, and ResetConfigurationCache empties it. Apart from ClearAll, no method removes rows;
 * deletion sets is_deprecated, and the active-only loads filter on that flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Belvelio.SolviNix;
using Belvelio.DataTypes;
using Belvelio.DataActions;
using System.Linq;

namespace Belvelio.RalraTia
{

   /// <summary>
   /// Every member is static, so all callers in the process share the one database handle and the
   /// one cached collection below.
   /// </summary>
   public class DAL_ConfigurationActions
   {

        /// <summary>
        /// The column list shared by the full-row queries here. ReadEngineConfiguration reads each
        /// of these columns by name, so a column dropped from this list makes that read fail. A
        /// column added here is ignored unless it is also read there.
        /// </summary>
        private const string SQL_selectFields = " CONFIGURATIONS.NAME, CONFIGURATIONS.ACCESS_CONNECTION_STRING, CONFIGURATIONS.ALL_MEMBERS, CONFIGURATIONS.ENCODING, " +
 " CONFIGURATIONS.FLOW_CACHE_LEVEL, CONFIGURATIONS.Id, CONFIGURATIONS.IS_JAVA_SCRIPT_ENABLED, CONFIGURATIONS.JAVA_ENUM_ENABLED, " +
 " CONFIGURATIONS.LOAD_CDG_GRAPHS, CONFIGURATIONS.LOAD_CFG_GRAPHS, CONFIGURATIONS.LOAD_DFG_GRAPHS, CONFIGURATIONS.LOAD_NODE_TO_GRAPH, " +
 " CONFIGURATIONS.LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS, CONFIGURATIONS.MAX_BAD_LINES, CONFIGURATIONS.MAX_DOM_METHODS_TO_PROCESS, " +
 " CONFIGURATIONS.MAX_LINES_IN_A_ROW, CONFIGURATIONS.MAX_METHODS_TO_PROCESS, CONFIGURATIONS.MAX_PATH_LENGTH, " +
 " CONFIGURATIONS.MAX_PERSISTENT_OBJECTS, CONFIGURATIONS.MAX_QUERY_TIME, CONFIGURATIONS.MAX_QUERY_TIME_PER_100K, CONFIGURATIONS.MAXIMUM_PROCESSING_TIME,  " +
 " CONFIGURATIONS.MAXIMUM_VIRTUAL_MEMORY, CONFIGURATIONS.MEMORY_LIMIT, CONFIGURATIONS.MINIMUM_AVAILABLE_MEMORY, " +
 " CONFIGURATIONS.PROCESS_ASCX, CONFIGURATIONS.PROCESS_ASPX, CONFIGURATIONS.GLOBAL_VARIABLES, CONFIGURATIONS.DFGTimeout, CONFIGURATIONS.PROCESS_RESOLVE, CONFIGURATIONS.PROCESS_UNCOMPILED_FILES, " +
 " CONFIGURATIONS.REFLECTOR_PATH, CONFIGURATIONS.START_PATH_FROM_MEMBERS, " +
 " CONFIGURATIONS.Owner, CONFIGURATIONS.BULK_SIZE, CONFIGURATIONS.MAX_NUMBER_OF_QUERIES, CONFIGURATIONS.FLOW_CACHE_CLEAR_FREQUENCY, CONFIGURATIONS.Owning_Team, CONFIGURATIONS.Is_Public, " +
 " CONFIGURATIONS.SKIP_DEAD_END, CONFIGURATIONS.MAX_PATH_ALGORITHM, CONFIGURATIONS.MAX_CFG_SIZE, CONFIGURATIONS.INCLUDE_LEVEL, CONFIGURATIONS.INCREMENTAL_DEPTH ";

      /// <summary>
      /// Obtained once, when the type is initialized; every method opens its own connection from
      /// it.
      /// </summary>
      private static readonly IDataBase database = DBFactory.GetDB();
		/// <summary>
		/// The shared copy of the last loaded collection, or null before the first load and after
		/// ResetConfigurationCache. Its contents depend on which load ran last: the load in
		/// GetConfiguration includes deprecated rows, while GetAllConfiguration() and the save
		/// paths refill it with active rows only.
		/// </summary>
		private static EngineConfigurationCollection configurations;

        private static string GetSqlStatment(DbParameter[] param)
        {
            try
            {
                CxLogger.LogDebugMessage("DAL_ConfigurationActions.GetSqlStatment.Entrance", param);
                return @"Select " + SQL_selectFields +
                 " FROM CONFIGURATIONS " + DBHelper.GetWhere(param);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_ConfigurationActions.GetSqlStatment.Exit");
            }
        }

        /// <summary>
        /// Looks the profile up in the cached collection, not the database, and loads the cache
        /// first if it is null. Whether a deprecated profile is found depends on the last load:
        /// after an active-only reload (for example after any save) a deprecated Id gives null,
        /// while the load made here includes it. FirstOrDefault also gives null for an Id with no
        /// row.
        /// </summary>
        public static EngineConfiguration GetConfiguration( Int64 pId, bool getActiveOnly)
        {
            if (configurations == null)
            {
                GetAllConfiguration(false);
            }

            return configurations.Where(configuration => configuration.Id == pId).FirstOrDefault();
        }
        
      private static DbParameter[] GetParameters(EngineConfiguration pConfiguration)
      {
          DbParameter[] parms;
		  try
		  {
			   CxLogger.LogDebugMessage("DAL_ConfigurationActions.GetParameters.Entrance", pConfiguration);

			   List<DbParameter> parameters = new List<DbParameter>();
			   if (pConfiguration.Status != DataStatus.Deleted)
			   {
				   parameters.Add(database.GetDbParameter("@ACCESS_CONNECTION_STRING", DbType.String, pConfiguration.ACCESS_CONNECTION_STRING));
				   parameters.Add(database.GetDbParameter("@ALL_MEMBERS", DbType.Boolean, pConfiguration.ALL_MEMBERS));
				   parameters.Add(database.GetDbParameter("@ENCODING", DbType.String, pConfiguration.ENCODING));
				   parameters.Add(database.GetDbParameter("@FLOW_CACHE_LEVEL", DbType.Int64, pConfiguration.FLOW_CACHE_LEVEL));
				   parameters.Add(database.GetDbParameter("@START_PATH_FROM_MEMBERS", DbType.Boolean, pConfiguration.START_PATH_FROM_MEMBERS));
				   parameters.Add(database.GetDbParameter("@IS_JAVA_SCRIPT_ENABLED", DbType.Boolean, pConfiguration.IS_JAVA_SCRIPT_ENABLED));
				   parameters.Add(database.GetDbParameter("@JAVA_ENUM_ENABLED", DbType.Boolean, pConfiguration.JAVA_ENUM_ENABLED));
				   parameters.Add(database.GetDbParameter("@LOAD_CDG_GRAPHS", DbType.Boolean, pConfiguration.LOAD_CDG_GRAPHS));
				   parameters.Add(database.GetDbParameter("@LOAD_CFG_GRAPHS", DbType.Boolean, pConfiguration.LOAD_CFG_GRAPHS));
				   parameters.Add(database.GetDbParameter("@LOAD_DFG_GRAPHS", DbType.Boolean, pConfiguration.LOAD_DFG_GRAPHS));
				   parameters.Add(database.GetDbParameter("@LOAD_NODE_TO_GRAPH", DbType.Boolean, pConfiguration.LOAD_NODE_TO_GRAPH));
				   parameters.Add(database.GetDbParameter("@LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS", DbType.Boolean, pConfiguration.LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS));
				   parameters.Add(database.GetDbParameter("@MAX_BAD_LINES", DbType.Int64, pConfiguration.MAX_BAD_LINES));
				   parameters.Add(database.GetDbParameter("@MAX_DOM_METHODS_TO_PROCESS", DbType.Int64, pConfiguration.MAX_DOM_METHODS_TO_PROCESS));
				   parameters.Add(database.GetDbParameter("@MAX_LINES_IN_A_ROW", DbType.Int64, pConfiguration.MAX_LINES_IN_A_ROW));
				   parameters.Add(database.GetDbParameter("@MAX_METHODS_TO_PROCESS", DbType.Int64, pConfiguration.MAX_METHODS_TO_PROCESS));
				   parameters.Add(database.GetDbParameter("@MAX_PATH_LENGTH", DbType.Int64, pConfiguration.MAX_PATH_LENGTH));
				   parameters.Add(database.GetDbParameter("@MAX_PERSISTENT_OBJECTS", DbType.Int64, pConfiguration.MAX_PERSISTENT_OBJECTS));
				   parameters.Add(database.GetDbParameter("@MAX_QUERY_TIME", DbType.Int64, pConfiguration.MAX_QUERY_TIME));
				   parameters.Add(database.GetDbParameter("@MAXIMUM_PROCESSING_TIME", DbType.Int64, pConfiguration.MAXIMUM_PROCESSING_TIME));
				   parameters.Add(database.GetDbParameter("@MAXIMUM_VIRTUAL_MEMORY", DbType.Int64, pConfiguration.MAXIMUM_VIRTUAL_MEMORY));
				   parameters.Add(database.GetDbParameter("@MEMORY_LIMIT", DbType.Int64, pConfiguration.MEMORY_LIMIT));
				   parameters.Add(database.GetDbParameter("@MINIMUM_AVAILABLE_MEMORY", DbType.Int64, pConfiguration.MINIMUM_AVAILABLE_MEMORY));
				   parameters.Add(database.GetDbParameter("@PROCESS_ASCX", DbType.Boolean, pConfiguration.PROCESS_ASCX));
				   parameters.Add(database.GetDbParameter("@PROCESS_ASPX", DbType.Boolean, pConfiguration.PROCESS_ASPX));
				   parameters.Add(database.GetDbParameter("@GLOBAL_VARIABLES", DbType.Boolean, pConfiguration.GLOBAL_VARIABLES));
				   parameters.Add(database.GetDbParameter("@DFGTimeout", DbType.Int64, pConfiguration.DFGTimeout));
				   parameters.Add(database.GetDbParameter("@BULK_SIZE", DbType.Int64, pConfiguration.BULK_SIZE));
				   // These two are sent as 32-bit values and are read back with Int32.Parse, so
				   // they must fit in an int on both sides.
				   parameters.Add(database.GetDbParameter("@MAX_NUMBER_OF_QUERIES", DbType.Int32, pConfiguration.MAX_NUMBER_OF_QUERIES));
				   parameters.Add(database.GetDbParameter("@FLOW_CACHE_CLEAR_FREQUENCY", DbType.Int32, pConfiguration.FLOW_CACHE_CLEAR_FREQUENCY));
				   parameters.Add(database.GetDbParameter("@MAX_QUERY_TIME_PER_100K", DbType.Int64, pConfiguration.MAX_QUERY_TIME_PER_100K));
				   parameters.Add(database.GetDbParameter("@SKIP_DEAD_END", DbType.Boolean, pConfiguration.SKIP_DEAD_END));
				   parameters.Add(database.GetDbParameter("@MAX_PATH_ALGORITHM", DbType.Boolean, pConfiguration.MAX_PATH_ALGORITHM));
				   parameters.Add(database.GetDbParameter("@MAX_CFG_SIZE", DbType.Int64, pConfiguration.MAX_CFG_SIZE));
				   parameters.Add(database.GetDbParameter("@INCLUDE_LEVEL", DbType.Int64, pConfiguration.INCLUDE_LEVEL));
				   parameters.Add(database.GetDbParameter("@INCREMENTAL_DEPTH", DbType.Int64, pConfiguration.INCREMENTAL_DEPTH));
				   parameters.Add(database.GetDbParameter("@PROCESS_RESOLVE", DbType.Boolean, pConfiguration.PROCESS_RESOLVE));
				   parameters.Add(database.GetDbParameter("@PROCESS_UNCOMPILED_FILES", DbType.Boolean, pConfiguration.PROCESS_UNCOMPILED_FILES));
				   parameters.Add(database.GetDbParameter("@REFLECTOR_PATH", DbType.String, pConfiguration.REFLECTOR_PATH));
				   // is_deprecated is derived from Status rather than stored on the object. Saving
				   // a profile with Status Updated therefore clears the flag on that row.
				   parameters.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, pConfiguration.Status == DataStatus.Deprecated));
				   parameters.Add(database.GetDbParameter("@Name", DbType.String, pConfiguration.Name));
				   parameters.Add(database.GetDbParameter("@Owner", DbType.String, pConfiguration.OwningUser));
				   // The team Guid is stored as its string form. ReadEngineConfiguration turns it
				   // back with new Guid, which throws on text that is not a Guid.
				   parameters.Add(database.GetDbParameter("@Owning_Team", DbType.String, pConfiguration.OwningTeamId.ToString()));
				   parameters.Add(database.GetDbParameter("@Is_Public", DbType.Boolean, pConfiguration.IsPublic));
			   }

			   if (pConfiguration.Id != 0)
			   {
				   parameters.Add(database.GetDbParameter("@Id", DbType.Int64, pConfiguration.Id));
			   }
			   parms = parameters.ToArray();
		  }
		  finally
		  {
			   CxLogger.LogDebugMessage("DAL_ConfigurationActions.GetParameters.Exit");
		  }
		  
		  return parms;
      }

      /// <summary>
      /// Writes a profile according to its Id and Status. Id 0 inserts it and stores the new
      /// identity back on the object. Deleted soft-deletes it and returns null. Updated or
      /// Deprecated updates every column by Id. For any other status nothing is written, but
      /// the status is still reset and the cache reloaded.
      /// </summary>
      public static EngineConfiguration SaveConfiguration(EngineConfiguration pConfiguration)
      {
         var configuration = pConfiguration;
			try
			{
				 CxLogger.LogDebugMessage("DAL_ConfigurationActions.SaveConfiguration.Entrance", pConfiguration);

			  using (IDbConnection con = database.GetDBConnection())
			  using (HolderFactory.GetHolder(pConfiguration))
			  {
				  // The parameters are built before the branch. The Deleted branch ignores them,
				  // because DeprecateConfiguration builds its own.
				  DbParameter[] parameters = GetParameters(pConfiguration);
				  string SQL;
					// Id 0 is checked first, so a profile with Id 0 takes the insert branch
					// whatever its Status.
					if (pConfiguration.Id == 0)
					{
						 SQL = DBHelper.GetInsert(parameters, "CONFIGURATIONS");
						 // The new identity is written onto the caller's object, which is also the
						 // object returned, so the caller sees the new Id.
						 pConfiguration.Id = database.ExecuteCommandReturnIdentity(con, SQL, parameters);
					}
					else if (pConfiguration.Status == DataStatus.Deleted)
					{
						// Runs on its own connection while con is still open. It returns before
						// the status reset and cache reload below, so the cached collection is not
						// refreshed on this path.
						DeprecateConfiguration(pConfiguration.Id);
						return null;
					}
					else if (pConfiguration.Status == DataStatus.Updated || pConfiguration.Status == DataStatus.Deprecated)
					{
						 SQL = DBHelper.GetUpdate(parameters, "CONFIGURATIONS", "@Id");
						 database.ExecuteCommand(con, SQL, parameters);
					}
				}

			   // Reached with Deleted only when Id was 0, because a nonzero Id with Deleted has
			   // already returned inside the block.
			   if (pConfiguration.Status == DataStatus.Deleted)
			   {
				   return null;
			   }

			   // set the configuration status and reload the configurations from the DB
			   pConfiguration.Status = DataStatus.Original;
			   configuration = pConfiguration;
			   // The reload is active-only, so a profile just saved as Deprecated drops out of the
			   // cache. GetConfiguration then no longer finds it until ResetConfigurationCache
			   // lets it reload deprecated rows.
			   GetAllConfiguration();

			}
			catch (Exception e)
			{
				 CxLogger.LogError(e);
				 // The message is the method name, and the original error is kept as
				 // InnerException.
				 throw new Exception("DAL_ConfigurationActions.SaveConfiguration", e);
			}
			finally
			{
				 CxLogger.LogDebugMessage("DAL_ConfigurationActions.SaveConfiguration.Exit");
			}

			return configuration;
      }

      /// <summary>
      /// Maps the current row to a profile. Boolean and string columns are cast directly, so a NULL
      /// in any of them throws InvalidCastException. Numeric columns go through ToString and Parse,
      /// which accepts any integer column type: a stored 300 of any width becomes the text "300"
      /// and then 300. A NULL becomes empty text, and Parse throws FormatException.
      /// </summary>
      private static EngineConfiguration ReadEngineConfiguration( DbDataReader reader)
      {
          try
          {
              CxLogger.LogDebugMessage("DAL_ConfigurationActions.ReadEngineConfiguration.Entrance", reader);

              EngineConfiguration configuration = new EngineConfiguration();
              configuration.ACCESS_CONNECTION_STRING = (string)reader["ACCESS_CONNECTION_STRING"];
              configuration.ALL_MEMBERS = (bool)reader["ALL_MEMBERS"];
              configuration.ENCODING = (string)reader["ENCODING"];
              // FLOW_CACHE_LEVEL is parsed as 32-bit although GetParameters sends it as Int64, so
              // a stored value above Int32.MaxValue throws OverflowException here.
              configuration.FLOW_CACHE_LEVEL = Int32.Parse(reader["FLOW_CACHE_LEVEL"].ToString());
              // Id is cast rather than parsed, so the column must come back as a 64-bit integer.
              configuration.Id = (long)reader["Id"];
              configuration.IS_JAVA_SCRIPT_ENABLED = (bool)reader["IS_JAVA_SCRIPT_ENABLED"];
              configuration.JAVA_ENUM_ENABLED = (bool)reader["JAVA_ENUM_ENABLED"];
              configuration.LOAD_CDG_GRAPHS = (bool)reader["LOAD_CDG_GRAPHS"];
              configuration.LOAD_CFG_GRAPHS = (bool)reader["LOAD_CFG_GRAPHS"];
              configuration.LOAD_DFG_GRAPHS = (bool)reader["LOAD_DFG_GRAPHS"];
              configuration.LOAD_NODE_TO_GRAPH = (bool)reader["LOAD_NODE_TO_GRAPH"];
              configuration.LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS = (bool)reader["LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS"];
              configuration.MAX_BAD_LINES = Int64.Parse(reader["MAX_BAD_LINES"].ToString());
              configuration.MAX_DOM_METHODS_TO_PROCESS = Int64.Parse(reader["MAX_DOM_METHODS_TO_PROCESS"].ToString());
              configuration.MAX_LINES_IN_A_ROW = Int64.Parse(reader["MAX_LINES_IN_A_ROW"].ToString());
              configuration.MAX_METHODS_TO_PROCESS = Int64.Parse(reader["MAX_METHODS_TO_PROCESS"].ToString());
              configuration.MAX_PATH_LENGTH = Int64.Parse(reader["MAX_PATH_LENGTH"].ToString());
              configuration.MAX_PERSISTENT_OBJECTS = Int64.Parse(reader["MAX_PERSISTENT_OBJECTS"].ToString());
              configuration.MAX_QUERY_TIME = Int64.Parse(reader["MAX_QUERY_TIME"].ToString());
              configuration.MAXIMUM_PROCESSING_TIME = Int64.Parse(reader["MAXIMUM_PROCESSING_TIME"].ToString());
              configuration.MAXIMUM_VIRTUAL_MEMORY = Int64.Parse(reader["MAXIMUM_VIRTUAL_MEMORY"].ToString());
              configuration.MEMORY_LIMIT = Int64.Parse(reader["MEMORY_LIMIT"].ToString());
              configuration.MINIMUM_AVAILABLE_MEMORY = Int64.Parse(reader["MINIMUM_AVAILABLE_MEMORY"].ToString());
              configuration.PROCESS_ASCX = (bool)reader["PROCESS_ASCX"];
              configuration.PROCESS_ASPX = (bool)reader["PROCESS_ASPX"];
              configuration.GLOBAL_VARIABLES = (bool)reader["GLOBAL_VARIABLES"];
              configuration.DFGTimeout = Int64.Parse(reader["DFGTimeout"].ToString());
              configuration.BULK_SIZE = Int64.Parse(reader["BULK_SIZE"].ToString());
              configuration.MAX_NUMBER_OF_QUERIES = Int32.Parse(reader["MAX_NUMBER_OF_QUERIES"].ToString());
              configuration.FLOW_CACHE_CLEAR_FREQUENCY = Int32.Parse(reader["FLOW_CACHE_CLEAR_FREQUENCY"].ToString());
              configuration.MAX_QUERY_TIME_PER_100K = Int64.Parse(reader["MAX_QUERY_TIME_PER_100K"].ToString());
              configuration.SKIP_DEAD_END = (bool)reader["SKIP_DEAD_END"];
              configuration.MAX_PATH_ALGORITHM = (bool)reader["MAX_PATH_ALGORITHM"];
              configuration.MAX_CFG_SIZE = Int64.Parse(reader["MAX_CFG_SIZE"].ToString());
              configuration.INCLUDE_LEVEL = Int64.Parse(reader["INCLUDE_LEVEL"].ToString());
              configuration.INCREMENTAL_DEPTH = Int64.Parse(reader["INCREMENTAL_DEPTH"].ToString());
              configuration.PROCESS_RESOLVE = (bool)reader["PROCESS_RESOLVE"];
              configuration.PROCESS_UNCOMPILED_FILES = (bool)reader["PROCESS_UNCOMPILED_FILES"];
              configuration.REFLECTOR_PATH = (string)reader["REFLECTOR_PATH"];
              configuration.START_PATH_FROM_MEMBERS = (bool)reader["START_PATH_FROM_MEMBERS"];
              configuration.Name = (string)reader["Name"];
              configuration.OwningUser = (string)reader["Owner"];
              configuration.OwningTeamId = new Guid((string)reader["Owning_Team"]);
              configuration.IsPublic = (bool)reader["Is_Public"];
              // Original marks the freshly read object as unchanged, so SaveConfiguration writes
              // nothing for it until its Status is changed.
              configuration.Status = DataStatus.Original;

              return configuration;
          }
          finally
          {
              CxLogger.LogDebugMessage("DAL_ConfigurationActions.ReadEngineConfiguration.Exit");
          }
      }

      /// <summary>
      /// A lazy iterator: the reader opens only when enumeration starts and closes when it ends.
      /// Callers must therefore finish enumerating while con is still open, which each caller does
      /// by calling ToArray inside its using block.
      /// </summary>
      private static IEnumerable<EngineConfiguration> ReadEngineConfigurations( IDbConnection con, string SQL, DbParameter[] param)
      {
			using (DbDataReader reader = database.ExecuteCommandReturnReader(con, SQL, param))
			{
				while (reader.Read())
				{
					yield return ReadEngineConfiguration(reader);
				}
			}
      }

      /// <summary>
      /// The active-only load, used by the save paths to refresh the cache.
      /// </summary>
      public static EngineConfigurationCollection GetAllConfiguration()
      {
         return GetAllConfiguration(true);
      }

      /// <summary>
      /// With getActiveOnly true the query filters on is_deprecated = false; with false no
      /// parameter is passed and every row is read. The cache field is replaced only after the read
      /// succeeds, because an exception is rethrown before that assignment and the previous cache
      /// stays in place.
      /// </summary>
      public static EngineConfigurationCollection GetAllConfiguration(bool getActiveOnly)
      {
          EngineConfigurationCollection configurationCollection = new EngineConfigurationCollection();
			try
			{
				 CxLogger.LogDebugMessage("DAL_ConfigurationActions.GetAllConfiguration.Entrance");


				 using (IDbConnection con = database.GetDBConnection())
				 {
					 List<DbParameter> pParams = new List<DbParameter>();
					 if (getActiveOnly)
					 {
						 pParams.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, false));
					 }
					 string SQL = GetSqlStatment(pParams.ToArray());

					 // ToArray runs here, inside the using, so every row is read before the
					 // connection is disposed.
					 configurationCollection.EngineConfiguration_Array = ReadEngineConfigurations(con, SQL, pParams.ToArray()).ToArray();
					 configurationCollection.Status = DataStatus.Original;
				 }


			}
			catch (Exception e)
			{
				 CxLogger.LogError(e);
				 throw new Exception("DAL_ConfigurationActions.GetAllConfiguration", e);

			}
			finally
			{
				 CxLogger.LogDebugMessage("DAL_ConfigurationActions.GetAllConfiguration.Exit");
			}

			configurations = configurationCollection;
			return configurationCollection;
      }

      /// <summary>
      /// Removes every row with TRUNCATE instead of soft-deleting. The cache field is left
      /// untouched, so cached profiles stay visible through GetConfiguration until the cache is
      /// reset or reloaded. The result of ExecuteCommand is returned and also logged on exit.
      /// </summary>
      public static bool ClearAll()
      {
         bool retVal = false;
			try
			{
				 CxLogger.LogDebugMessage("DAL_ConfigurationActions.ClearAll.Entrance");

			  using (IDbConnection con = database.GetDBConnection())
			  {
				  string SQL = " TRUNCATE TABLE Configurations";

				  retVal = database.ExecuteCommand(con, SQL);
			  }

			  return retVal;

			}
			catch (Exception e)
			{
				 CxLogger.LogError(e);
				 throw new Exception("DAL_ConfigurationActions.ClearAll", e);

			}
			finally
			{
				 CxLogger.LogDebugMessage("DAL_ConfigurationActions.ClearAll.Exit", retVal);
			}

      }

      /// <summary>
      /// Soft-deletes every non-public, active profile the user owns, with one UPDATE per Id, then
      /// refreshes the cache with active rows. If the Id lookup fails it gives an empty list, so
      /// nothing is deprecated but the cache is still reloaded.
      /// </summary>
      public static void DeletePrivateUserConfigurations(String user)
      {
          IEnumerable<long> configurationIds = GetPrivateUserConfigurationIds(user);
          foreach (long id in configurationIds)
          {
              DeprecateConfiguration(id);
          }
          GetAllConfiguration();//update configuration
      }

      /// <summary>
      /// Unlike the other readers, this one logs errors and returns an empty list instead of
      /// rethrowing, so a failure and a user with no private profiles give the same result. The Ids
      /// are collected into a list before returning, so the reader and connection are closed before
      /// the caller runs its updates.
      /// </summary>
      private static IEnumerable<long> GetPrivateUserConfigurationIds(String user)
      {
          try
          {
              List<long> ids = new List<long>();

              // create the SQL parameter array
              using (IDbConnection con = database.GetDBConnection())
              {
                  List<DbParameter> parameters = new List<DbParameter>
                                {
                                database.GetDbParameter("@Owner", DbType.String, user),
                                database.GetDbParameter("@Is_Public", DbType.Boolean, false),
                                database.GetDbParameter("@is_deprecated", DbType.Boolean, false) 
                            };

                  string query = " SELECT Configurations.Id Id " +
                                 " FROM Configurations " +
                                 " WHERE Configurations.Owner = @Owner " +
                                 " AND Configurations.Is_Public = @Is_Public " +
                                 " AND Configurations.is_deprecated = @is_deprecated ";

                  using (DbDataReader reader = database.ExecuteCommandReturnReader(con, query, parameters.ToArray<DbParameter>()))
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
      /// A soft delete: the row stays and only is_deprecated is set, so queries that join on the
      /// Id, such as GetDeletedActiveConfigurations, still find it. The cache is not touched here;
      /// DeletePrivateUserConfigurations reloads it afterwards, but SaveConfiguration does not.
      /// </summary>
      private static void DeprecateConfiguration(long configurationId)
      {
          using (IDbConnection con = database.GetDBConnection())
          {
              DbParameter[] sqlParameters =
                        {
                            database.GetDbParameter("@Id", DbType.Int64, configurationId),
                            database.GetDbParameter("@is_deprecated", DbType.Boolean, true)
                        };

              database.ExecuteCommand(con, "UPDATE Configurations " +
                                 " SET is_deprecated = @is_deprecated " +
                                 " WHERE Id = @Id ", sqlParameters);
          }
      }

      /// <summary>
      /// Returns deprecated profiles still referenced by at least one task whose own is_deprecated
      /// is false. The join gives one row per matching task, so a profile used by three active
      /// tasks yields three identical rows, and Distinct reduces them to one. The result is not
      /// stored in the cache.
      /// </summary>
      public static EngineConfigurationCollection GetDeletedActiveConfigurations()
      {
          EngineConfigurationCollection configurationCollection = new EngineConfigurationCollection();
          try
          {
              // create the SQL parameter array
              using (IDbConnection con = database.GetDBConnection())
              {
                  List<DbParameter> pParams = new List<DbParameter> 
                        {
                            database.GetDbParameter("@not_deprecated", DbType.Boolean, false),
                            database.GetDbParameter("@deprecated", DbType.Boolean, true)
                        };
                  string SQL = @"Select Distinct " + SQL_selectFields +
                    " FROM Configurations " +
                    "JOIN Tasks ON Configurations.Id = Tasks.ConfigurationId" +
                    " WHERE Tasks.is_deprecated = @not_deprecated"
                                        + " AND Configurations.is_deprecated = @deprecated ";

                  configurationCollection.EngineConfiguration_Array = ReadEngineConfigurations(con, SQL, pParams.ToArray()).ToArray();
                  configurationCollection.Status = DataStatus.Original;
              }


          }
          catch (Exception e)
          {
              CxLogger.LogError(e);
              throw new Exception("DAL_PresetActions.GetDeletedActivePresets", e);

          }

          return configurationCollection;
      }

      public static void ResetConfigurationCache()
      {
          configurations = null;
      }
      
      public static EngineConfiguration GetConfigurationByName(string name)
      {
          EngineConfiguration configuration = new EngineConfiguration();
		  try
		  {
			  using (IDbConnection con = database.GetDBConnection())
			  {
				  // create the SQL parameter array
				  DbParameter[] pParams = { database.GetDbParameter("@Name", DbType.String, name)};

				  string SQL = GetSqlStatment(pParams);
				  using (DbDataReader reader = database.ExecuteCommandReturnReader(con, SQL, pParams))
				  {
					  while (reader.Read())
					  {
						  configuration = ReadEngineConfiguration(reader);
					  }
				  }
				  // Set even when no row matched, so the default object also reads as Original.
				  configuration.Status = DataStatus.Original;
			  }
		  }
		  catch (Exception e)
		  {
			  CxLogger.LogError(e);
			  throw new Exception("DAL_ConfigurationActions.GetConfigurationByName", e);
		  }

           return configuration;
      }
   }
}
