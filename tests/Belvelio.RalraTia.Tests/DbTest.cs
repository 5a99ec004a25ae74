/*
 * Each derived test class gets a fresh uniquely named directory per test. The constructor points
 * the app domain's DataDirectory at it, and Dispose deletes it with all its contents.
 * DataDirectory is shared by the whole process, which is why test parallelization is turned off
 * for the assembly.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Belvelio.RalraTia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Belvelio.RalraTia.Tests
{
    /// <summary>Each test runs on new, empty databases in its own directory.</summary>
    public abstract class DbTest : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ralratia-" + Guid.NewGuid().ToString("N"));

        protected DbTest()
        {
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>Writes rows the DAL only reads (queries, projects, messages).</summary>
        protected static void Sql(string sql, params object[] values)
        {
            IDataBase db = DBFactory.GetDB();
            // Values bind by position as @p0, @p1 and so on, so the SQL must use those names in
            // order; a false result from ExecuteCommand fails the calling test.
            using (IDbConnection con = db.GetDBConnection())
                Assert.True(db.ExecuteCommand(con, sql, values.Select((v, i) => db.GetDbParameter("@p" + i, DbType.Object, v)).ToArray()));
        }
    }
}
