/*
 * Reads and writes the EngineServers table of engine servers and the EngineSessionToServer table
 * that records which server each session ran on. Each method opens its own connection from the
 * shared static database handle and uses parameterised SQL. Reads convert column values through
 * ToString and Parse. GetServers, GetSessionToURI and both SaveSessionToServer overloads log and
 * rethrow failures. UpdateEngineServer, DeleteEngineServer and CreateEngineServer log failures and
 * return false or -1 instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvelio.DataTypes;
using System.Data;
using System.Data.Common;
using Belvelio.RalraTia;
using Belvelio.SolviNix;
using System.Data.OleDb;

namespace Belvelio.RalraTia
{
	public class DAL_EngineServerList
	{
		private static IDataBase database;

		static DAL_EngineServerList()
		{
			database = DBFactory.GetDB();
		}

		/// <summary>
		/// Only rows with ACTIVE = 1 are returned. Because values pass through ToString and Parse,
		/// a DBNull Id or MAX_SCANS parses "" and throws a FormatException, which is logged and
		/// rethrown.
		/// </summary>
		public static List<EnginServerConfiguration> GetServers()
		{
			List<EnginServerConfiguration> engines = new List<EnginServerConfiguration>();

			try
			{
				using (IDbConnection con = database.GetDBConnection())
				{
					string SQL =    "SELECT Id, ServerURI, ServerName, MAX_SCANS" +
									" from EngineServers " +
									"WHERE ACTIVE = 1 ";

					System.Data.Common.DbDataReader reader = database.ExecuteCommandReturnReader(con, SQL);
					List<Cwe> Cwes = new List<Cwe>();
					while (reader.Read())
					{
						engines.Add(new Belvelio.DataTypes.EnginServerConfiguration(){
							Id			= long.Parse(reader["Id"].ToString()),
							URI			= (reader["ServerURI"].ToString()),
							ServerName	= (reader["ServerName"].ToString()),
							Max_Scans   = int.Parse(reader["MAX_SCANS"].ToString())
						});
					}
					reader.Close();
				}
			}
			catch (Exception ex)
			{
				CxLogger.LogError(ex);
				throw ex;
			}

			return engines;
		}

		/// <summary>
		/// The argument is a point in time, and sessions with ScanTime at or after it are returned.
		/// If one SessionId appears with two ServerIds, the indexer assignment keeps the last row
		/// read instead of throwing.
		/// </summary>
		public static Dictionary<string, long> GetSessionToURI(DateTime days)
		{
			Dictionary<string, long> engines = new Dictionary<string, long>();

			try
			{
				using (IDbConnection con = database.GetDBConnection())
				{
					DbParameter[] paramaters = new DbParameter[] {
						database.GetDbParameter("@ScanTime", DbType.DateTime , days)
					};

					string SQL = "SELECT DISTINCT SessionId, ServerId " +
								 "from EngineSessionToServer " +
								 "WHERE ScanTime >= @ScanTime ";

					System.Data.Common.DbDataReader reader = database.ExecuteCommandReturnReader(con, SQL, paramaters);
					List<Cwe> Cwes = new List<Cwe>();
					while (reader.Read())
					{
						engines[reader["SessionId"].ToString()] = long.Parse(reader["ServerId"].ToString());
					}
					reader.Close();
				}
			}
			catch (Exception ex)
			{
				CxLogger.LogError(ex);
				throw ex;
			}

			return engines;
		}

		/// <summary>
		/// Runs one INSERT per pair on a single connection, each stamped with its own DateTime.Now.
		/// Success reflects only the last insert. A null or empty dictionary returns false without
		/// touching the database. If an insert throws, those already executed are not undone here.
		/// </summary>
		public static bool SaveSessionToServer(Dictionary<string, long> SesToServerId)
		{
			bool Success = false;

			try
			{
				using (IDbConnection con = database.GetDBConnection())
				{
					if (SesToServerId != null)
					{
						foreach (KeyValuePair<string, long> kvPair in SesToServerId)
						{
							DbParameter[] paramaters = new DbParameter[] {
									database.GetDbParameter("@SessionId"	, DbType.String	, kvPair.Key)		,
									database.GetDbParameter("@ServerId"		, DbType.Int64	, kvPair.Value)		,
									database.GetDbParameter("@ScanTime"		, DbType.DateTime	, DateTime.Now)
								};

							string SQL = "INSERT into EngineSessionToServer " +
										 "(SessionId, ServerId, ScanTime) " +
										 "values (@SessionId, @ServerId, @ScanTime) ";

							Success = database.ExecuteCommand(con, SQL, paramaters);
						}
					}
				}
			}
			catch (Exception ex)
			{
				CxLogger.LogError(ex);
				throw ex;
			}
			return Success;
		}

        /// <summary>
        /// A single-pair form of the dictionary overload with the same insert. Its result is that
        /// one command's outcome.
        /// </summary>
        public static bool SaveSessionToServer(KeyValuePair<string, long> SesToServerId)
        {
            bool Success = false;

            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    DbParameter[] paramaters = new DbParameter[] {
					database.GetDbParameter("@SessionId", DbType.String, SesToServerId.Key),
					database.GetDbParameter("@ServerId", DbType.Int64, SesToServerId.Value),
					database.GetDbParameter("@ScanTime", DbType.DateTime, DateTime.Now) };

                    string SQL = "INSERT into EngineSessionToServer " + "(SessionId, ServerId, ScanTime) " + "values (@SessionId, @ServerId, @ScanTime) ";

                    Success = database.ExecuteCommand(con, SQL, paramaters);
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw ex;
            }

            return Success;
        }

		/// <summary>
		/// Matches the row by Id and rewrites URI, name and MAX_SCANS. A failure is logged and
		/// returns false.
		/// </summary>
		public static bool UpdateEngineServer(EnginServerConfiguration updatedEngine)
		{
			bool Success = false;
			try
			{
				using (IDbConnection con = database.GetDBConnection())
				{
					DbParameter[] paramaters = new DbParameter[] {
						database.GetDbParameter("@ServerName", DbType.String, updatedEngine.ServerName),
						database.GetDbParameter("@ServerURI" , DbType.String, updatedEngine.URI),
                        database.GetDbParameter("@MAX_SCANS" , DbType.Int32, updatedEngine.Max_Scans),
						database.GetDbParameter("@ID"		 , DbType.Int64, updatedEngine.Id)
					};

					string SQL = "UPDATE EngineServers SET " +
								 "ServerURI = @ServerURI " +
								 ",ServerName = @ServerName " +
								 ",MAX_SCANS = @MAX_SCANS " +
								 "WHERE Id = @ID ";

					Success = database.ExecuteCommand(con, SQL, paramaters);
				}
			}
			catch (Exception ex)
			{
				CxLogger.LogError(ex);
			}

			return Success;
		}

		public static bool DeleteEngineServer(long id)
		{
			bool Success = false;

			try
			{
				using (IDbConnection con = database.GetDBConnection())
				{
                    DbParameter[] paramaters = new DbParameter[] {
						database.GetDbParameter("@ID"		 , DbType.Int64, id)
					};

                    // Removes the row outright. GetServers, by contrast, hides servers through the
                    // ACTIVE flag.
                    string SQL = "DELETE EngineServers WHERE Id = @ID ";

                    Success = database.ExecuteCommand(con, SQL, paramaters);
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }

            return Success;
        }

		/// <summary>
		/// Inserts the server with Active set to 1, so GetServers lists it at once. It returns the
		/// identity generated by the database, or -1 if the insert fails. The statement does not
		/// use updatedEngine.Id.
		/// </summary>
		public static long CreateEngineServer(EnginServerConfiguration updatedEngine)
		{
			long ID = -1;

			try
			{
                using (IDbConnection con = database.GetDBConnection())
                {
                    DbParameter[] paramaters = new DbParameter[] {
						database.GetDbParameter("@ServerName", DbType.String, updatedEngine.ServerName),
						database.GetDbParameter("@ServerURI" , DbType.String, updatedEngine.URI),
                        database.GetDbParameter("@MAX_SCANS" , DbType.Int32, updatedEngine.Max_Scans),
						database.GetDbParameter("@ID"		 , DbType.Int64, updatedEngine.Id)
					};

                    string SQL = "INSERT INTO EngineServers " +
                                 "(ServerURI ,ServerName " +
                                 ",Active ,MAX_SCANS) " +
                                 "VALUES (@ServerURI, @ServerName " +
								 ",1 ,@MAX_SCANS)";
                 
                    ID = database.ExecuteCommandReturnIdentity(con, SQL, paramaters);
				}
			}
			catch (Exception ex)
			{
				CxLogger.LogError(ex);
			}
			return ID;
		}
    }
}
