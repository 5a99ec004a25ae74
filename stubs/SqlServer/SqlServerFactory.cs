// Stand-in for SQL Server's client (System.Data.SqlClient): a DbProviderFactory over SQLite.
// Register it under <system.data><DbProviderFactories> with type "SqlServer.SqlServerFactory, SqlServer".
using System.Data.Common;

namespace SqlServer
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection() { return new SqlServerConnection(); }
        public override DbParameter CreateParameter() { return new Mono.Data.Sqlite.SqliteParameter(); }
    }
}
