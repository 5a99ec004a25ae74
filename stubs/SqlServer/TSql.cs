// Stand-in for SQL Server's T-SQL dialect: rewrites the T-SQL constructs SQLite lacks into SQLite's
// own forms and leaves everything else as written.
using System.Text.RegularExpressions;

namespace SqlServer
{
    internal static class TSql
    {
        private const RegexOptions IgnoreCase = RegexOptions.IgnoreCase;
        private static readonly Regex CreateTable = new Regex(@"CREATE\s+TABLE\s+\[?(\w+)\]?\s*\((?:[^()]|\((?<d>)|\)(?<-d>))*(?(d)(?!))\)", IgnoreCase);
        private static readonly Regex Identity = new Regex(@"\[?(\w+)\]?(\s+\[?(?:BIGINT|INT|SMALLINT)\]?)\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", IgnoreCase);
        private static readonly Regex TextType = new Regex(@"\[?\b(?:N?VARCHAR|N?CHAR|N?TEXT)\b\]?(\s*\(\s*\d+\s*\))?", IgnoreCase);
        private static readonly Regex Top = new Regex(@"^(\s*SELECT\s+)TOP\s*\(?\s*(\d+)\s*\)?\s+(.*?)[\s;]*$", IgnoreCase | RegexOptions.Singleline);

        public static string Translate(string sql)
        {
            if (string.IsNullOrEmpty(sql))
                return sql;
            sql = Regex.Replace(sql, @"(\[dbo\]|\bdbo)\.", "", IgnoreCase);
            sql = Regex.Replace(sql, @"\(\s*max\s*\)", "", IgnoreCase);
            sql = Regex.Replace(sql, @"\s+(NON)?CLUSTERED\b", "", IgnoreCase);
            sql = Regex.Replace(sql, @"\bTRUNCATE\s+TABLE\b", "DELETE FROM", IgnoreCase);
            sql = Regex.Replace(sql, @"\bDELETE\s+(?!FROM\b)", "DELETE FROM ", IgnoreCase);
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)\s*-\s*(\d+)", "datetime('now','localtime','-$1 days')", IgnoreCase);
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", IgnoreCase);
            sql = Regex.Replace(sql, @"\bCONVERT\s*\(\s*CHAR\s*\(\s*8\s*\)\s*,\s*([\w.\[\]]+)\s*,\s*114\s*\)", "strftime('%H:%M:%S',$1)", IgnoreCase);
            sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", IgnoreCase);
            Match inserted = Regex.Match(sql, @"\bINSERT\s+INTO\s+\[?(\w+)\]?", IgnoreCase);
            sql = Regex.Replace(sql, @"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", inserted.Success
                ? "IFNULL((SELECT [seq] FROM [__identity] WHERE [tbl] = '" + inserted.Groups[1].Value + "'), last_insert_rowid())"
                : "last_insert_rowid()", IgnoreCase);
            sql = Regex.Replace(sql, @"(?<=[^;\s])(\s+)(?=INSERT\s+INTO\b)", ";$1", IgnoreCase);
            sql = Top.Replace(sql, "$1$3 LIMIT $2");
            return CreateTable.Replace(sql, TranslateCreateTable);
        }

        // IDENTITY becomes an insert trigger that numbers the row from the table's counter in [__identity],
        // so the column keeps its declared type (INT or BIGINT) and, as on SQL Server, a number is never
        // given twice, even after the last row is deleted; text columns compare case-insensitively, as
        // SQL Server's default collation does.
        private static string TranslateCreateTable(Match table)
        {
            string trigger = "";
            string ddl = Identity.Replace(table.Value, m =>
            {
                trigger = string.Format("; CREATE TABLE IF NOT EXISTS [__identity] ([tbl] TEXT PRIMARY KEY, [seq] INTEGER NOT NULL)" +
                                        "; CREATE TRIGGER [{0}_identity] AFTER INSERT ON [{0}] WHEN NEW.[{1}] IS NULL BEGIN " +
                                        "INSERT OR REPLACE INTO [__identity] ([tbl], [seq]) VALUES ('{0}', MAX(IFNULL((SELECT [seq] FROM [__identity] WHERE [tbl] = '{0}'), 0), " +
                                        "IFNULL((SELECT MAX([{1}]) FROM [{0}]), 0)) + 1); " +
                                        "UPDATE [{0}] SET [{1}] = (SELECT [seq] FROM [__identity] WHERE [tbl] = '{0}') WHERE rowid = NEW.rowid; END",
                                        table.Groups[1].Value, m.Groups[1].Value);
                return "[" + m.Groups[1].Value + "]" + m.Groups[2].Value;
            });
            return TextType.Replace(ddl, "$0 COLLATE NOCASE") + trigger;
        }
    }
}
