/*
 * Reads localized system messages and manages which row of the Languages table is marked as the
 * default. Each method uses the database handle fetched once by the static constructor and opens
 * its own connection. Every method except SetDefaultLanguage logs entry and exit at debug level.
 * On failure they log the error and throw, the first three wrapping it in a new exception.
 * GetServerLanguageList maps stored language ids to CultureInfo objects flagged with their default
 * state. SetDefaultLanguage first checks the target id, then moves the default flag inside a
 * transaction.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.Common;

using Belvelio.SolviNix;

namespace Belvelio.RalraTia
{
    public class DAL_LanguageSupport
    {
        /// <summary>
        /// Table and column names are put into SQL text with string.Format; only these constants go
        /// in that way, and values always travel as parameters.
        /// </summary>
        private const string MESSAGE_TABLE_NAME = "SystemMessages";
        private const string MESSAGES_MESSAGE_COL_NAME = "Message";

        private const string LANGUAGES_TABLE_NAME = "Languages";
        private const string LANGUAGES_ID_COL_NAME = "Id";
        private const string LANGUAGE_IS_DEFAULT_COL_NAME = "IsDefault";

        private static readonly IDataBase database;
        static DAL_LanguageSupport()
        {
            database = DBFactory.GetDB();
        }

        public static string GetMessage(int messageId, int lang)
        {
            string retVal = string.Empty;
            CxLogger.LogDebugMessage("DAL_LanguageSupport.GetMessage.Entrance", messageId, lang);
            try
            {
                CxLogger.LogDebugMessage("DAL_ConfigurationActions.GetConfiguration.Entrance", messageId, lang);
                using (IDbConnection conn = database.GetDBConnection())
                {
                    string cmd = string.Format("Select {0} FROM {1} WHERE Id=@Id AND [Language]=@Language", MESSAGES_MESSAGE_COL_NAME, MESSAGE_TABLE_NAME);

                    DbParameter[] pArr = new DbParameter[]
                    {
                        database.GetDbParameter("@Id", DbType.Int32, messageId),
                        database.GetDbParameter("@Language", DbType.Int32, lang)
                    };
                    object retIDstr = database.ExecuteScalarReturnObject(conn, cmd, pArr);

                    // A null scalar leaves the empty-string default, so a missing message returns
                    // "" instead of throwing.
                    if (retIDstr != null)
                    {
                        retVal = retIDstr.ToString();
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                // The wrapper message carries both inputs, for example
                // "DAL_LanguageSupport.GetMessage (5 1033)".
                throw new Exception(string.Format("DAL_LanguageSupport.GetMessage ({0} {1})", messageId, lang), ex);
            }
            finally
            {
                // The finally block logs the exit on both the return path and the throw path.
                CxLogger.LogDebugMessage("DAL_LanguageSupport.GetMessage.Exit");
            }
        }

        public static int GetDefaultLanguage()
        {
            int retVal = 0;

            CxLogger.LogDebugMessage("DAL_LanguageSupport.GetDefaultLanguage.Entrance");
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    string cmd = string.Format("Select {0} FROM {1} WHERE IsDefault=1", LANGUAGES_ID_COL_NAME, LANGUAGES_TABLE_NAME);

                    object retIDstr = database.ExecuteScalarReturnObject(conn, cmd, null);

                    // If no row is flagged as default, the method returns 0.
                    if (retIDstr != null)
                    {
                        // Int16.Parse requires the id to fit in 16 bits; 1033 fits, while a larger
                        // value throws OverflowException, which is wrapped below.
                        retVal = Int16.Parse(retIDstr.ToString());
                    }
                }

                return retVal;
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception ("DAL_LanguageSupport.GetDefaultLanguage",ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_LanguageSupport.GetDefaultLanguage.Exit");
            }
        }

        public static Dictionary<System.Globalization.CultureInfo, bool> GetServerLanguageList()
        {
            Dictionary<System.Globalization.CultureInfo, bool> retVal = new Dictionary<System.Globalization.CultureInfo, bool>();
            CxLogger.LogDebugMessage("DAL_LanguageSupport.GetServerLanguageList.Entrance");
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    // Rows whose Id is 0 are left out of the list.
                    string cmd = string.Format("Select {0}, {1} FROM {2} WHERE {0}!=0", LANGUAGES_ID_COL_NAME, LANGUAGE_IS_DEFAULT_COL_NAME, LANGUAGES_TABLE_NAME);

                    using (DbDataReader dr = database.ExecuteCommandReturnReader(conn, cmd, null))
                    {
                        int defaultCounter = 0;
                        while (dr.Read())
                        {
                            int retLangId = Int16.Parse(dr[LANGUAGES_ID_COL_NAME].ToString());
                            // Passing false means culture data is not replaced by the machine
                            // user's own settings; an id that is not a known culture throws and is
                            // wrapped.
                            System.Globalization.CultureInfo langInfo = new System.Globalization.CultureInfo(retLangId, false);
                            // The column value must print as "True" or "False" for Boolean.Parse
                            // to accept it.
                            bool isDefaultLang = Boolean.Parse(dr[LANGUAGE_IS_DEFAULT_COL_NAME].ToString());
                            // Dictionary.Add throws ArgumentException if two rows produce equal
                            // cultures.
                            retVal.Add(langInfo, isDefaultLang);
                            if (isDefaultLang)
                            {
                                defaultCounter++;
                                if (defaultCounter > 1)
                                {
                                    // A second default row aborts the whole list; the catch wraps
                                    // this exception like any other.
                                    throw new Exception("Data integrity: more than 1 default language is not allowed");
                                }
                            }
                        }
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_LanguageSupport.GetDefaultLanguage", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_LanguageSupport.GetDefaultLanguage.Exit");
            }
        }

        public static bool SetDefaultLanguage(int selectedlanguage)
        {
            string selectCmd = string.Format("SELECT {0} from {1} WHERE {0}=@LanguageId",
                                             LANGUAGES_ID_COL_NAME,
                                             LANGUAGES_TABLE_NAME);

            // This clears the flag on the row that currently holds it; if no row is flagged, the
            // subquery matches nothing and no row changes.
            string setOldDefaultCmd = string.Format("UPDATE {0} SET {1} = 0 WHERE [ID] = (Select {2} from {0} WHERE {1}=1)",
                                             LANGUAGES_TABLE_NAME,
                                             LANGUAGE_IS_DEFAULT_COL_NAME,
                                             LANGUAGES_ID_COL_NAME);

            string setNewDefaultCmd = string.Format("Update {0} SET {1}=1 WHERE Id=@LanguageId",
                                                    LANGUAGES_TABLE_NAME,
                                                    LANGUAGE_IS_DEFAULT_COL_NAME);

            bool result = true;

            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    conn.Open();
                    // A false result from this check is treated as "not found" and raises the
                    // exception in the else branch.
                    if (result = database.ExecuteCommand(conn, selectCmd, new DbParameter[] { database.GetDbParameter("@LanguageId", DbType.Int32, selectedlanguage) }))
                    {
                        // Both updates share this transaction, so clearing the old default and
                        // setting the new one commit or roll back together; if setting the new one
                        // fails, the old default keeps its flag.
                        IDbTransaction transaction = conn.BeginTransaction();

                        result = database.ExecuteCommand(conn, setOldDefaultCmd, transaction, null);
                        // The second update still runs when the first returned false, and &= makes
                        // both results needed for a commit.
                        result &= (database.ExecuteCommand(conn, setNewDefaultCmd, transaction, new DbParameter[] { database.GetDbParameter("@LanguageId", DbType.Int32, selectedlanguage) }));

                        if (result)
                        {
                            transaction.Commit();
                        }
                        else
                        {
                            transaction.Rollback();
                        }
                    }
                    else
                    {
                        // Thrown inside the try, so the catch below logs it and rethrows it to the
                        // caller.
                        throw new Exception (string.Format ("Language not found: {0}", selectedlanguage));
                    }

                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                result = false;
                throw ex;
            }
            return result;
        }
    }

}
