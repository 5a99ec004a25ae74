using System;

namespace ConnectToDB
{
    public delegate void ConnectionEstablishedEventHandler(object sender, SqlEventArgs e);

    /// <summary>
    /// Carries the connection string of a tested connection; empty when the test failed.
    /// </summary>
    public class SqlEventArgs : EventArgs
    {
        public SqlEventArgs(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }
    }

    /// <summary>
    /// The database attach settings handed to the SQL Server page.
    /// </summary>
    public class AttachDB
    {
    }
}
