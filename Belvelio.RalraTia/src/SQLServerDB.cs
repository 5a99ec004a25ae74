/*
 * Runs SQL for the DAL classes through a provider factory and connection strings given at
 * construction. Connections are handed out closed. Each Execute* helper opens the connection on
 * demand through CreateCommand, binds the given parameters and an optional transaction, then runs
 * the statement. The helpers that dispose their command also clear its parameters, so one set of
 * DbParameter objects can serve several commands in a row. The connection stays open after each
 * call until the caller disposes it. Identity inserts rely on SQL Server's SCOPE_IDENTITY.
 */
using System;
using System.Data;
using System.Data.Common;
using Belvelio.SolviNix;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// The SQL Server database: runs the DAL's T-SQL through the configured ADO.NET provider.
    /// </summary>
    public class SQLServerDB : IDataBase
    {
        /// <summary>
        /// Every connection and parameter is created through this factory.
        /// </summary>
        private readonly DbProviderFactory factory;
        private readonly string connectionString;
        /// <summary>
        /// Null when CxAudit is not configured. GetAuditrailDBConnection then returns a connection
        /// whose ConnectionString was set to null.
        /// </summary>
        private readonly string auditConnectionString;

        public SQLServerDB(DbProviderFactory factory, string connectionString, string auditConnectionString)
        {
            this.factory = factory;
            this.connectionString = connectionString;
            this.auditConnectionString = auditConnectionString;
        }

        public IDbConnection GetDBConnection()
        {
            return CreateConnection(connectionString);
        }

        public IDbConnection GetAuditrailDBConnection()
        {
            return CreateConnection(auditConnectionString);
        }

        private IDbConnection CreateConnection(string cs)
        {
            // The connection is returned closed. CreateCommand opens it when a command first runs
            // on it.
            DbConnection con = factory.CreateConnection();
            con.ConnectionString = cs;
            return con;
        }

        public IDbCommand GetDBCommand(string sql, IDbConnection con)
        {
            // Unlike CreateCommand, this neither opens the connection nor adds parameters or a
            // transaction.
            IDbCommand cmd = con.CreateCommand();
            cmd.CommandText = sql;
            return cmd;
        }

        public DbParameter GetDbParameter(string name, DbType type, object value)
        {
            DbParameter parameter = factory.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = type;
            // A null value is stored as DBNull.Value, because ADO.NET treats a null Value as a
            // missing parameter rather than SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        private static IDbCommand CreateCommand(IDbConnection con, string sql, IDbTransaction transaction, DbParameter[] parameters)
        {
            // Only a Closed connection is opened. One already open, for example after an earlier
            // call in the same using block, is reused as it is.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            IDbCommand cmd = con.CreateCommand();
            cmd.CommandText = sql;
            // A null transaction leaves the command outside any transaction.
            cmd.Transaction = transaction;
            if (parameters != null)
            {
                foreach (DbParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
            }
            return cmd;
        }

        public bool ExecuteCommand(IDbConnection con, string sql, params DbParameter[] parameters)
        {
            return ExecuteCommand(con, sql, null, parameters);
        }

        /// <summary>
        /// True when the command ran; for a SELECT, when it returned a row. Errors are logged and
        /// give false.
        /// </summary>
        public bool ExecuteCommand(IDbConnection con, string sql, IDbTransaction transaction, params DbParameter[] parameters)
        {
            try
            {
                using (IDbCommand cmd = CreateCommand(con, sql, transaction, parameters))
                {
                    try
                    {
                        // A statement with leading spaces, such as " SELECT [ID] FROM ...", still
                        // counts as a SELECT after TrimStart, and the result then says whether at
                        // least one row came back. " INSERT ..." or " DELETE ..." goes to
                        // ExecuteNonQuery and gives true however many rows it touched.
                        if (sql.TrimStart().StartsWith("SELECT", StringComparison.OrdinalIgnoreCase))
                        {
                            using (IDataReader reader = cmd.ExecuteReader())
                            {
                                return reader.Read();
                            }
                        }
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                    finally
                    {
                        // Detaching the parameters lets the caller pass the same DbParameter
                        // objects to a later command. SqlClient refuses a parameter that still
                        // belongs to another command's collection.
                        cmd.Parameters.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                return false;
            }
        }

        public DbDataReader ExecuteCommandReturnReader(IDbConnection con, string sql, params DbParameter[] parameters)
        {
            // Neither the command nor the reader is disposed here; the caller's using block on the
            // reader ends the read. The parameters stay attached to this command.
            return (DbDataReader)CreateCommand(con, sql, null, parameters).ExecuteReader();
        }

        /// <summary>
        /// The first column of the first row, or null when there is no row.
        /// </summary>
        public object ExecuteScalarReturnObject(IDbConnection con, string sql, params DbParameter[] parameters)
        {
            using (IDbCommand cmd = CreateCommand(con, sql, null, parameters))
            {
                // ExecuteScalar gives DBNull.Value when the first row's first column is NULL, as
                // with MAX over no rows.
                object value = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return value;
            }
        }

        public long ExecuteCommandReturnIdentity(IDbConnection con, string sql, params DbParameter[] parameters)
        {
            return ExecuteCommandReturnIdentity(con, sql, null, parameters);
        }

        public long ExecuteCommandReturnIdentity(IDbConnection con, string sql, IDbTransaction transaction, params DbParameter[] parameters)
        {
            // Appending "; SELECT SCOPE_IDENTITY()" makes the batch return the identity created by
            // the INSERT in this scope. For example, " INSERT ... " becomes " INSERT ... ; SELECT
            // SCOPE_IDENTITY()".
            using (IDbCommand cmd = CreateCommand(con, sql + "; SELECT SCOPE_IDENTITY()", transaction, parameters))
            {
                object id = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                // SCOPE_IDENTITY returns a decimal, so Convert.ToInt64 is used instead of a cast.
                // When nothing was inserted, NULL arrives as DBNull and the conversion throws.
                return Convert.ToInt64(id);
            }
        }
    }

    /// <summary>
    /// The embedded (VistaDB) database, which the result readers test for. No VistaDB API is called
    /// anywhere and DBFactory never builds one, so it has no members.
    /// </summary>
    public class VistaDbDB
    {
    }
}
