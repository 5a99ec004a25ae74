/*
 * Maps the key/value rows of the SystemSettings table to and from a SystemSettings object, using
 * one static database object for every call. Get reads all rows, matching each parameter name
 * case-insensitively to a property, and on success stores the object in a static cache. Set writes
 * each scalar key by delete-then-insert, rewrites the command rows and refreshes that cache.
 * GetMinNumberOfScans answers from the cache when it holds a value and otherwise queries a single
 * row. CreateInitialValues seeds default rows, and SavePredefinedCommands rewrites only the
 * command rows and clears the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Belvelio.DataTypes;
using Belvelio.SolviNix;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// DAL mechanism for getting and setting the system settings
    /// </summary>
    public class DAL_SystemSettings
    {
        /// <summary>
        /// Shared by every method; each call opens its own connection from it.
        /// </summary>
        static IDataBase database;
        /// <summary>
        /// Set by a successful Get or Set, cleared when Get fails and by ResetSystemSettingsCache,
        /// and read only by GetMinNumberOfScans.
        /// </summary>
        private static SystemSettings cachedSystemSettings;

        /// <summary>
        /// Static constructor. Initializes the database object
        /// </summary>
        static DAL_SystemSettings()
        {
            // Runs once before the first use of the class; if GetDB throws, the runtime raises
            // TypeInitializationException and the class cannot be used.
            database = DBFactory.GetDB();
        }

        /// <summary>
        /// Get the system settings stored in the dataBase
        /// </summary>
        /// <returns>The system settings stored in the database.
        /// Values that cannot be parsed are skipped; database errors are rethrown</returns>
        public static SystemSettings Get()
        {
            // Created before the try, but returned only on success, because the outer catch
            // rethrows.
            SystemSettings settings = new SystemSettings();
            try
            {
                CxLogger.LogDebugMessage("DAL_SystemSettingsGet.Entrance");
                using (IDbConnection connection = database.GetDBConnection())
                {
                    string sql = "Select * FROM SystemSettings";

                    // Defaults that remain when no Memory_32 or Memory_64 row exists or when its
                    // value fails to parse; for example, with no Memory_32 row the result holds
                    // 100000.
                    settings.Memory_32 = 100000;
                    settings.Memory_64 = 50000;

                    using (DbDataReader reader = database.ExecuteCommandReturnReader(connection, sql))
                    {
                        string key;
                        while (reader.Read())
                        {
                            // This cast is outside the per-row try, so a failure here ends the
                            // whole read and reaches the outer catch.
                            key = (string)reader[0];
                            // Per-row guard: if a value fails to cast or parse, only that row is
                            // skipped. For example, Max_Scans "abc" makes int.Parse throw, the
                            // message is logged, and MaxScans keeps the value it had before. Rows
                            // with unrecognised keys match no branch and change nothing.
                            try
                            {
                                if (CompareCaseInsensitive(key, "SMTPHost"))
                                {
                                    // A scalar key that appears in several rows is overwritten on
                                    // each match, so the last row read wins.
                                    settings.SMTPHost = (string)reader[1];
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "SMTPPort"))
                                {
                                    // An empty string yields a null port, which is what Set writes
                                    // for a null SMTPPort; a DBNull value fails the string cast
                                    // and the row is skipped.
                                    settings.SMTPPort = (string.IsNullOrEmpty((string)reader[1])) ? (int?)null : int.Parse((string)reader[1]);
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "SMTPUsername"))
                                {
                                    settings.SMTPUserName = (string)reader[1];
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "SMTPPassword"))
                                {
                                    settings.SMTPPassword = (string)reader[1];
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "SMTPUseDefaultCredentials"))
                                {
                                    // bool.Parse accepts "True" or "false" in any case, which
                                    // matches the bool.ToString text that Set stores.
                                    settings.SMTPUseDefaultCredentials = bool.Parse((string)reader[1]);
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "ReportFolder"))
                                {
                                    settings.ReportFolder = (string)reader[1];
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "ResultFolder"))
                                {
                                    settings.ResultFolder = (string)reader[1];
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "ExecutablesFolder"))
                                {
                                    settings.ExecutablesFolder = (string)reader[1];
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "Max_Scans"))
                                {
                                    // Matched case-insensitively, so this also reads the
                                    // "MAX_SCANS" row that Set and CreateInitialValues write.
                                    settings.MaxScans = int.Parse((string)reader[1]);
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "Memory_32"))
                                {
                                    // float.Parse uses the current culture, so the decimal
                                    // separator depends on the running machine.
                                    settings.Memory_32 = float.Parse((string)reader[1]);
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "Memory_64"))
                                {
                                    settings.Memory_64 = float.Parse((string)reader[1]);
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "POST_SCAN_COMMAND"))
                                {
                                    // Command rows carry the name in column 1 and the command in
                                    // column 2. ToString is used here rather than a cast, so a
                                    // DBNull becomes an empty string instead of skipping the row.
                                    // Each matching row adds an entry, so commands accumulate
                                    // rather than replace one another.
                                    settings.PredefinedCommands.Add(
                                        new PredefinedCommand()
                                        {
                                            Name = reader[1].ToString(),
                                            Command = reader[2].ToString(),
                                            CommandType = PredefinedCommandTypeEnum.PostScan
                                        });
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "SOURCE_CONTROL_COMMAND"))
                                {
                                    settings.PredefinedCommands.Add(
                                        new PredefinedCommand()
                                        {
                                            Name = reader[1].ToString(),
                                            Command = reader[2].ToString(),
                                            CommandType = PredefinedCommandTypeEnum.SourceControl
                                        });
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "COMPLETED_SCAN_SHOW_TIME_IN_MIN"))
                                {
                                    settings.CompletedScanShowTimeInMin = int.Parse((string)reader[1]);
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "UseEncryptionOnSmtp"))
                                {
                                    // The stored key differs from the property name; Set writes
                                    // this same "UseEncryptionOnSmtp" key.
                                    settings.SmtpOverSsl = bool.Parse((string)reader[1]);
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "SMTPEncryption"))
                                {
                                    settings.SMTPEncryption = reader[1].ToString();
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "EMailFromAddress"))
                                {
                                    settings.EMailFromAddress = reader[1].ToString();
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "WebServer"))
                                {
                                    settings.WebServer = reader[1].ToString();
                                    continue;
                                }
                                else if (CompareCaseInsensitive(key, "AllowAutoSignIn"))
                                {
                                    settings.AllowAutoSignIn = bool.Parse((string)reader[1]);
                                    continue;
                                }

                            }
                            catch (Exception e)
                            {
                                CxLogger.LogDebugMessage("DAL_SystemSettingsGet.ErrorParse " + e.Message);
                                continue;
                            }
                        }
                        // SourcePath comes from configuration, not from a table row, so it is
                        // filled even when the table is empty.
                        reader.Close();

                        settings.SourcePath = CxConfiguration.GetValue("SOURCE_PATH");
                    }
                    
                    // Reached only after every row has been read, so a partial read never lands in
                    // the cache.
                    cachedSystemSettings = settings;
                }
            }
            catch (Exception ex)
            {
                // Clearing the cache makes GetMinNumberOfScans go back to the database, and the
                // original exception is kept as the inner exception.
                cachedSystemSettings = null;
                CxLogger.LogError(ex);
                throw new Exception(string.Format("DAL_SystemSettingsGet"), ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_SystemSettingsGet.Exit");
            }
            return settings;
        }
    
        /// <summary>
        /// Sets the system settings
        /// </summary>
        /// <param name="settings">The settings to set</param>
        /// <returns>The set system settings</returns>
        public static SystemSettings Set(SystemSettings settings)
        {
            // Initialized before the try so the exit message in the finally has an object to log
            // even when saving fails.
            SystemSettings ret = settings;
            try
            {
                CxLogger.LogDebugMessage("DAL_SystemSettings.SaveSystemSettings.Entrance", settings);
                // Not in a using block; the inner finally disposes it on both success and failure.
                IDbConnection con = database.GetDBConnection();
                try
                {
                    // All record writes happen while this holder is alive, and it is disposed
                    // before the cache and status are updated.
                    using (IDisposable holder = HolderFactory.GetOneLevelHolder(settings))
                    {
                        // Keys are written one at a time. If one throws, the later keys are not
                        // written and the cache and status stay unchanged. Memory_32, Memory_64
                        // and EMailFromAddress are read by Get but not written here, so their rows
                        // keep their existing values.
                        SetRecord(con, "SMTPHost", settings.SMTPHost);
                        // A null SMTPPort becomes "", which Get reads back as null.
                        SetRecord(con, "SMTPPort", settings.SMTPPort.ToString());
                        SetRecord(con, "SMTPUsername", settings.SMTPUserName);
                        SetRecord(con, "SMTPPassword", settings.SMTPPassword);
                        SetRecord(con, "SMTPUseDefaultCredentials", settings.SMTPUseDefaultCredentials.ToString());
                        SetRecord(con, "UseEncryptionOnSmtp", settings.SmtpOverSsl.ToString());
                        SetRecord(con, "SMTPEncryption", settings.SMTPEncryption);
                        SetRecord(con, "ResultFolder", settings.ResultFolder);
                        SetRecord(con, "ReportFolder", settings.ReportFolder);
                        SetRecord(con, "ExecutablesFolder", settings.ExecutablesFolder);
                        // The uppercase key still matches Get, because Get compares
                        // case-insensitively.
                        SetRecord(con, "MAX_SCANS", settings.MaxScans.ToString());
                        SetRecord(con, "COMPLETED_SCAN_SHOW_TIME_IN_MIN", settings.CompletedScanShowTimeInMin.ToString());
                        SetRecord(con, "WebServer", settings.WebServer);
                        SetRecord(con, "AllowAutoSignIn", settings.AllowAutoSignIn.ToString());

                        // Runs after the scalar keys and replaces every stored command row with
                        // the current list.
                        SetPredefinedCommands(settings, con);
                    }
                    ret = settings;
                    // Stores a reference to the caller's object, so later changes the caller makes
                    // to it also appear in the cache.
                    cachedSystemSettings = settings;

                    // ret and settings are the same object, so the caller's instance gets the Original
                    // status.
                    ret.Status = DataStatus.Original;
                }
                finally
                {
                    if (con != null)
                    {
                        con.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_SystemSettings.SaveSystemSettings", ex);
            }
            finally
            {
                // Runs on both success and failure and logs whatever ret refers to at that point.
                CxLogger.LogDebugMessage("DAL_SystemSettings.SaveSystemSettings.Exit", ret);
            }
            return ret;
        }

        /// <summary>
        /// Get the minimal number of scans
        /// </summary>
        /// <returns>The minimal number of scans value stored in the database</returns>
        public static int GetMinNumberOfScans()
        {
            // A cache hit returns MaxScans without touching the database.
            if (cachedSystemSettings != null)
            {
                return cachedSystemSettings.MaxScans;
            }

            // Returned when no row comes back. When the stored text is not an integer, TryParse
            // writes 0 into ret, so "abc" yields 0.
            int ret = 1;
            try
            {
                CxLogger.LogDebugMessage("DAL_SystemSettings.GetMinNumberOfScans.Entrance");
                using (IDbConnection connection = database.GetDBConnection())
                {
                    // This path reads one value and never fills the cache.
                    string sql = "Select [VALUE] FROM SystemSettings WHERE [Parameter] = 'MAX_SCANS' ";
                    object obj = database.ExecuteScalarReturnObject(connection, sql);
                    if (obj != null)
                    {
                        int.TryParse(obj.ToString(), out ret);
                    }
                }
            }
            catch (Exception ex)
            {
                ret = 0;
                CxLogger.LogError(ex);
                throw new Exception("DAL_SystemSettings.GetMinNumberOfScans", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_SystemSettings.GetMinNumberOfScans.Exit");
            }
            return ret;
        }

        /// <summary>
        /// Creates default settings in the database
        /// </summary>
        public static void CreateInitialValues()
        {
            try
            {
                CxLogger.LogDebugMessage("DAL_SystemSettings.SaveSystemSettings.Entrance");
                using (IDbConnection connection = database.GetDBConnection())
                {
                    // All statements are joined into one batch and run in a single call. Unlike
                    // SetRecord, nothing is deleted first, so existing rows for these keys stay in
                    // place. Get keeps the last row it reads for a key. The cache is not touched.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(" INSERT INTO SystemSettings ([Parameter], [Value]) VALUES ('{0}', '{1}')", "SMTPHost", string.Empty);
                    sb.AppendFormat(" INSERT INTO SystemSettings ([Parameter], [Value]) VALUES ('{0}', '{1}')", "SMTPPort", "25");
                    sb.AppendFormat(" INSERT INTO SystemSettings ([Parameter], [Value]) VALUES ('{0}', '{1}')", "SMTPUsername", "username");
                    sb.AppendFormat(" INSERT INTO SystemSettings ([Parameter], [Value]) VALUES ('{0}', '{1}')", "SMTPPassword", "password");
                    sb.AppendFormat(" INSERT INTO SystemSettings ([Parameter], [Value]) VALUES ('{0}', '{1}')", "SMTPUseDefaultCredentials", "true");
                    sb.AppendFormat(" INSERT INTO SystemSettings ([Parameter], [Value]) VALUES ('{0}', '{1}')", "SMTPOverSsl", "false");
                    sb.AppendFormat(" INSERT INTO SystemSettings ([Parameter], [Value]) VALUES ('{0}', '{1}')", "SMTPEncryption", "None");
                    sb.AppendFormat(" INSERT INTO SystemSettings ([Parameter], [Value]) VALUES ('{0}', '{1}')", "ResultFolder", string.Empty);
                    sb.AppendFormat(" INSERT INTO SystemSettings ([Parameter], [Value]) VALUES ('{0}', '{1}')", "ReportFolder", string.Empty);
                    sb.AppendFormat(" INSERT INTO SystemSettings ([Parameter], [Value]) VALUES ('{0}', '{1}')", "ExecutablesFolder", string.Empty);
                    // The integer arguments are formatted inside the quotes, so the values are
                    // stored as the text '1' and '10'.
                    sb.AppendFormat(" INSERT INTO SystemSettings ([Parameter], [Value]) VALUES ('{0}', '{1}')", "MAX_SCANS", 1);
                    sb.AppendFormat(" INSERT INTO SystemSettings ([Parameter], [Value]) VALUES ('{0}', '{1}')", "COMPLETED_SCAN_SHOW_TIME_IN_MIN", 10);

                    string sql = sb.ToString();
                    database.ExecuteCommand(connection, sql);
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_SystemSettings.SaveSystemSettings", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_SystemSettings.SaveSystemSettings.Exit");
            }
        }

        /// <summary>
        /// Compare strings without case sensitivity
        /// </summary>
        /// <param name="first">First string</param>
        /// <param name="second">Second string</param>
        /// <returns>True if equal, false otherwise</returns>
        private static bool CompareCaseInsensitive(string first, string second)
        {
            // Both strings are lowercased with the current culture before comparing, so
            // "max_scans" and "MAX_SCANS" match; CompareTo returning 0 means equal.
            return first.ToLower().CompareTo(second.ToLower()) == 0 ? true : false;
        }
        
        /// <summary>
        /// Sets a certain parameter with a value using a specific connection
        /// </summary>
        /// <param name="connection">the connection to the database</param>
        /// <param name="key">the parameter key</param>
        /// <param name="value">the parameter value</param>
        private static void SetRecord(IDbConnection connection, string key, string value)
        {
            // The delete removes every row with this key, including duplicates, and the insert
            // leaves exactly one row for it.
            List<DbParameter> spCmdParams = new List<DbParameter>(){database.GetDbParameter("@Parameter", DbType.String, key) };

            string sql = "DELETE FROM systemSettings WHERE [parameter]= @Parameter";  
            
            database.ExecuteCommand(connection, sql, spCmdParams.ToArray());
            
            sql = " INSERT INTO systemSettings (Parameter, Value) VALUES (@Parameter, @Value) ";
            // New parameter objects are built for the insert rather than reusing the one from the
            // delete.
            spCmdParams = new List<DbParameter>() { 
                database.GetDbParameter("@Parameter", DbType.String, key),
                database.GetDbParameter("@Value", DbType.String, value)
            };

            database.ExecuteCommand(connection, sql, spCmdParams.ToArray());
        }

        /// <summary>
        /// Set the predefined commands
        /// </summary>
        /// <param name="settings">Contains the list of commands</param>
        /// <param name="con">the connection to the database</param>
        private static void SetPredefinedCommands(SystemSettings settings, IDbConnection con)
        {
            // Both command types are cleared first, so an empty list leaves no command rows at
            // all.
            database.ExecuteCommand(con, "DELETE FROM systemSettings WHERE [parameter]='POST_SCAN_COMMAND'");
            database.ExecuteCommand(con, "DELETE FROM systemSettings WHERE [parameter]='SOURCE_CONTROL_COMMAND'");
            
            foreach (PredefinedCommand command in settings.PredefinedCommands)
            {
                // Both parameters are built on each pass, but only the one that matches the
                // command type is added.
                DbParameter parameterPostScan = database.GetDbParameter("@Parameter", DbType.String, "POST_SCAN_COMMAND");
                DbParameter parameterSourceControl = database.GetDbParameter("@Parameter", DbType.String, "SOURCE_CONTROL_COMMAND");

                List<DbParameter> spCmdParams = new List<DbParameter>();
                string sql = " INSERT INTO systemSettings ([Parameter], [Value], AdditionalValue1) VALUES (@Parameter, @Title, @Command) ";

                // Any CommandType other than PostScan is stored as SOURCE_CONTROL_COMMAND.
                if (command.CommandType == PredefinedCommandTypeEnum.PostScan)
                {
                    spCmdParams.Add(parameterPostScan);
                }
                else
                {
                    spCmdParams.Add(parameterSourceControl);
                }
                // The name goes into Value and the command into AdditionalValue1; Get reads these
                // back as columns 1 and 2 of each row.
                spCmdParams.Add(database.GetDbParameter("@Title", DbType.String, command.Name));
                spCmdParams.Add(database.GetDbParameter("@Command", DbType.String, command.Command));
                
                database.ExecuteCommand(con, sql, spCmdParams.ToArray());
            }
        }

        /// <summary>
        /// Resets the system settings cache causing the next retrieve of the system settings to fetch it from the database
        /// </summary>
        public static void ResetSystemSettingsCache()
        {
            cachedSystemSettings = null;
        }

        /// <summary>
        /// Saves the predefined commands to the DB
        /// </summary>
        /// <param name="list">The commands to save</param>
        /// <returns>True if saved, false otherwise</returns>
        public static bool SavePredefinedCommands(List<PredefinedCommand> list)
        {
            CxLogger.LogDebugMessage("DAL_SystemSettings.SavePredefinedCommands.Entrance");
            try
            {
                using (IDbConnection connection = database.GetDBConnection())
                {
                    // The list is wrapped in a new SystemSettings only because
                    // SetPredefinedCommands takes the whole settings object; only
                    // PredefinedCommands is read from it.
                    SetPredefinedCommands(new SystemSettings() { PredefinedCommands = list }, connection);
                }
                ResetSystemSettingsCache(); // reset the cache to make sure that the new values are fetched from the DB
            }
            catch (Exception ex)
            {
                // Unlike the other methods, failures are reported by returning false instead of
                // throwing, and the cache is left unchanged.
                CxLogger.LogError(ex);
                return false;
            }
            return true;
        }
    }
}
