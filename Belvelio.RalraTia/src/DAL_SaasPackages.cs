/*
 * Reads and writes the link between teams and SaaS packages through one shared database handle
 * created once in the static constructor. Reads return SaasPackageData objects built from
 * SaasPackages rows plus their preset ids from SaasPackagesPresetes, either for one team or for
 * every package. A team's package comes from its SaasTeamPackages row, which
 * AddCompanyToSaasPackage inserts. The methods fail in different ways: one team's package logs and
 * rethrows, insertion logs and throws a generic exception, the full list returns null, and the
 * team lookup returns a -1 package id.
 */
#pragma warning disable 1591

namespace Belvelio.RalraTia
{
    using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using Belvelio.DataTypes;
	using Belvelio.SolviNix;

	public class DAL_SaasPackages
    {
        /// <summary>
        /// Set once by the static constructor and shared by every method; each call still opens and
        /// disposes its own connection.
        /// </summary>
        private static readonly IDataBase database;
        
        static DAL_SaasPackages()
        {
            database = DBFactory.GetDB();
        }

        /// <summary>
        /// Returns a SaasPackage for a given teamId
        /// </summary>
        /// <param name="teamId">Team id represent orgId</param>
        public static SaasPackageData GetTeamSaaSPackage(string teamId)
        {

            SaasPackageData saasPackage = new SaasPackageData();
            try
            {
                using (IDbConnection connection = database.GetDBConnection())
                {
                    // A null teamId is sent as DBNull.Value, and SQL equality never matches NULL,
                    // so such a call ends in the "Could not retrieve package" exception.
                    DbParameter[] parameters = new DbParameter[] { database.GetDbParameter("@TeamId", DbType.String, (object)teamId ?? DBNull.Value) };
                    string saasPackageQuery = @"SELECT SaasPackages.Id
                                                        ,[Name]
                                                        ,[Users]
                                                        ,SaasPackages.Languages
                                                        ,[LOC]
                                                        ,[Presets]
                                                        ,[Free]
                                                        ,[SourceControlEnabled]
                                                        ,[CreatePDFEnabled]
                                                        ,[OnlineViewerEnabled]
                                                        ,[PluginsEnabled]
                                                        ,[System]
                                                        ,[ScansToDisplay]
                                                        ,SaasPackages.Is_Deprecated
                                                        FROM SaasPackages inner join SaasTeamPackages 
                                                        ON SaasTeamPackages.PackageId = SaasPackages.Id 
                                                       WHERE SaasTeamPackages.TeamId=@TeamId";

                    string presetsQuery = @"SELECT [PackageId]
                                                 ,[PresetId]
                                                  FROM SaasPackagesPresetes 
                                                  WHERE PackageId=@PackageId";

                    // This reader is disposed before the preset query runs on the same connection,
                    // and that query needs saasPackage.Id, so the two queries can only run in this
                    // order.
                    using (DbDataReader reader = database.ExecuteCommandReturnReader(connection, saasPackageQuery, parameters))
                    {
                        // Only the first joined row is read, so a team with several
                        // SaasTeamPackages rows gets whichever package the database returns first.
                        if (reader.Read())
                        {
                            // Numbers go through ToString and Parse so any numeric column type the
                            // provider returns converts. A DBNull becomes an empty string and
                            // Parse throws FormatException, and the bool casts throw on DBNull.
                            saasPackage.Id = Int64.Parse(reader["Id"].ToString());
                            saasPackage.Name = (string)reader["Name"];
                            saasPackage.Users = Int64.Parse(reader["Users"].ToString());
                            saasPackage.Languages = Int32.Parse(reader["Languages"].ToString());
                            saasPackage.LOC = Int64.Parse(reader["LOC"].ToString());
                            saasPackage.PresetsNumber = Int32.Parse(reader["Presets"].ToString());
                            saasPackage.Free = (bool)reader["Free"];
                            saasPackage.SourceControlEnabled = (bool)reader["SourceControlEnabled"];
                            saasPackage.CreatePDFEnabled = (bool)reader["CreatePDFEnabled"];
                            saasPackage.OnlineViewerEnabled = (bool)reader["OnlineViewerEnabled"];
                            saasPackage.PluginsEnabled = (bool)reader["PluginsEnabled"];
                            saasPackage.System = (bool)reader["System"];
                            saasPackage.ScansToDisplay = Int32.Parse(reader["ScansToDisplay"].ToString());
                            saasPackage.Is_Deprecated = (bool)reader["Is_Deprecated"];
                        }
                        else
                        {
                            throw new Exception("Could not retrieve package information for team: " + teamId);
                        }
                    }

                    //get presets
                    DbParameter[] presetParameters = new DbParameter[] { database.GetDbParameter("@PackageId", DbType.Int64, saasPackage.Id) };
                    using (DbDataReader reader = database.ExecuteCommandReturnReader(connection, presetsQuery, presetParameters))
                    {
                        // A package with no preset rows is treated as an error here, while
                        // GetSaasPackages returns an empty PresetsIds array for the same data.
                        if (reader.Read())
                        {
                            List<long> presets = new List<long>();
                            presets.Add(Int64.Parse(reader["PresetId"].ToString()));
                            while (reader.Read())
                            {
                                presets.Add(Int64.Parse(reader["PresetId"].ToString()));
                            }
                            saasPackage.PresetsIds = presets.ToArray();
                        }
                        else
                        {
                            throw new Exception("Could not retrieve preset information for package : " + teamId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in this method, including the two "Could not retrieve" exceptions
                // above, is logged here and thrown again to the caller.
                Belvelio.SolviNix.CxLogger.LogError(ex);
                throw ex;
            }

            return saasPackage;
        }

        /// <summary>
        /// Links a team to a package with Is_Deprecated fixed to false. It returns true on success;
        /// any failure throws, so false is never returned.
        /// </summary>
        public static bool AddCompanyToSaasPackage(string companyId, long packageId, long languages)
		{
			bool isAdd = false;

			using (IDbConnection connection = database.GetDBConnection())
            {
                // Unlike the read methods, this method opens the connection itself before
                // executing the insert.
                connection.Open();
				try
				{
					string sqlCommand = @"INSERT INTO SaasTeamPackages  
                                        ( [PackageId],
                                          [TeamId],
                                          [Languages],
                                          [Is_Deprecated]
                                        ) 
                                        VALUES 
                                        ( 
                                           @PackageId,
                                           @TeamId,
                                           @Languages,
                                           @Is_Deprecated)
                                       ";

					DbParameter[] parameters = new DbParameter[]{   database.GetDbParameter("@PackageId", DbType.Int64, packageId), 
																	database.GetDbParameter("@TeamId", DbType.String, companyId),
																	database.GetDbParameter("@Languages",DbType.Int64,languages),
                                                                    database.GetDbParameter("@Is_Deprecated",DbType.Boolean,false)};

					database.ExecuteCommand(connection, sqlCommand, parameters);
					isAdd = true;
				}
				catch (Exception ex)
				{
					CxLogger.LogError(ex);
					// The database exception is logged first and then replaced, so callers see
					// only this message and not the original error.
					throw new Exception("Error inserting SaasTeamPackages");
				}
			}
			return isAdd;
		}

		/// <summary>
		/// Returns every package with its presets from one query, or null if anything fails, so
		/// callers must check for null as well as for an empty array.
		/// </summary>
		public static SaasPackageData[] GetSaasPackages()
        {
            List<SaasPackageData> packageList = new List<SaasPackageData>();
            try
            {
                using (IDbConnection connection = database.GetDBConnection())
                {
                    // The query takes no parameters, but the execute call still expects an array.
                    DbParameter[] parameters = new DbParameter[] { };
                    //multiple presets
                    string saasPackageQuery = @"SELECT SaasPackages.Id
                                  ,SaasPackages.Name
                                  ,SaasPackages.Users
                                  ,SaasPackages.Languages
                                  ,SaasPackages.LOC
                                  ,SaasPackages.Presets
                                  ,SaasPackages.[Free]
                                  ,SaasPackages.SourceControlEnabled
                                  ,SaasPackages.CreatePDFEnabled
                                  ,SaasPackages.OnlineViewerEnabled
                                  ,SaasPackages.PluginsEnabled
                                  ,SaasPackages.System
                                  ,SaasPackages.ScansToDisplay
                                  ,SaasPackages.Is_Deprecated
                                  ,SaasPackagesPresetes.PresetId
                                FROM SaasPackages 
                                LEFT OUTER JOIN SaasPackagesPresetes ON SaasPackages.Id = SaasPackagesPresetes.PackageId
                                ORDER BY SaasPackages.Id ";

                    SaasPackageData lastSaasPackage = null;
                    SaasPackageData currentSaasPackage = null;
                    // The current package's preset ids. Each new package gets a fresh list, so ids
                    // never carry over from the previous package.
                    List<long> presets = null;

                    using (DbDataReader reader = database.ExecuteCommandReturnReader(connection, saasPackageQuery, parameters))
                    {
                        // Grouping relies on the ORDER BY keeping each package's rows together.
                        // For example, rows (1,10), (1,11), (2,NULL) give package 1 with presets
                        // {10, 11} and package 2 with {}. Without the ordering, a package split
                        // across the result would be added twice.
                        while (reader.Read())
                        {
                            // A change of Id against the previous row starts a new package. All
                            // other rows only add another preset to the current one.
                            if ( lastSaasPackage == null || (lastSaasPackage.Id != Int64.Parse(reader["Id"].ToString())))
                            {
                                presets = new List<long>();

                                currentSaasPackage = new SaasPackageData()
                                {
                                    Id = Int64.Parse(reader["Id"].ToString()),
                                    Name = (string)reader["Name"],
                                    Users = Int64.Parse(reader["Users"].ToString()),
                                    Languages = Int32.Parse(reader["Languages"].ToString()),
                                    LOC = Int64.Parse(reader["LOC"].ToString()),
                                    PresetsNumber = Int32.Parse(reader["Presets"].ToString()),
                                    Free = (bool)reader["Free"],
                                    SourceControlEnabled = (bool)reader["SourceControlEnabled"],
                                    CreatePDFEnabled = (bool)reader["CreatePDFEnabled"],
                                    OnlineViewerEnabled = (bool)reader["OnlineViewerEnabled"],
                                    PluginsEnabled = (bool)reader["PluginsEnabled"],
                                    System = (bool)reader["System"],
                                    ScansToDisplay = Int32.Parse(reader["ScansToDisplay"].ToString()),
                                    Is_Deprecated = (bool)reader["Is_Deprecated"],
                                };

                                // The left join yields NULL PresetId for a package with no
                                // presets. It arrives as DBNull, whose ToString is empty, so no id
                                // is added.
                                if (reader["PresetId"] != null && !string.IsNullOrEmpty(reader["PresetId"].ToString()))
                                {
                                    presets.Add(Int64.Parse(reader["PresetId"].ToString()));
                                }
                                // PresetsIds is rebuilt from the list on every row, so after the
                                // package's last row it holds all of its ids.
                                currentSaasPackage.PresetsIds = presets.ToArray();
                                // From here on, lastSaasPackage and currentSaasPackage point to
                                // the same object. The first is used for the Id comparison and the
                                // second for adding presets.
                                lastSaasPackage = currentSaasPackage;
                                packageList.Add(currentSaasPackage);
                            }
                            else
                            {
                                if (reader["PresetId"] != null && !string.IsNullOrEmpty(reader["PresetId"].ToString()))
                                {
                                    presets.Add(Int64.Parse(reader["PresetId"].ToString()));
                                }
                                currentSaasPackage.PresetsIds = presets.ToArray();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                // Errors are logged and swallowed, and null is returned in place of a partial
                // list.
                return null;
            }
            return packageList.ToArray();
        }

		/// <summary>
		/// Looks up a team's package id and language count. It never throws: a missing row or any
		/// error leaves packageId at -1.
		/// </summary>
		public static TeamPackageData GetTeamPackageIdForTeam(Guid guid)
		{
		    // -1 marks "no package found", because a failed query is logged and returns this same
		    // object unchanged, with languages and teamId still unset.
		    TeamPackageData data = new TeamPackageData() {packageId = -1 };
			try
			{
				using (IDbConnection connection = database.GetDBConnection())
				{					
					// The Guid is matched as its default string form, lowercase hex with hyphens,
					// against the TeamId column, the same column the other methods match with a
					// plain string.
					DbParameter[] parameters = new DbParameter[]{database.GetDbParameter("@TeamId", DbType.String, guid.ToString())};

					string sqlCommand = " SELECT PackageId, Languages FROM SaasTeamPackages Where TeamId = @TeamId";
					using (DbDataReader reader = database.ExecuteCommandReturnReader(connection, sqlCommand, parameters))
					{
						// Only the first matching row is used, and teamId is set only when a row
						// exists.
						if (reader.Read())
						{
							data.packageId = Int64.Parse(reader["PackageId"].ToString());
						    data.languages = Int64.Parse(reader["Languages"].ToString());
                            data.teamId = guid.ToString();
                        }
					}
				}
			}
			catch (Exception ex)
			{
				CxLogger.LogError(ex);
			}
			return data;
		}
	}
}
