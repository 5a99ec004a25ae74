// Stand-in for a SQL Server connection: opens a SQLite file and, when the file has no tables yet,
// creates them from the T-SQL schema named by the "Schema" keyword of the connection string.
// Keywords: Data Source (file; |DataDirectory| is expanded), Schema (T-SQL file, relative to the
// application base). Example: "Data Source=|DataDirectory|/CxDataBase.db;Schema=sql/schema.sql".
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public sealed class SqlServerConnection : DbConnection
    {
        private string connectionString = string.Empty;
        private string schemaFile;
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? string.Empty;
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                object schema;
                schemaFile = builder.TryGetValue("Schema", out schema) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string)schema) : null;
                builder.Remove("Schema");
                object source;
                if (builder.TryGetValue("Data Source", out source))
                {
                    string dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
                    builder["Data Source"] = ((string)source).Replace("|DataDirectory|", dataDirectory);
                }
                builder["BinaryGUID"] = "False";
                // Readers and one writer may work side by side, as on SQL Server.
                builder["Journal Mode"] = "WAL";
                Inner.ConnectionString = builder.ConnectionString;
            }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Close() { Inner.Close(); }

        public override void Open()
        {
            Inner.Open();
            using (var cmd = Inner.CreateCommand())
            {
                cmd.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'";
                if (schemaFile == null || Convert.ToInt64(cmd.ExecuteScalar()) > 0)
                    return;
                using (var tx = Inner.BeginTransaction())
                {
                    cmd.Transaction = tx;
                    cmd.CommandText = TSql.Translate(File.ReadAllText(schemaFile));
                    cmd.ExecuteNonQuery();
                    tx.Commit();
                }
            }
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return Inner.BeginTransaction();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlServerCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
