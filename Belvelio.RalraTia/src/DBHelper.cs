/*
 * Builds SQL INSERT, UPDATE, DELETE and WHERE text from DbParameter arrays and a table name. Each
 * column name comes from a parameter name with its leading '@' trimmed, wrapped in brackets.
 * Values are referenced by placeholder, so callers must attach the same parameters to the command.
 * GetUpdate splits the parameters by key into SET and WHERE parts, while GetDelete uses every
 * parameter as a condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using Belvelio.DataTypes;
using Belvelio.RalraTia;

namespace Belvelio.RalraTia
{
    internal static class DBHelper
    {

        public static string GetInsert(DbParameter[] param, string name)
        {

            string sInsert = "INSERT INTO {0} ({1}) VALUES ({2}) ";
            return string.Format(sInsert, name,
                            string.Join(", ", param.Select(p => "[" + p.ParameterName.TrimStart(new char[] { '@' })+ "]").ToArray())
                            , string.Join(", ", param.Select(p => p.ParameterName).ToArray()));
        }

        private static string GetEqStatment(DbParameter p)
        {
            return string.Format("{0} = @{1}",
                                 "[" + p.ParameterName.TrimStart('@') + "]", p.ParameterName.TrimStart('@'));
        }
        public static string GetUpdate(DbParameter[] param, string name, params string[] keys)
        {
            string sUpdate = "UPDATE {0} SET {1} {2} ";
            return string.Format(sUpdate, name,
                            string.Join(", ", param.Where(p => !keys.Contains(p.ParameterName)).Select(p => GetEqStatment(p)).ToArray())
                            , GetWhere(param, keys));

        }

        /// <summary>
        /// Joins the conditions with AND. An empty sequence returns an empty string, so no WHERE
        /// clause is added.
        /// </summary>
        public static string GetWhere(IEnumerable<DbParameter> param)
        {

            string[] wheres = param.Select(p => GetEqStatment(p)).ToArray();
            if (wheres == null || wheres.Length == 0)
            {
                return string.Empty;
            }

            return string.Format(" WHERE {0} ", string.Join(" AND ", wheres));
        }
        private static string GetWhere(DbParameter[] param, string[] keys)
        {


            return DBHelper.GetWhere(param.Where(p => keys.Contains(p.ParameterName)));
        }
        /// <summary>
        /// With no parameters, the text has no WHERE clause.
        /// </summary>
        public static string GetDelete(DbParameter[] param, string name)
        {
            string sDelete = "DELETE FROM {0} {1}";
            return string.Format(sDelete, name, GetWhere(param.AsEnumerable()));
        }

    }
}
