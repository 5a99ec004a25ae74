/*
 * Loads the stored query groups and their queries into a QueryCollection, reading every group from
 * QueryGroup left-joined with Auxiliary_Query, one row per query or one row for a group with no
 * queries. GetSelectSql builds the statement. ReadSimpleQueryGroups then walks the rows in order,
 * opening a new SimpleQueryGroup through ReadSimpleQueryGroup whenever the package id changes and
 * attaching each row's query through ReadSimpleQuery and QueryEnvironmentActions.AddQuery.
 * GetAllQueryEnvironment and GetQueryEnvironment supply the filter and parameters. The
 * GetParameters overloads build parameter arrays from a query or a group. All methods share the
 * one static database handle set in the static constructor.
 */
using Belvelio.RalraTia;
using Belvelio.SolviNix;
using Belvelio.DataActions;
using Belvelio.DataTypes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Belvelio.RalraTia
{
    public class DAL_Auxiliary_QueryActions
    {
		// Writer's guide: when you add a property to the select, add corresponding code to ReadSimpleQueryGroup & ReadSimpleQuery. Otherwise your property will not be populated.
		private const string SELECT_SQL =
		" SELECT " +
			// QueryGroup fields
			"QueryGroup.Name gName, QueryGroup.PackageId gPackageId, QueryGroup.FileName gFileName, " + 
			" QueryGroup.isReadOnly gisReadOnly, QueryGroup.Severity gSeverity, QueryGroup.isEncrypted gisEncrypted, " +
			" QueryGroup.Description gDescription, QueryGroup.[Language] gLanguage, QueryGroup.is_deprecated gis_deprecated, QueryGroup.Project_Id, " +
			// Auxiliary_Query fields
			" Auxiliary_Query.Name qName, Auxiliary_Query.QueryId qQueryId, Auxiliary_Query.[Source] qSource,"+
			// Writer's guide: DraftSource is null for inner join queries, hence "as string".
			"Auxiliary_Query.DraftSource qDraftSource, " +
			" Auxiliary_Query.Cwe qCwe, Auxiliary_Query.isExecutable qisExecutable, Auxiliary_Query.isEncrypted qisEncrypted," +
			"Auxiliary_Query.IsCheckOut qIsCheckOut ," +
			" Auxiliary_Query.Comments qComments, Auxiliary_Query.Severity qSeverity," +
			"Auxiliary_Query.UpdateTime qUpdateTime ," +
			" Auxiliary_Query.IsCheckOut qIsCheckOut ," +
			"Auxiliary_Query.CurrentUserName qCurrentUserName ," +
			"Auxiliary_Query.IsCompiled qIsCompiled, Auxiliary_Query.PackageId  qPackageId, Auxiliary_Query.is_deprecated qis_deprecated, " +
			" QueryGroup.LanguageName, QueryGroup.PackageType, QueryGroup.PackageTypeName " +
		" FROM QueryGroup " +
			" LEFT OUTER JOIN Auxiliary_Query ON Auxiliary_Query.PackageId = QueryGroup.PackageId " +	
		" WHERE QueryGroup.Name IS NOT NULL " +
		" ";

	
		// Language, package type and name to make sure that editors (taken from compilation info) are above the queries which they edit, when shown to the user.
		private const string AFTER_WHERE = " ORDER BY QueryGroup.LanguageName, QueryGroup.PackageType, " +
						"QueryGroup.PackageId, Auxiliary_Query.QueryId ";
		/// <summary>
		/// Shared by every static method here; assigned once, before first use, by the static
		/// constructor.
		/// </summary>
		private static readonly IDataBase database;

		static DAL_Auxiliary_QueryActions()
		{
			database = DBFactory.GetDB();
		}

		private static string GetSelectSql(bool getActiveOnly, string condition)
		{
			StringBuilder sb = new StringBuilder(SELECT_SQL);
			if (!String.IsNullOrEmpty(condition))
			{
				sb.Append(" AND " + condition);
			}
			if (getActiveOnly)
			{
				// The IS NULL branch keeps groups that have no queries, whose joined query columns
				// are null. Both tests use the same @is_deprecated parameter, which the caller
				// must add.
				sb.Append("AND " +
					" (Auxiliary_Query.is_deprecated = @is_deprecated OR Auxiliary_Query.is_deprecated IS NULL) " +
					"AND QueryGroup.is_deprecated = @is_deprecated ");
			}
			// Sorting by PackageId inside language and type keeps all rows of one package
			// together, which the grouping loop in ReadSimpleQueryGroups depends on.
			sb.Append(AFTER_WHERE);
			return sb.ToString();
		}

		/// <summary>
		/// Reads the g-prefixed aliases plus the unaliased LanguageName, PackageType,
		/// PackageTypeName and Project_Id columns. Any failed cast, such as DBNull in a string
		/// column, is logged and yields null. The caller then adds no group and retries on the
		/// package's next row.
		/// </summary>
		private static SimpleQueryGroup ReadSimpleQueryGroup(IDataRecord reader)
		{
			try
			{
				SimpleQueryGroup group = new SimpleQueryGroup();
				group.Description = ((string)reader["gDescription"]);
				group.isEncrypted = ((bool)reader["gisEncrypted"]);
				group.FileName = ((string)reader["gFileName"]);
				group.Name = ((string)reader["gName"]);
				group.PackageId = ((long)reader["gPackageId"]);
				group.ProjectId = ((long)reader["Project_Id"]);
				group.Language = ((Int32)reader["gLanguage"]);
				group.isReadOnly = ((bool)reader["gisReadOnly"]);
				group.Severity = ((Int32)reader["gSeverity"]);
				group.LanguageName = ((string)reader["LanguageName"]);
				group.PackageTypeName = ((string)reader["PackageTypeName"]);
				// Parsing the ToString text accepts either a numeric value or a matching enum
				// name. Text that matches neither throws, which the catch below turns into null.
				group.PackageType = ((SimpleQueryGroup.PackageTypeEnum)Enum.Parse(typeof(SimpleQueryGroup.PackageTypeEnum), (reader["PackageType"].ToString())));
				group.Status = ((bool)reader["gis_deprecated"] == true ? DataStatus.Deleted : DataStatus.Original);
				return group;
			}
			catch (Exception ex)
			{
				CxLogger.LogError("Error while reading query group: " + ex);
				return null;
			}
		}

		/// <summary>
		/// A null or DBNull qQueryId means the left join found no query for this group, so null is
		/// returned and nothing is attached. PackageId comes from the caller's group, not from the
		/// qPackageId column. Cast failures are logged and give null.
		/// </summary>
		private static SimpleQuery ReadSimpleQuery(DbDataReader reader, long packageId)
		{
			try
			{
				if(reader["qQueryId"] is DBNull || reader["qQueryId"] == null)
				{
					return null;
				}
				SimpleQuery query = new SimpleQuery();
				query.Comments = ((string)reader["qComments"]);
				query.Cwe = ((long)reader["qCwe"]);
				query.QueryId = ((long)reader["qQueryId"]);
				query.IsEncrypted = ((bool)reader["qisEncrypted"]);
				query.IsExecutable = ((bool)reader["qisExecutable"]);
				// UpdateTime not needed
				query.Name = ((string)reader["qName"]);
				query.PackageId = packageId;
				query.Severity = ((Int32)reader["qSeverity"]);
				query.Source = ((string)reader["qSource"]);
				query.DraftSource = reader["qDraftSource"] as string;
				// ReadSimpleQueryGroups overwrites this with true once the query is attached.
				query.WillBeExecuted = false;
				query.IsComplied = ((bool)reader["qIsCompiled"]);
				query.IsCheckOut = ((bool)reader["qIsCheckOut"]);
				query.Status = ((bool)reader["qis_deprecated"] == true ? DataStatus.Deleted : DataStatus.Original);
				return query;
			}
			catch (Exception ex)
			{
				CxLogger.LogError("Error while reading queries: " + ex);
				return null;
			}
		}

		/// <summary>
		/// Expects unprefixed column names (QueryId, Name, Cwe, isEncrypted and so on) plus
		/// qSource, so it fits a select shaped differently from SELECT_SQL. It has no try/catch, so
		/// a failed cast propagates to the caller.
		/// </summary>
		private static SimpleQuery ReadSimpleQuery(DbDataReader reader)
		{
            SimpleQuery query;


            if (reader["QueryId"] is DBNull || reader["QueryId"] == null)
            {
                return null;
            }

            query = new SimpleQuery();
            query.QueryId = ((Int64)reader["QueryId"]);
            query.Name = ((string)reader["Name"]);
            query.Source = ((string)reader["qSource"]);
            query.Cwe = ((Int64)reader["Cwe"]);

            query.IsEncrypted = ((bool)reader["isEncrypted"]);
			query.IsExecutable = ((bool)reader["isExecutable"]);
			query.Severity = ((Int32)reader["Severity"]);
			query.PackageId = ((Int64)reader["PackageId"]);
			query.Status = ((bool)reader["is_deprecated"] == true) ? DataStatus.Deleted : DataStatus.Original;
			return query;
		}
		/// <summary>
		/// Folds consecutive rows into groups. For rows with gPackageId 5, 5, 7, the first row
		/// builds group 5 and gives its first query, the second row adds a query to group 5, and
		/// the third row starts group 7. A package whose rows were not contiguous would produce a
		/// second group object.
		/// </summary>
		private static IEnumerable<SimpleQueryGroup> ReadSimpleQueryGroups(IDbConnection con, string SQL, DbParameter[] param)
		{
			List<SimpleQueryGroup> groups = new List<SimpleQueryGroup>();
			using (DbDataReader reader = database.ExecuteCommandReturnReader(con, SQL, param))
			{
				SimpleQueryGroup currentGroup = null;
				SimpleQueryGroup group = null;
				while (reader.Read())
				{
					// If we've moved to a new group...
					if (currentGroup == null || ((Int64)reader["gPackageId"]) != currentGroup.PackageId)
					{
						group = ReadSimpleQueryGroup(reader);
						currentGroup = group;
						if (group != null)
						{
							groups.Add(group);
						}
					}
					// ...Add query
					if (currentGroup != null)
					{
						SimpleQuery query = null;
						try
						{
							query = ReadSimpleQuery(reader, currentGroup.PackageId);
						}
						catch (Exception ex)
						{
							CxLogger.LogError(ex);
							query = null;
						}
						if (query != null)
						{
							// Every loaded query is marked executable and to be executed,
							// regardless of the isExecutable column.
							query.IsExecutable = true;
							query.WillBeExecuted = true;
							// The group AddQuery returns becomes currentGroup, and the next row's
							// gPackageId is compared against it.
							currentGroup = QueryEnvironmentActions.AddQuery(currentGroup, query);
						}
					}
				}
			}
			return groups;
		}
		public static QueryCollection GetAllQueryEnvironment(bool getActiveOnly)
		{
			QueryCollection queryEnv = new QueryCollection();
			try
			{
				using (IDbConnection con = database.GetDBConnection())
				{
					string SQL = GetSelectSql(getActiveOnly, string.Empty);
					List<DbParameter> parameters = new List<DbParameter>();
					if (getActiveOnly)
					{
						parameters.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, false));
					}
					queryEnv.Group_Array = (ReadSimpleQueryGroups(con, SQL, parameters.ToArray())).ToArray(); //query Env
					
					QueryEnvironmentActions.SetStatus(queryEnv, DataStatus.Original);
				}
			}
			catch (Exception ex)
			{
				CxLogger.LogCriticalError(ex);
				throw ex;
			}
			return queryEnv;
		}

		/// <summary>
		/// Restricts the load to one language and to groups whose Project_Id is 0 or pProjectId,
		/// and leaves out PackageId 1. Unlike GetAllQueryEnvironment, a failure is logged and an
		/// empty QueryCollection is returned instead of throwing.
		/// </summary>
		public static QueryCollection GetQueryEnvironment(bool getActiveOnly, int pLanguage, long pProjectId)
		{
			QueryCollection queryEnv = new QueryCollection();
			try
			{
				using (IDbConnection con = database.GetDBConnection())
				{
					// A group with Project_Id 0 matches whatever pProjectId is passed.
					string SQL = GetSelectSql(getActiveOnly, " QueryGroup.PackageId <> 1 AND QueryGroup.[Language] = @Language AND ( (QueryGroup.Project_Id = 0 OR QueryGroup.Project_Id = @Project_Id) ) ");
					List<DbParameter> parameters = new List<DbParameter>();
					if (getActiveOnly)
					{
						parameters.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, false));
					}
					parameters.Add(database.GetDbParameter("@Language", DbType.Int32, pLanguage));
					parameters.Add(database.GetDbParameter("@Project_Id", DbType.Int64, pProjectId));
					queryEnv.Group_Array = (ReadSimpleQueryGroups(con, SQL, parameters.ToArray())).ToArray(); //query Env

					QueryEnvironmentActions.SetStatus(queryEnv, DataStatus.Original);
				}
			}
			catch (Exception ex)
			{
				CxLogger.LogCriticalError(ex);
				queryEnv = new QueryCollection();
			}
			return queryEnv;
		}

		private static DbParameter[] GetParameters(SimpleQuery sq)
		{
			List<DbParameter> parameters = new List<DbParameter>();

			if (sq.Status != DataStatus.Deleted)
			{
				parameters.Add(database.GetDbParameter("@Source", DbType.String, sq.Source));
				parameters.Add(database.GetDbParameter("@DraftSource", DbType.String, sq.DraftSource));
				parameters.Add(database.GetDbParameter("@Cwe", DbType.Int64, sq.Cwe));
				parameters.Add(database.GetDbParameter("@isExecutable", DbType.Boolean, sq.IsExecutable));
				parameters.Add(database.GetDbParameter("@isEncrypted", DbType.Boolean, sq.IsEncrypted));
				parameters.Add(database.GetDbParameter("@Comments", DbType.String, sq.Comments));
				parameters.Add(database.GetDbParameter("@Severity", DbType.Int32, sq.Severity));

				parameters.Add(database.GetDbParameter("@Name", DbType.String, sq.Name));
				parameters.Add(database.GetDbParameter("@PackageId", DbType.Int64, sq.PackageId));
				// This sits inside the non-deleted branch, so the value bound here is always
				// false.
				parameters.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, sq.Status == DataStatus.Deleted));
				parameters.Add(database.GetDbParameter("@IsCompiled", DbType.Boolean, sq.IsComplied));
				parameters.Add(database.GetDbParameter("@IsCheckOut", DbType.Boolean, sq.IsCheckOut));
			}

			if (sq.QueryId != 0)
			{
				parameters.Add(database.GetDbParameter("@QueryId", DbType.Int64, sq.QueryId));
			}
			return parameters.ToArray();
		}
		private static DbParameter[] GetParameters(SimpleQueryGroup sqg)
		{
			List<DbParameter> parameters = new List<DbParameter>();
			if (sqg.Status != DataStatus.Deleted)
			{
				parameters.Add(database.GetDbParameter("@Description", DbType.String, sqg.Description));
				parameters.Add(database.GetDbParameter("@isEncrypted", DbType.Boolean, sqg.isEncrypted));
				parameters.Add(database.GetDbParameter("@FileName", DbType.String, sqg.FileName));
				parameters.Add(database.GetDbParameter("@Name", DbType.String, sqg.Name));
				parameters.Add(database.GetDbParameter("@Language", DbType.Int32, sqg.Language));
				parameters.Add(database.GetDbParameter("@LanguageName", DbType.String, sqg.LanguageName));
				parameters.Add(database.GetDbParameter("@PackageTypeName", DbType.String, sqg.PackageTypeName));
				// The enum is bound as its integer value.
				parameters.Add(database.GetDbParameter("@PackageType", DbType.Int32, ((int)sqg.PackageType)));
				parameters.Add(database.GetDbParameter("@isReadOnly", DbType.Boolean, sqg.isReadOnly));
				parameters.Add(database.GetDbParameter("@Severity", DbType.Int32, sqg.Severity));
				parameters.Add(database.GetDbParameter("@Project_Id", DbType.Int64, sqg.ProjectId));
				parameters.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, sqg.Status == DataStatus.Deleted));
			}

			if (sqg.PackageId != 0)
			{
				parameters.Add(database.GetDbParameter("@PackageId", DbType.Int64, sqg.PackageId));
			}

			return parameters.ToArray();
		}
    }
}
