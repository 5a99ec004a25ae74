/*
 * Reads and maintains the Cwe table, which holds descriptions per language keyed by CweId, plus a
 * style-sheet row stored under CweId -1. GetQueryFilter turns the requested ids into a
 * parameterised OR filter. The array overload of GetCwe adds a language condition and wraps each
 * description as an HTML document around the style sheet, which GetCweCSS caches. The other GetCwe
 * overloads both call the array overload; the single-id one falls back first to language 1033 and
 * then to a placeholder item. DeleteAll empties the table, and SaveCwe applies each item's pending
 * status on one connection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Belvelio.SolviNix;
using System.Data.Common;
using System.Data;

using Belvelio.DataTypes;

namespace Belvelio.RalraTia
{
    public class DAL_CweActions
    {
        static IDataBase database =null;
        /// <summary>
        /// Cached style-sheet text; null means it has not been loaded yet. Once a row has been
        /// read, the text is kept for the life of the process.
        /// </summary>
        static string _Css = null;
        static DAL_CweActions()
        {
            database = DBFactory.GetDB();
        }

        static string GetQueryFilter(long[] cwe, List<DbParameter> parameters)
        {
            if (cwe == null)
            {
                return string.Empty;
            }

            StringBuilder queryFilter = new StringBuilder();
            for (long iter = 0; iter < cwe.Length; iter++)
            {
                if (iter != 0)
                {
                    queryFilter.Append(" OR ");
                }
                else
                {
                    queryFilter.Append(" WHERE (");
                }
                // Names are indexed by position, so a repeated id still gets its own distinct
                // parameter name.
                string paramName = "@CweId" + iter;
                queryFilter.Append(string.Format("CweId={0}", paramName));
                parameters.Add(database.GetDbParameter(paramName, DbType.Int64, cwe[iter]));
            }
            if (cwe.Length > 0)
            {
                // The parentheses keep the OR group apart from the " AND LanguageId" condition
                // that GetCwe appends.
                queryFilter.Append(")");
            }
            return queryFilter.ToString();
        }

        public static CweCollection GetCwe()
        {
            // A null id array means no id filter, and language 0 becomes 1033 in the array
            // overload, so this returns every row for language 1033.
            return GetCwe(null, 0);
        }

        public static CweCollection GetCwe(long cwe, int userLanguage)
        {
            Belvelio.DataTypes.CweCollection cweCol = GetCwe(new long[] { cwe }, userLanguage);
            // When nothing is found in the requested language, the same id is looked up again in
            // language 1033.
            if ((cweCol == null || cweCol.Cwe_Array.Length == 0) && userLanguage != 1033)
            {
                CxLogger.LogInformation("Cwe was not found CweId: {0}, Language: {1}", cwe, userLanguage);
                /* trying to the the CWE in English */
                cweCol = GetCwe(new long[] { cwe }, 1033);
            }
            if (cweCol == null || cweCol.Cwe_Array.Length == 0)
            {
                CxLogger.LogInformation("Cwe was not found CweId: {0}", cwe);
                /* create single not found Cwe */
                cweCol = new CweCollection();
                // Example: if id 79 is found in no language, the result holds one Cwe with CweId
                // 79 and Description "79". That description has no HTML wrapper, and its Status is
                // left at its default.
                cweCol.Cwe_Array = new Cwe[] { new Cwe { CweId = cwe, Description = cwe.ToString() } };

            }
            return cweCol;
        }

        static string GetCweCSS()
        {
            try
            {
                // A cached value returns without opening a connection. If no row was found
                // earlier, _Css is still null, so the query runs again.
                if (_Css != null)
                {
                    return _Css;
                }
                using (IDbConnection conn = database.GetDBConnection())
                {
                    // The style row has no language condition, so the first row the reader returns
                    // is used.
                    string command = "SELECT Description FROM Cwe WHERE CweId = -1 ";

                    DbDataReader dr = database.ExecuteCommandReturnReader(conn, command);
                    if (dr.Read())
                    {
                        _Css = dr["Description"].ToString();
                    }
                    dr.Close();
                }
                return _Css;
            }
            catch (Exception exc)
            {
                CxLogger.LogCriticalError(exc);
                // On failure the result is an empty string and nothing is cached, so the next call
                // queries again; descriptions built meanwhile get an empty style block.
                return "";
            }
        }

        public static Belvelio.DataTypes.CweCollection GetCwe(long[] cwe, int userLanguage)
        {
            CweCollection cweCol = new CweCollection();
            try
            {
                int lang = userLanguage;
                // Language 0 is read as "not given" and replaced by 1033.
                if (userLanguage == 0)
                {
                    lang = 1033;
                }
                // The style sheet is fetched before this method's connection opens; on a cold
                // cache GetCweCSS opens a connection of its own.
                string css = GetCweCSS();
                using (IDbConnection conn = database.GetDBConnection())
                {
                    List<DbParameter> parameters = new List<DbParameter>();
                    string queryFilter = GetQueryFilter(cwe, parameters);

                    // With no id filter the text reads "FROM Cwe WHERE LanguageId=@LanguageId";
                    // with a filter it reads "FROM Cwe WHERE (...) AND LanguageId=@LanguageId".
                    string command = "SELECT CweId, Description " +
                        "FROM Cwe " +
                        queryFilter + (queryFilter.Length == 0 ? " WHERE" : " AND") + " LanguageId=@LanguageId";
                    parameters.Add(database.GetDbParameter("@LanguageId", DbType.Int32, lang));

                    DbDataReader dr = database.ExecuteCommandReturnReader(conn, command, parameters.ToArray());
                    System.Collections.Generic.List<Belvelio.DataTypes.Cwe> cwes = new System.Collections.Generic.List<Belvelio.DataTypes.Cwe>();
                    while (dr.Read())
                    {
                        // The direct casts need CweId to come back as a long and Description as a
                        // non-null string; anything else throws InvalidCastException, which the
                        // catch logs and rethrows. Items are marked Original, so SaveCwe skips
                        // them until their status changes.
                        cwes.Add(new Belvelio.DataTypes.Cwe { CweId = (long)dr["CweId"], Description = "<html><style>" + css + "</style>\r\n\r\n" + (string)dr["Description"] + "</html>", Status = DataStatus.Original });
                    }
                    dr.Close();
                    cweCol = new CweCollection { Cwe_Array = cwes.ToArray() };
                }
            }
            catch (Exception exc)
            {
                CxLogger.LogCriticalError(exc);
                throw exc;
            }

            return cweCol;
        }

        public static bool DeleteAll()
        {
            bool result = false;
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    // This removes every row, including the CweId -1 style row, but does not clear
                    // _Css, so descriptions keep the style text already cached.
                    string command = " TRUNCATE TABLE Cwe ";

                    result = database.ExecuteCommand(conn, command);

                    return result;

                }
            }
            catch (Exception exc)
            {
                CxLogger.LogCriticalError(exc);
                throw exc;
            }
        }

        /// <summary>
        /// Applies each item's pending status to the table; items with status Original are skipped.
        /// </summary>
        public static bool SaveCwe(CweCollection cweCol)
        {
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {

                    string command = "";

                    // A null collection or a null array throws here, and the catch logs and
                    // rethrows it.
                    foreach (Belvelio.DataTypes.Cwe cwe in cweCol.Cwe_Array)
                    {
                        if (cwe.Status == DataStatus.Updated)
                        {
                            // The UPDATE matches on CweId alone, so it rewrites the description in
                            // every language row for that id; the DELETE below likewise removes
                            // every language row for the id.
                            command = " UPDATE Cwe " +
                                      " SET Description = @Description " +
                                      " WHERE CweId = @CweId ";
                            System.Data.Common.DbParameter descriptionParam = database.GetDbParameter("@Description", System.Data.DbType.String, cwe.Description);
                            System.Data.Common.DbParameter idParam = database.GetDbParameter("@CweId", System.Data.DbType.Int64, cwe.CweId);
                            database.ExecuteCommand(conn, command, descriptionParam, idParam);
                        }
                        else if (cwe.Status == DataStatus.New)
                        {
                            command = " INSERT INTO Cwe " +
                                    " (CweId, Description) " +
                                    " VALUES " +
                                    " (@CweId, @Description) ";
                            System.Data.Common.DbParameter descriptionParam = database.GetDbParameter("@Description", System.Data.DbType.String, cwe.Description);
                            System.Data.Common.DbParameter idParam = database.GetDbParameter("@CweId", System.Data.DbType.Int64, cwe.CweId);
                            database.ExecuteCommand(conn, command, descriptionParam, idParam);
                        }
                        else if (cwe.Status == DataStatus.Deleted)
                        {
                            command = " DELETE FROM Cwe " +
                                     " WHERE CweId = @CweId ";
                            System.Data.Common.DbParameter idParam = database.GetDbParameter("@CweId", System.Data.DbType.Int64, cwe.CweId);
                            database.ExecuteCommand(conn, command, idParam);
                        }
                        // Every item is reset to Original, so saving the same collection again writes
                        // nothing.
                        cwe.Status = DataStatus.Original; //After saving the cwe is no longer new or updated
                    }
                }

            }
            catch (Exception exc)
            {
                CxLogger.LogCriticalError(exc);
                throw exc;
            }
            // Reaching this point means every change was sent without an exception;
            // ExecuteCommand itself logs a failed statement and does not raise it.
            return true;
        }
        
    }
}
