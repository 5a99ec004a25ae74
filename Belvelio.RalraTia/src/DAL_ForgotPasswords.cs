/*
 * Stores and checks password-reset tokens in a ForgotPasswords table through one shared database
 * handle taken from DBFactory. Saving a token first marks the user's earlier tokens deprecated and
 * then inserts the new one stamped with the database server's clock. The token methods check that
 * a token is live and under a day old, look up its user, or retire it by setting Is_Deprecated.
 * Database errors are logged and turned into false or 0 instead of being thrown.
 */
using System;
using System.Data.Common;
using System.Data;
using Belvelio.SolviNix;


namespace Belvelio.RalraTia
{
    public class DAL_ForgotPasswords
    {
        /// <summary>
        /// Set once by the static constructor and shared by every method; each call still opens and
        /// disposes its own connection.
        /// </summary>
        private static readonly IDataBase database;

        static DAL_ForgotPasswords()
        {
            database = DBFactory.GetDB();
        }

        public static bool SaveTokenForUserID(long i_UserID, string i_Token)
        {
            bool toReturn = false;
            // The check sits outside the try, so a null or empty token reaches the caller as an
            // ArgumentException instead of being logged.
            if (string.IsNullOrEmpty(i_Token))
            {
                throw new ArgumentException();
            }

            try
            {

                // Any failure here is logged inside the helper and ignored, so the insert below
                // still runs and the result reflects only the insert.
                deletePreviousTokensForUser(i_UserID);

                // A new row starts live (Is_Deprecated 0), and its Date comes from the database
                // server's GETDATE, not from the application's clock.
                String sql = @"INSERT INTO [ForgotPasswords]
                                   (UserID,Date,Token,Is_Deprecated)
                                   VALUES
                                  (@UserID,GETDATE(),@Token,0)";

                DbParameter[] dbParameters = new DbParameter[]
             {
                     database.GetDbParameter ("@UserID" , DbType.Int64 , i_UserID ),  
                     database.GetDbParameter ("@Token" , DbType.String , i_Token  ) 
            };

                using (IDbConnection connection = database.GetDBConnection())
                {
                    // Stays false if opening the connection or running the command throws, because
                    // the catch only logs.
                    toReturn = database.ExecuteCommand(connection, sql, dbParameters);
                }

            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
            return toReturn;
        }

        public static bool CheckChangePasswordToken(string i_Token)
        {
            bool toReturn = false;
            if (string.IsNullOrEmpty(i_Token))
            {
                throw new ArgumentException();
            }

            try
            {
                // GETDATE() - 1 is one day before now, so a token saved at 10:00 passes at 09:00
                // the next day but fails at 11:00.
                String sql = @"SELECT UserID FROM ForgotPasswords
                                                          WHERE Token = @Token 
                                                            AND Is_Deprecated = 0 
                                                            AND Date >= (GETDATE() - 1)";

                DbParameter[] dbParameters = new DbParameter[]
             {
                     database.GetDbParameter ("@Token" , DbType.String , i_Token) 
            };

                using (IDbConnection connection = database.GetDBConnection())
                using (DbDataReader reader = database.ExecuteCommandReturnReader(connection, sql, dbParameters))
                {
                    // Only the presence of a row matters, so several matching rows still give
                    // true.
                    toReturn = reader.HasRows;
                }

            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
            return toReturn;
        }

        /// <summary>
        /// Unlike the check above, this query has no age limit, so a live token older than a day
        /// still yields its user; 0 means no match or an error.
        /// </summary>
        public static long GetUseridByToken(string i_Token)
        {
            long toReturn = 0;
            if (string.IsNullOrEmpty(i_Token))
            {
                throw new ArgumentException();
            }

            try
            {
                String sql = @"SELECT UserID FROM ForgotPasswords
                                                          WHERE Token = @Token 
                                                            AND Is_Deprecated = 0";

                DbParameter[] dbParameters = new DbParameter[]
             {
                     database.GetDbParameter ("@Token" , DbType.String , i_Token) 
            };

                // The using statements wrap the if below, so the reader and connection are
                // disposed once the first row has been read.
                using (IDbConnection connection = database.GetDBConnection())
                using (DbDataReader reader = database.ExecuteCommandReturnReader(connection, sql, dbParameters))

                    if (reader.HasRows)
                    {
                        // Only the first row is read; with no ORDER BY, the query does not fix
                        // which matching row that is.
                        reader.Read();
                        toReturn = reader.GetInt64(0);
                    }

            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
            return toReturn;
        }

        public static bool DeleteToken(string i_Token)
        {
            bool toReturn = false;

            if (string.IsNullOrEmpty(i_Token))
            {
                throw new ArgumentException();
            }

            try
            {
                // Rows are kept and only flagged, and every row carrying this token is flagged,
                // whichever user it belongs to.
                String sql = @"UPDATE ForgotPasswords SET Is_Deprecated = 1  
                                                          WHERE Token = @Token";

                DbParameter[] dbParameters = new DbParameter[]
             {
                     database.GetDbParameter ("@Token" , DbType.String , i_Token) 
            };

                using (IDbConnection connection = database.GetDBConnection())
                {
                    toReturn = database.ExecuteCommand(connection, sql, dbParameters);
                }

            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
            return toReturn;
        }

        /// <summary>
        /// Called by SaveTokenForUserID before each insert; it flags all of the user's rows,
        /// already deprecated ones included.
        /// </summary>
        private static bool deletePreviousTokensForUser(long i_UserID)
        {
            bool toReturn = false;
            try
            {
                String sql = @"UPDATE ForgotPasswords SET Is_Deprecated = 1  
                                                          WHERE UserID = @UserID";

                DbParameter[] dbParameters = new DbParameter[]
             {
                     database.GetDbParameter ("@UserID" , DbType.String , i_UserID) 
            };

                using (IDbConnection connection = database.GetDBConnection())
                {
                    toReturn = database.ExecuteCommand(connection, sql, dbParameters);
                }

            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
            return toReturn;
        }
    }
}
