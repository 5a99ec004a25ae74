// Stand-in for a SQL Server data reader: hands out SQLite rows with SQL Server's CLR types.
// Declared columns already come back typed by Mono.Data.Sqlite; for computed columns COUNT gives
// Int32 and a date-time text gives DateTime, as SQL Server does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServer
{
    public sealed class SqlServerDataReader : DbDataReader
    {
        private static readonly Regex CountAlias = new Regex(@"\bCOUNT\s*\([^()]*\)\s*(?:AS\s+)?\[?(\w+)", RegexOptions.IgnoreCase);
        private static readonly Regex Alias = new Regex(@"\b(\w+)\s+AS\s+\[?(\w+)", RegexOptions.IgnoreCase);
        private static readonly Regex DateText = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$");
        private readonly DbDataReader inner;
        private readonly HashSet<string> countColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        internal SqlServerDataReader(DbDataReader inner, string sql)
        {
            this.inner = inner;
            foreach (Match m in CountAlias.Matches(sql ?? string.Empty))
                countColumns.Add(m.Groups[1].Value);
            // A count renamed again in an outer query ("NumOfResults AS Count") stays a count.
            foreach (Match m in Alias.Matches(sql ?? string.Empty))
                if (countColumns.Contains(m.Groups[1].Value))
                    countColumns.Add(m.Groups[2].Value);
        }

        /// <summary>
        /// Only counts and date-shaped text in computed columns are retyped. Any other expression
        /// keeps SQLite's type, while SQL Server types it by the expression. A computed string that
        /// looks like a date becomes a DateTime even where SQL Server would return text.
        /// </summary>
        public override object GetValue(int i)
        {
            object value = inner.GetValue(i);
            if (!string.IsNullOrEmpty(inner.GetDataTypeName(i)))
                return value;
            if (value is long && IsCount(i))
                return Convert.ToInt32(value);
            var text = value as string;
            if (text != null && DateText.IsMatch(text))
                return DateTime.Parse(text, CultureInfo.InvariantCulture);
            return value;
        }

        private bool IsCount(int i)
        {
            string name = inner.GetName(i);
            return string.IsNullOrEmpty(inner.GetDataTypeName(i)) &&
                   (countColumns.Contains(name) || name.StartsWith("count(", StringComparison.OrdinalIgnoreCase));
        }

        public override object this[int i] { get { return GetValue(i); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++)
                values[i] = GetValue(i);
            return n;
        }

        public override Type GetFieldType(int i)
        {
            return IsCount(i) ? typeof(int) : inner.GetFieldType(i);
        }

        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override void Close() { inner.Close(); }
        public override bool GetBoolean(int i) { return inner.GetBoolean(i); }
        public override byte GetByte(int i) { return inner.GetByte(i); }
        public override long GetBytes(int i, long o, byte[] b, int bo, int l) { return inner.GetBytes(i, o, b, bo, l); }
        public override char GetChar(int i) { return inner.GetChar(i); }
        public override long GetChars(int i, long o, char[] b, int bo, int l) { return inner.GetChars(i, o, b, bo, l); }
        public override string GetDataTypeName(int i) { return inner.GetDataTypeName(i); }
        public override DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
        public override decimal GetDecimal(int i) { return inner.GetDecimal(i); }
        public override double GetDouble(int i) { return inner.GetDouble(i); }
        public override float GetFloat(int i) { return inner.GetFloat(i); }
        public override Guid GetGuid(int i) { return inner.GetGuid(i); }
        public override short GetInt16(int i) { return inner.GetInt16(i); }
        public override int GetInt32(int i) { return inner.GetInt32(i); }
        public override long GetInt64(int i) { return inner.GetInt64(i); }
        public override string GetName(int i) { return inner.GetName(i); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetString(int i) { return inner.GetString(i); }
        public override bool IsDBNull(int i) { return inner.IsDBNull(i); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
    }
}
