/*
 * Reads and writes user accounts in the Users table, team links in UsersTeams and sign-up requests
 * in PendingUsers, all through one IDataBase obtained from DBFactory when the type is first used.
 * Public methods open their own connection, bind values with database.GetDbParameter and run the
 * SQL through the ExecuteCommand, ExecuteCommandReturnReader, ExecuteScalarReturnObject or
 * ExecuteCommandReturnIdentity helpers. Many lookups lowercase the given name, compare it with
 * LOWER([UserName]) and skip rows whose is_deprecated flag is set. Most methods log errors raised
 * inside their query block and return a default, while errors outside it are logged and rethrown
 * wrapped in an Exception tagged with the method name. SaveAllUsers and SaveNewUser(UserEntity)
 * build their column set with GetParameters and let DBHelper write the SQL, and DeleteUser deletes
 * a user and reassigns that user's ownership in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Data.Common;
using System.Linq;
using Belvelio.DataTypes;
using Belvelio.SolviNix;
using System.Data.OleDb;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// This class handles application user-related database actions and queries.
    /// </summary>
    public class DAL_AppUserActions
    {
        /// <summary>
        /// Message ids that Authenticate passes to DAL_LanguageSupport.GetMessage, together with
        /// the caller's LCID, to fill LoginFailiureMessage. There is one id for each rejection
        /// reason: no row matched the name and password, the expiration date has passed, or the
        /// account is not active.
        /// </summary>
        private const int MESSAGE_LOGIN_FAILED_ID = 12502;
        private const int MESSAGE_LOGIN_EXPIRED_ID = 12504;
        private const int MESSAGE_LOGIN_INACTIVE_ID = 12505;

        /// <summary>
        /// Shared by every method here for connections, parameter objects and execution. It is set
        /// once by the static constructor, so whatever DBFactory.GetDB returns applies to all calls
        /// for as long as the type is loaded.
        /// </summary>
        private static readonly IDataBase database;

        /// <summary>
        /// Initializes the <see cref="DAL_AppUserActions"/> class.
        /// </summary>
        static DAL_AppUserActions()
        {
            // The static constructor runs before the first use of any member, so database is never
            // read before this line has run.
            database = DBFactory.GetDB();
        }



        /// <summary>
        /// Inserts one Users row from an AppUser using a fixed column list and returns what
        /// ExecuteCommand reports. An error in building or running the command is logged and the
        /// method returns false. An error in getting or opening the connection is logged and
        /// rethrown wrapped. Unlike SaveNewUser(UserEntity), it does not check whether the name
        /// already exists and adds no UsersTeams link.
        /// </summary>
        public static bool SaveNewUser(AppUser user)
        {
            // Stays false unless ExecuteCommand returns true, so every swallowed error path ends
            // with false.
            bool result = false;
            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.SaveUser.Entrance", user);
                // Mutates the caller's object: a null Phone becomes an empty string, so the Phone
                // column receives text and not a null value.
                if (user.Phone == null)
                {
                    user.Phone = string.Empty;
                }
                // The using block disposes the connection. The explicit Close in the inner finally
                // runs first, so the connection is released even when the inner catch swallows an
                // error.
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string query =
                                        @" INSERT INTO [Users] 
                                        ( 
                                            [DateCreated] , 
	                                        [BusinessUnitID], 
	                                        [FirstName] , 
	                                        [LastName] , 
	                                        [Email] , 
	                                        [Password] , 
	                                        [ValidationKey] , 
	                                        [IsAdmin] , 
	                                        [IsActive] , 
	                                        [IsBusinessUnitAdmin], 
                                            [UserName], 
                                            [JobTitle], 
                                            [Phone], 
                                            [Company],
                                            [ExpirationDate],
                                            [Country], 
                                            [CellPhone],
                                            [Skype],
                                            [Language]
                                        ) 
                                        VALUES 
                                        ( 
                                            @DateCreated , 
	                                        @BusinessUnitID, 
	                                        @FirstName , 
	                                        @LastName , 
	                                        @Email , 
	                                        @Password , 
	                                        @ValidationKey , 
	                                        @IsAdmin , 
	                                        @IsActive , 
	                                        @IsBusinessUnitAdmin, 
                                            @UserName, 
                                            @JobTitle, 
                                            @Phone, 
                                            @Company,
                                            @ExpirationDate,
                                            @Country,
                                            @CellPhone,
                                            @Skype,
                                            @Language
                                        ) 
                                       ";

                        // Each name here must match a placeholder in the INSERT text above.
                        // UserName is lowercased so the row matches later lookups that compare
                        // LOWER([UserName]) with lowercased input. A null UserName throws here,
                        // which the inner catch logs before returning false. A Language of 0 is
                        // stored as 1033, the same default GetUserLanguage falls back to, and any
                        // other value, for example 7, is stored unchanged.
                        DbParameter[] parameters = new DbParameter[]
                        {
                            database.GetDbParameter("@DateCreated", DbType.DateTime, user.CreationDate),
                            database.GetDbParameter("@BusinessUnitID", DbType.Int32, user.BusinessUnitID),
                            database.GetDbParameter("@FirstName", DbType.String, user.FirstName),
                            database.GetDbParameter("@LastName", DbType.String, user.LastName),
                            database.GetDbParameter("@Email", DbType.String, user.Email),
                            database.GetDbParameter("@Password", DbType.String, user.Password),
                            database.GetDbParameter("@ValidationKey", DbType.String, user.ValidationKey),
                            database.GetDbParameter("@IsAdmin", DbType.Boolean, user.IsAdmin),
                            database.GetDbParameter("@IsActive", DbType.Boolean, user.IsActive),
                            database.GetDbParameter("@IsBusinessUnitAdmin", DbType.Boolean, user.IsBusinessUnitAdmin),
                            database.GetDbParameter("@UserName", DbType.String, user.UserName.ToLower()),
                            database.GetDbParameter("@JobTitle", DbType.String, user.JobTitle),
                            database.GetDbParameter("@Phone", DbType.String, user.Phone),                          
                            database.GetDbParameter("@Company", DbType.String, user.Company),
                            database.GetDbParameter("@ExpirationDate", DbType.DateTime, user.ExpirationDate),
                            database.GetDbParameter("@Country", DbType.String, user.Country),
                            database.GetDbParameter("@CellPhone", DbType.String, user.CellPhone),                         
                            database.GetDbParameter("@Skype", DbType.String, user.Skype),
                            database.GetDbParameter("@Language", DbType.Int16, user.Language == 0 ? 1033 : user.Language)
                        };

                        // The result is whatever the helper reports for the INSERT. This method
                        // adds no row-count check of its own.
                        result = database.ExecuteCommand(con, query, parameters);
                    }
                    catch (Exception exception)
                    {
                        // The error is only logged; the caller sees false rather than an
                        // exception.
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                // Only errors outside the inner try reach this point, such as a failure in
                // GetDBConnection or Open. They are logged and then rethrown wrapped, with the
                // original error as the InnerException.
                throw new Exception("DAL_AppUserActions.SaveUser", exception);
            }
            finally
            {
                // Runs on success, on a false result and on the rethrow path alike.
                CxLogger.LogDebugMessage("DAL_AppUserActions.SaveUser.Exit");
            }
            return result;
        }

        /// <summary>
        /// Returns one UserEntity for each joined Users and UsersTeams row, so a user linked to two
        /// teams appears twice with different ParentTeamId values, and a user with no link does not
        /// appear. When getActiveOnly is true, rows whose is_deprecated flag is set are left out. A
        /// row that fails to map is logged and skipped. An error in the query or while reading is
        /// logged, and the entries read so far are returned.
        /// </summary>
        public static List<UserEntity> GetAllUsers(bool getActiveOnly)
        {
            List<UserEntity> Users = new List<UserEntity>();
            // The reader is declared outside the try so it can be closed after the loop.
            DbDataReader data = null;
            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetAllUsers.Entrance");
                using (IDbConnection con = database.GetDBConnection())
                {                    
                    con.Open();
                    try
                    {
                        // Stays null when no filter is applied, and is passed to the reader helper
                        // as null.
                        DbParameter[] parameters = null;
                        string activeCondition = "";
                        if (getActiveOnly)
                        {
                            parameters = new DbParameter[1];
                            parameters[0] = database.GetDbParameter("@is_deprecated", DbType.Boolean, false);
                            // The condition is appended after the join condition in WHERE, which
                            // is why it starts with AND. Its @is_deprecated placeholder pairs with
                            // the single parameter built above.
                            activeCondition = " AND [Users].[is_deprecated] = @is_deprecated ";
                        }

                        // The join is written as a WHERE condition on UsersTeams.UserId =
                        // Users.ID. Users.TeamId is read as TeamId and the membership's team as
                        // ParentTeamId, and SaveAllUsers later uses ParentTeamId to add or remove
                        // the link.
                        string query =
                                        @" SELECT  
                                            [Users].[Id],  
                                            [Users].[UserName],  
                                            [Users].[DateCreated], 
	                                        [Users].[FirstName], 
	                                        [Users].[LastName], 
	                                        [Users].[Email], 
                                            [Users].[IsActive], 
	                                        [Users].[JobTitle], 
                                            [Users].[Phone], 
                                            [Users].[CellPhone],
                                            [Users].[FullPath],  
                                            [Users].[UPN],  
                                            [Users].[TeamId] as TeamId,   
                                            [UsersTeams].[TeamId] as ParentTeamId,   
                                            [Users].[SerializedRoles],   
                                            [Users].[TeamId], 
                                            [Users].[is_deprecated], 
                                            [Users].[ExpirationDate],
                                            [Users].[Country],
                                            [Users].[Language]
                                   FROM 
                                            [Users], 
                                            [UsersTeams] 
                                   WHERE    [UsersTeams].[UserId] = [Users].[ID] 
                                " + activeCondition;

                        data = database.ExecuteCommandReturnReader(con, query, parameters);
                        // A null reader skips the loop, and the method then returns an empty list.
                        while (data != null && data.Read())
                        {
                            // Each row has its own try, so one bad row is logged and skipped and
                            // the rest are still read.
                            try
                            {
                                UserEntity UserRecord = new UserEntity();
                                // Id is parsed from text, so any integral column type works. Text
                                // that does not parse throws and drops the row.
                                UserRecord.Id = long.Parse(data["Id"].ToString());                                
                                try
                                {
                                    // Casting DBNull or a non-date value to DateTime throws
                                    // InvalidCastException. The catch below then uses a fixed
                                    // fallback date and keeps the row.
                                    UserRecord.DateCreated = (DateTime)data["DateCreated"];
                                }
                                catch (Exception ex)
                                {
                                    CxLogger.LogError(ex);
                                    UserRecord.DateCreated = new DateTime(2000, 1, 1);
                                }
                                UserRecord.Name = data["UserName"].ToString();
                                UserRecord.FirstName = data["FirstName"] != null ? data["FirstName"].ToString() : string.Empty;
                                UserRecord.LastName = data["LastName"] != null ? data["LastName"].ToString() : string.Empty;
                                UserRecord.EMail = data["Email"].ToString();
                                UserRecord.IsActive = (bool)data["IsActive"];
                                UserRecord.JobTitle = data["JobTitle"] != null ? data["JobTitle"].ToString() : string.Empty;
                                UserRecord.Phone = data["Phone"] != null ? data["Phone"].ToString() : string.Empty;
                                UserRecord.CellPhone = data["CellPhone"] != null ? data["CellPhone"].ToString() : string.Empty;                              
                                UserRecord.FullPath = data["FullPath"].ToString();
                                UserRecord.UPN = data["UPN"].ToString();
                                // The Guid constructor needs Guid-formatted text. Anything else
                                // throws FormatException, and the per-row catch drops the row.
                                UserRecord.ParentTeamId = new Guid(data["ParentTeamId"].ToString());
                                UserRecord.SerializedRoles = data["SerializedRoles"].ToString();
                                UserRecord.TeamId = new Guid(data["TeamId"].ToString());
                                // bool.Parse accepts the text form of the column, "True" or
                                // "False" in any case. Any other text drops the row.
                                UserRecord.IsDeprecated = bool.Parse(data["is_deprecated"].ToString());
                                UserRecord.Country = data["Country"] != null ? data["Country"].ToString() : string.Empty;
                                // short.Parse throws on empty text or on values outside the short
                                // range, for example 40000, and that drops the row.
                                UserRecord.Language = data["Language"] != null ? short.Parse(data["Language"].ToString()) : 0;
                                try
                                {
                                    // A failed cast is logged and ExpirationDate keeps whatever
                                    // value UserEntity starts with; the row is still added.
                                    UserRecord.ExpirationDate = (DateTime)data["ExpirationDate"];
                                }
                                catch (Exception e)
                                {
                                    CxLogger.LogError(e);
                                }
                                // These fixed markers identify the entry as a plain user, not a
                                // team. Status Original means SaveAllUsers takes none of its
                                // Deleted, Updated or New branches for an entry with a nonzero Id
                                // unless the caller changes Status first.
                                UserRecord.Class = "User";
                                UserRecord.IsTeam = false;
                                UserRecord.ADPath = "User";
                                UserRecord.Status = DataStatus.Original;
                                Users.Add(UserRecord);
                            }
                            catch (Exception exception)
                            {
                                CxLogger.LogError(exception);
                            }
                        }
                        // Closes the reader before the finally closes the connection. When the
                        // inner catch fires mid-read, this step is skipped and only the connection
                        // is closed.
                        if (data != null)
                        {
                            data.Close();
                        }
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                // Reached only by errors outside the inner try, such as connection failures. The
                // caller gets an exception and not an empty list.
                throw new Exception("DAL_AppUserActions.GetAllUsers", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetAllUsers.Exit");
            }
            return Users;
        }

        /// <summary>
        /// Writes a list of edited users on one shared connection, choosing an action from each
        /// user's Id and Status. An Id of 0 means look the user up by name, then insert or update.
        /// Deleted removes the team link and deletes the row once no links remain. Updated either
        /// updates or deprecates, and New with an Id updates. The result starts true and is ANDed
        /// with each reported command result. An exception for one user sets it false and moves on
        /// to the next. A null list returns true with no database work.
        /// </summary>
        public static bool SaveAllUsers(List<UserEntity> usersCollection)
        {
            bool result = true;
            if (usersCollection != null)
            {
                // Con is used for the writes and the team-link helpers. GetUserId opens its own
                // separate connection for the name lookup.
                using (IDbConnection Con = database.GetDBConnection())
                {
                    try
                    {
                        Con.Open();
                        foreach (UserEntity user in usersCollection)
                        {
                            try
                            {
                                // newUser is true here, so @Company is included. A Deleted user
                                // gets at most @Id, and a user with Id 0 gets no @Id.
                                DbParameter[] Parameters = GetParameters(user, true);
                                string SQL;
                                // An Id of 0 marks an entity with no known row. GetUserId returns
                                // -1 when no non-deprecated user has that name, in which case a
                                // new row is inserted even if a deprecated row with the same name
                                // exists.
                                if (user.Id == 0)
                                {
                                    long id = GetUserId(user.Name);
                                    if (id == -1)
                                    {
                                        // DBHelper builds the INSERT from the parameter names. The
                                        // identity returned is stored on the entity so the team
                                        // link below uses the new id. This insert does not feed
                                        // into result.
                                        SQL = DBHelper.GetInsert(Parameters, "Users");
                                        user.Id = database.ExecuteCommandReturnIdentity(Con, SQL, Parameters);
                                    }
                                    else
                                    {
                                        // For an existing name the entity takes that row's id.
                                        // Parameters are rebuilt with newUser false, so @Company
                                        // is left out and @Id is now present for
                                        // DBHelper.GetUpdate to use as the key.
                                        user.Id = id;
                                        Parameters = GetParameters(user, false);
                                        SQL = DBHelper.GetUpdate(Parameters, "Users", "@Id");
                                        result &= database.ExecuteCommand(Con, SQL, Parameters);
                                    }
                                    // The link is inserted only when absent. Saving the same user
                                    // again therefore does not add a second UsersTeams row through
                                    // this path.
                                    if (!IsUserBelongsToTeam(user.Id, user.ParentTeamId, Con))
                                    {
                                        AddUserToTeam(user, user.ParentTeamId, Con);
                                    }

                                }
                                else if (user.Status == DataStatus.Deleted)
                                {
                                    // remove from Team, also delete if he don't belongs to any team
                                    RemoveUserFromTeam(user, user.ParentTeamId, Con);
                                    // The row is deleted only after its last team link is gone.
                                    // For example, a user in two teams who is deleted from one
                                    // keeps a count of 1 and the row stays. Parameters here came
                                    // from GetParameters for a Deleted user, so they hold only
                                    // @Id.
                                    if (GetUserTeamsNumber(user.Id, Con) == 0)
                                    {
                                        SQL = DBHelper.GetDelete(Parameters, "Users");
                                        result &= database.ExecuteCommand(Con, SQL, Parameters);
                                    }
                                }
                                else if (user.Status == DataStatus.Updated)
                                {
                                    // Deprecating removes the link to ParentTeamId first. The row,
                                    // which carries is_deprecated true in Parameters, is updated
                                    // only when no links remain, so a user still in another team
                                    // keeps the stored row as it was.
                                    if (user.IsDeprecated == true) // we need to make him not belonging, and put 'IsDeprecated' to true if no parents
                                    {
                                        RemoveUserFromTeam(user, user.ParentTeamId, Con);
                                        if (GetUserTeamsNumber(user.Id, Con) == 0)
                                        {
                                            SQL = DBHelper.GetUpdate(Parameters, "Users", "@Id");
                                            result &= database.ExecuteCommand(Con, SQL, Parameters);
                                        }
                                    }
                                    else
                                    {

                                        // A plain update writes every column in Parameters, then
                                        // restores the link to ParentTeamId if it is missing.
                                        SQL = DBHelper.GetUpdate(Parameters, "Users", "@Id");
                                        result &= database.ExecuteCommand(Con, SQL, Parameters);
                                        if (!IsUserBelongsToTeam(user.Id, user.ParentTeamId, Con))
                                        {
                                            AddUserToTeam(user, user.ParentTeamId, Con);
                                        }
                                    }
                                }
                                else if (user.Status == DataStatus.New)
                                {
                                    // Reached only with a nonzero Id, because the Id 0 case is
                                    // handled first. The entity is treated as an existing row: it
                                    // is updated and linked to its team.
                                    SQL = DBHelper.GetUpdate(Parameters, "Users", "@Id");
                                    result &= database.ExecuteCommand(Con, SQL, Parameters);
                                    if (!IsUserBelongsToTeam(user.Id, user.ParentTeamId, Con))
                                    {
                                        AddUserToTeam(user, user.ParentTeamId, Con);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                CxLogger.LogError(ex);
                                // Marks the whole save as failed, but the foreach continues with
                                // the next user, so earlier and later writes stay committed.
                                result = false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CxLogger.LogError(ex);
                        // Catches failures of Open or of the enumeration itself. Users already
                        // processed keep their changes.
                        result = false;
                    }
                    finally
                    {
                        Con.Close();
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// Counts UsersTeams rows for this user and team on the caller's connection and returns
        /// true for a count of 1 or more. Both ids are bound as String parameters, the team as its
        /// Guid text. A scalar whose text does not parse as int gives false.
        /// </summary>
        private static bool IsUserBelongsToTeam(long Id, Guid teamId, IDbConnection con)
        {
            bool retVal = false;
            string sql = "SELECT COUNT(*) FROM [UsersTeams] WHERE [UserId] = @UserId AND [TeamId] = @TeamId";
            DbParameter UserIdParm = database.GetDbParameter("@UserId", DbType.String, Id);
            DbParameter TeamIdParm = database.GetDbParameter("@TeamId", DbType.String, teamId.ToString());
            object result = database.ExecuteScalarReturnObject(con, sql, UserIdParm, TeamIdParm);
            // Starts at -1, which never passes the > 0 test, and only TryParse can overwrite it.
            int numberOfRecords = -1;
            if (int.TryParse(result.ToString(), out numberOfRecords))
            {
                if (numberOfRecords > 0)
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns how many team links a user has, using the caller's connection. Text that does
        /// not parse gives 0. SaveAllUsers treats 0 as having no teams left before it deletes or
        /// deprecates the row, so a failed parse counts the same as no links.
        /// </summary>
        private static int GetUserTeamsNumber(long Id, IDbConnection con)
        {
            int retVal = 0;
            string sql = "SELECT COUNT(*) FROM [UsersTeams] WHERE [UserId] = @UserId";
            DbParameter UserIdParm = database.GetDbParameter("@UserId", DbType.String, Id);
            object result = database.ExecuteScalarReturnObject(con, sql, UserIdParm);
            int numberOfRecords = -1;
            if (int.TryParse(result.ToString(), out numberOfRecords))
            {
                retVal = numberOfRecords;
            }
            return retVal;
        }

        /// <summary>
        /// Uses the caller's connection and has no error handling, so exceptions propagate to the
        /// per-user catch in SaveAllUsers. The helper's return value is ignored, so a delete that
        /// matches nothing does not change SaveAllUsers's result.
        /// </summary>
        private static void RemoveUserFromTeam(UserEntity user, Guid teamId, IDbConnection con)
        {
            string sql = "DELETE [UsersTeams] WHERE [UserId] = @UserId AND [TeamId] = @TeamId";
            DbParameter UserIdParm = database.GetDbParameter("@UserId", DbType.String, user.Id);
            DbParameter TeamIdParm = database.GetDbParameter("@TeamId", DbType.String, teamId.ToString());
            database.ExecuteCommand(con, sql, UserIdParm, TeamIdParm);
        }

        /// <summary>
        /// Public overload that opens its own connection, binds userId as Int32, and logs and
        /// swallows every error. Callers receive no indication of success.
        /// </summary>
        public static void RemoveUserFromTeam(int userId, Guid teamId)
        {
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    try
                    {
                        con.Open();
                        string sql = "DELETE [UsersTeams] WHERE [UserId] = @UserId AND [TeamId] = @TeamId";
                        DbParameter UserIdParm = database.GetDbParameter("@UserId", DbType.Int32, userId);
                        DbParameter TeamIdParm = database.GetDbParameter("@TeamId", DbType.String, teamId.ToString());
                        database.ExecuteCommand(con, sql, UserIdParm, TeamIdParm);
                    }
                    catch (Exception ex)
                    {
                        CxLogger.LogError(ex);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Inserts a link row on the caller's connection without checking for an existing one.
        /// SaveAllUsers calls IsUserBelongsToTeam first; the public overload below does not.
        /// </summary>
        private static void AddUserToTeam(UserEntity user, Guid teamId, IDbConnection con)
        {
            string sql = "INSERT INTO [UsersTeams] ([UserId], [TeamId]) VALUES (@UserId, @TeamId)";
            DbParameter UserIdParm = database.GetDbParameter("@UserId", DbType.String, user.Id);
            DbParameter TeamIdParm = database.GetDbParameter("@TeamId", DbType.String, teamId.ToString());
            database.ExecuteCommand(con, sql, UserIdParm, TeamIdParm);
        }

        /// <summary>
        /// Opens its own connection and delegates to the private overload. All errors are logged
        /// and not rethrown, and nothing is returned.
        /// </summary>
        public static void AddUserToTeam(UserEntity user, Guid teamId)
        {
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    try
                    {
                        con.Open();
                        AddUserToTeam(user, teamId, con);
                    }
                    catch (Exception ex)
                    {
                        CxLogger.LogError(ex);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }
        }


        /// <summary>
        /// Method for 'UserEntity' to 'DbParameters' conversion
        /// </summary>
        /// <param name="user">'UserEntity' to convert</param>
        /// <param name="newUser"></param>
        /// <returns>'DbParameters' array</returns>
        private static DbParameter[] GetParameters(UserEntity user, bool newUser)
        {
            // Parameters of entity
            List<DbParameter> UserParameters = new List<DbParameter>();
            // A Deleted entity gets only the @Id parameter added below, or none at all when Id is
            // 0. For every other status, @DateCreated is the current time at the moment of
            // building, not the entity's stored creation date.
            if (user.Status != DataStatus.Deleted)
            {
                UserParameters.Add(database.GetDbParameter("@DateCreated", DbType.DateTime, DateTime.Now));
                UserParameters.Add(database.GetDbParameter("@FullPath", DbType.String, user.FullPath));
                UserParameters.Add(database.GetDbParameter("@FirstName", DbType.String, user.FirstName));
                UserParameters.Add(database.GetDbParameter("@LastName", DbType.String, user.LastName));
                UserParameters.Add(database.GetDbParameter("@EMail", DbType.String, user.EMail));
                // When Password is null or empty the column is absent from the array, so no new
                // value is sent for it.
                if (!string.IsNullOrEmpty(user.Password))
                {
                    UserParameters.Add(database.GetDbParameter("@Password", DbType.String, user.Password));
                }
                // These values are fixed regardless of the entity: ValidationKey is empty, IsAdmin
                // is false, and below BusinessUnitId is -1 and IsBusinessUnitAdmin is false.
                UserParameters.Add(database.GetDbParameter("@ValidationKey", DbType.String, ""));
                UserParameters.Add(database.GetDbParameter("@IsAdmin", DbType.Boolean, false));
                UserParameters.Add(database.GetDbParameter("@IsActive", DbType.Boolean, user.IsActive));
                UserParameters.Add(database.GetDbParameter("@UPN", DbType.String, user.UPN));
                UserParameters.Add(database.GetDbParameter("@UserName", DbType.String, user.Name));               
                UserParameters.Add(database.GetDbParameter("@JobTitle", DbType.String, user.JobTitle));
                UserParameters.Add(database.GetDbParameter("@Phone", DbType.String, user.Phone));
                // @Company is only sent on the insert path. The update path in SaveAllUsers
                // rebuilds with newUser false, so Company is not sent then.
                if (newUser)
                {
                    UserParameters.Add(database.GetDbParameter("@Company", DbType.String, ""));
                }

                // Mutates the entity. Any expiration before the year cutoff, including
                // default(DateTime) with year 1, is replaced with the fixed far-future date, so
                // such a user is never treated as expired by Authenticate.
                if (user.ExpirationDate.Year < 2010)
                    user.ExpirationDate = new DateTime(2100, 12, 1);

                UserParameters.Add(database.GetDbParameter("@ExpirationDate", DbType.DateTime, user.ExpirationDate));

                // Country is sent only when it has text, so an empty Country is never written
                // through these parameters.
                if (!string.IsNullOrEmpty(user.Country))
                {
                    UserParameters.Add(database.GetDbParameter("@Country", DbType.String, user.Country));
                }

                UserParameters.Add(database.GetDbParameter("@BusinessUnitId", DbType.Int32, -1));
                UserParameters.Add(database.GetDbParameter("@IsBusinessUnitAdmin", DbType.Boolean, false));
                UserParameters.Add(database.GetDbParameter("@SerializedRoles", DbType.String, user.SerializedRoles));
                // The user's own team Guid is sent as text, matching how the string-typed team ids
                // are bound elsewhere in this class.
                UserParameters.Add(database.GetDbParameter("@TeamId", DbType.String, user.TeamId.ToString()));
                UserParameters.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, user.IsDeprecated));
                // As in SaveNewUser(AppUser), a Language of 0 becomes 1033 and any other value is
                // passed through.
                UserParameters.Add(database.GetDbParameter("@Language", DbType.Int16, user.Language == 0 ? 1033 : user.Language));
            }
            // When Id is 0, @Id is left out so the database assigns it on insert. SaveAllUsers
            // therefore calls this method again after setting user.Id when it needs an UPDATE
            // keyed on @Id.
            if (user.Id != 0)
            {
                UserParameters.Add(database.GetDbParameter("@Id", DbType.Int64, user.Id));
            }

            return UserParameters.ToArray();
        }

        /// <summary>
        /// Deletes a user account.
        /// </summary>
        /// <param name="userId">The id of the user to delete</param>
        /// <param name="replacedUserId">The id of the user that takes over the deleted user's items</param>
        /// <returns>Whether the user was deleted</returns>
        public static bool DeleteUser(int userId, int replacedUserId)
        {
            // Stays false on every error path, so callers only get true after a successful commit.
            bool retValue = false;
            try
            {
                // Both names are read on separate connections before the transaction.
                // GetUserNameById returns an empty string for an unknown id, so the ownership
                // update then matches owners equal to the empty string.
                string userName = GetUserNameById(userId);
                string replacedUserName = GetUserNameById(replacedUserId);
                using (IDbConnection connection = database.GetDBConnection())
                {
                    connection.Open();
                    // The delete and the six ownership updates share this transaction and either
                    // all commit or all roll back.
                    var transaction = connection.BeginTransaction();
                    try
                    {
                        //Delete user
                        retValue = DeleteUserTr(userId, connection, transaction)
                                   && UpdateElements(userName, replacedUserName, connection, transaction);
                        // The && short-circuits: if the delete reports false, UpdateElements never
                        // runs and the transaction is rolled back.
                        if (retValue)
                            transaction.Commit();
                        else
                            transaction.Rollback();
                    }
                    catch (Exception exception)
                    {
                        // Any exception in either step undoes both the delete and whatever
                        // ownership updates had already run.
                        transaction.Rollback();
                        CxLogger.LogError(exception);
                        retValue = false;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Reassigns ownership in six tables in a fixed order, stopping at the first table whose
        /// update reports false. Because all of them run inside the caller's transaction,
        /// DeleteUser then rolls back the earlier tables too.
        /// </summary>
        private static bool UpdateElements(string userName, string replacedUserName, IDbConnection con, IDbTransaction transaction)
        {
            return UpdateElementsInTable(userName, replacedUserName, "Projects", con, transaction)
                && UpdateElementsInTable(userName, replacedUserName, "TaskScans", con, transaction)
                && UpdateElementsInTable(userName, replacedUserName, "Tasks", con, transaction)
                && UpdateElementsInTable(userName, replacedUserName, "Configurations", con, transaction)
                && UpdateElementsInTable(userName, replacedUserName, "PostScanActions", con, transaction)
                && UpdateElementsInTable(userName, replacedUserName, "Presets", con, transaction);
        }
        private static bool UpdateElementsInTable(string userName, string replacedUserName, string tableName, IDbConnection con, IDbTransaction transaction)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            string query = " UPDATE [" + tableName + @"]
                                        SET [Owner] = @replacedUserId
                                        WHERE LOWER ([Owner]) = @userId
                                  ";
            parameters.Add(database.GetDbParameter("@userId", DbType.String, userName.ToLower()));
            parameters.Add(database.GetDbParameter("@replacedUserId", DbType.String, replacedUserName));
            return database.ExecuteCommand(con, query, transaction, parameters.ToArray());
        }

        /// <summary>
        /// Deletes only the Users row, inside the caller's transaction. UsersTeams links for that
        /// id are not touched here.
        /// </summary>
        private static bool DeleteUserTr(int userId, IDbConnection con, IDbTransaction transaction)
        {
            string query = "DELETE [Users] WHERE [Id] = @UserId ";
            DbParameter userIdParam = database.GetDbParameter("@UserId", DbType.Int32, userId);
            return database.ExecuteCommand(con, query, transaction, userIdParam);
        }

        /// <summary>
        /// Updates the password.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        public static bool UpdatePassword(string userName, string password)
        {
            // Resolves the name through GetUserId, which returns -1 for an unknown or deprecated
            // name. The update then runs with id -1, which matches no row. The result is whatever
            // the helper reports for that.
            long userId = GetUserId(userName);
            return UpdatePassword(userId, password);
        }

        /// <summary>
        /// Updates the password.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        public static bool UpdatePassword(long userId, string password)
        {
            // Writes the password value exactly as given, with no transformation here. Errors
            // inside the query block are logged and give false; connection errors are logged and
            // rethrown wrapped.
            bool result = false;
            List<DbParameter> parameters = new List<DbParameter>();

            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.UpdatePassword.Entrance", userId);

                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string query = @" UPDATE [Users]
                                        SET [Password] = @Password                                       
                                        WHERE [ID] = @UserId
                                  ";
                        parameters.Add(database.GetDbParameter("@UserId", DbType.Int64, userId));
                        parameters.Add(database.GetDbParameter("@Password", DbType.String, password));
                        result = database.ExecuteCommand(con, query, parameters.ToArray());
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.UpdatePassword", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.UpdatePassword.Exit", result);
            }
            return result;
        }


        /// <summary>
        /// Determines whether the password match the user's password.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <returns>
        /// 	<c>true</c> if the password match the user's; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPasswordMatch(string userName, string password)
        {
            bool result = false;
            List<DbParameter> parameters = new List<DbParameter>();

            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.IsPasswordMatch.Entrance", userName);

                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string query = @" SELECT  Count(ID) 
                                        FROM    [Users]
                                        WHERE   LOWER([UserName]) = @UserName AND [Password] = @Password
                                        AND is_deprecated = 0
                                  ";
                        parameters.Add(database.GetDbParameter("@UserName", DbType.String, userName.ToLower()));
                        parameters.Add(database.GetDbParameter("@Password", DbType.String, password));
                        object scalar = database.ExecuteScalarReturnObject(con, query, parameters.ToArray());

                        int numOfRecored = -1;
                        if (scalar != null && int.TryParse(scalar.ToString(), out numOfRecored) && numOfRecored > 0)
                        {
                            result = true;
                        }
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.IsPasswordMatch", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.IsPasswordMatch.Exit", result);
            }
            return result;
        }

        /// <summary>
        /// Authenticate the specified username and password.
        /// </summary>
        /// <param name="pUser">The username.</param>
        /// <param name="pPass">The password.</param>
        /// <returns>Whether the username and password are correct</returns>
        public static bool Authenticate(string pUser, string pPass, CultureInfo lang, ref string LoginFailiureMessage)
        {
            DbDataReader data = null;
            // Starts true and is only switched off by a failed check, so the chain of if
            // (isAuthenticated) blocks runs each check only while all earlier ones passed.
            bool isAuthenticated = true;
            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.Authenticate.Entrance", (pUser));

                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string query =
                                        @" SELECT  *
                                        FROM    [Users]
                                        WHERE   LOWER([UserName]) = @UserName
                                        AND     [Password] = @Password
                                        AND is_deprecated = 0
                                  ";

                        DbParameter userparm = database.GetDbParameter("@UserName", DbType.String, pUser.ToLower());
                        DbParameter passparm = database.GetDbParameter("@Password", DbType.String, pPass);
                        data = database.ExecuteCommandReturnReader(con, query, userparm, passparm);
                        if (data != null)
                        {
                            // The return value of Read is not used; HasRows on the next check
                            // decides. Only the first matching row is inspected.
                            data.Read();
                            if (isAuthenticated)
                            {
                                // Always true at this point because nothing has cleared
                                // isAuthenticated yet.
                                if (!data.HasRows)
                                {
                                    LoginFailiureMessage = DAL_LanguageSupport.GetMessage(DAL_AppUserActions.MESSAGE_LOGIN_FAILED_ID, lang.LCID);
                                    isAuthenticated = false;
                                }
                            }
                            if (isAuthenticated)
                            {
                                // Compares against local DateTime.Now; an expiration earlier than
                                // now counts as expired. A DBNull ExpirationDate makes the cast
                                // throw, which is caught below as "Database Error".
                                if (DateTime.Compare((DateTime)data["ExpirationDate"], DateTime.Now) < 0)
                                {
                                    LoginFailiureMessage = DAL_LanguageSupport.GetMessage(DAL_AppUserActions.MESSAGE_LOGIN_EXPIRED_ID, lang.LCID);
                                    isAuthenticated = false;
                                }
                            }
                            if (isAuthenticated)
                            {
                                if (!(bool)data["IsActive"])
                                {
                                    LoginFailiureMessage = DAL_LanguageSupport.GetMessage(DAL_AppUserActions.MESSAGE_LOGIN_INACTIVE_ID, lang.LCID);
                                    isAuthenticated = false;
                                }
                            }
                        }
                        else
                        {
                            LoginFailiureMessage = "Unable To Read Data From Database";
                            isAuthenticated = false;
                        }
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                        LoginFailiureMessage = "Database Error";
                        isAuthenticated = false;
                    }
                    finally
                    {
                        // The connection is closed before the reader. The reader is closed only if
                        // it is still open.
                        con.Close();
                        if (data != null && !data.IsClosed)
                        {
                            data.Close();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Setting the flag has no effect on the caller, because the method leaves by the
                // rethrow that follows.
                isAuthenticated = false;
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.Authenticate", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.Authenticate.Exit", isAuthenticated);
            }
            return isAuthenticated;
        }


        /// <summary>
        /// Gets the id of a registered user.
        /// </summary>
        /// <param name="userName">The username of the user.</param>
        /// <returns>The user id, or -1 if the user doesn't exist.</returns>
        public static long GetUserId(string userName)
        {
            long userId = -1;
            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.IsUserRegistered.Entrance", userName);

                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string query =
                                        @" SELECT  [ID] 
                                        FROM    [Users]
                                        WHERE   LOWER([UserName]) = @UserName
                                        AND is_deprecated = 0
                                  ";
                        DbParameter userparm = database.GetDbParameter("@UserName", DbType.String, userName.ToLower());
                        object scalar = database.ExecuteScalarReturnObject(con, query, userparm);
                        int resultId = -1;
                        if (scalar != null && int.TryParse(scalar.ToString(), out resultId) && resultId > 0)
                        {
                            userId = resultId;
                        }
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
                // Returning inside the try still runs the finally, so the exit log records the
                // final userId.
                return userId;
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.IsUserRegistered", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.IsUserRegistered.Exit", userId);
            }
        }
        /// <summary>
        /// Gets the user language.
        /// </summary>
        /// <param name="userName">The user name.</param>
        /// <returns>user language</returns>
        public static CultureInfo GetUserLanguage(string userName)
        {
            // Starts from culture 1033 with useUserOverride false, which is returned when no row
            // matches, the value does not parse, or an error occurs. Unlike most lookups here,
            // this query ignores is_deprecated and IsActive.
            CultureInfo lcid = new CultureInfo(1033, false);
            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetUserLanguage.Entrance", userName);

                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string query =
                                        @" SELECT  [Language] 
                                        FROM    [Users]
                                        WHERE   LOWER([UserName]) = @UserName                                        
                                  ";
                        DbParameter userparm = database.GetDbParameter("@UserName", DbType.String, userName.ToLower());
                        object scalar = database.ExecuteScalarReturnObject(con, query, userparm);
                        int resultId = -1;
                        // Any non-negative number is passed to CultureInfo. A number that is not a
                        // valid culture identifier throws, is logged by the inner catch, and
                        // leaves the default in place.
                        if (scalar != null && int.TryParse(scalar.ToString(), out resultId) && resultId >= 0)
                        {
                            lcid = new CultureInfo(resultId, false);
                        }
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
                return lcid;
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.GetUserLanguage", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetUserLanguage.Exit", lcid);
            }
        }


        /// <summary>
        /// Determines if a particular user is registered.
        /// </summary>
        /// <param name="pUser">The username of the user.</param>
        /// <returns>Whether the user exists.</returns>
        public static bool IsUserRegistered(string pUser)
        {
            // Returns true when at least one non-deprecated row matches the lowercased name.
            // Errors in the query are logged and give false; connection errors are rethrown
            // wrapped.
            bool retVal = false;
            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.IsUserRegistered.Entrance", pUser);

                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string query =
                                        @" SELECT  COUNT(*) 
                                        FROM    [Users]
                                        WHERE   LOWER([UserName]) = @UserName
                                        AND is_deprecated = 0
                                  ";
                        DbParameter userparm = database.GetDbParameter("@UserName", DbType.String, pUser.ToLower());
                        object scalar = database.ExecuteScalarReturnObject(con, query, userparm);
                        int i = -1;
                        // A scalar whose text does not parse, or a count of 0, leaves retVal
                        // false.
                        if (int.TryParse(scalar.ToString(), out i) && i > 0)
                        {
                            retVal = true;
                        }
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }

            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.IsUserRegistered", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.IsUserRegistered.Exit", retVal);
            }
            return retVal;
        }

        /// <summary>
        /// Reads the first and last name of the first non-deprecated row matching the lowercased
        /// name. Both out values stay null when no row is found or the query fails. Connection
        /// errors are rethrown wrapped.
        /// </summary>
        public static void GetUserFullName(string username, out string userFirstName, out string userLastName)
        {
            userFirstName = null;
            userLastName = null;
            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetUserFullName.Entrance");
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        DbParameter usernameParam = database.GetDbParameter("@UserName", DbType.String, username.ToLower());

                        string query = @"SELECT [Users].[FirstName],[Users].[LastName] FROM  [Users] WHERE LOWER ([UserName]) = @UserName AND is_deprecated = 0";

                        DbDataReader data = database.ExecuteCommandReturnReader(con, query, usernameParam);
                        // Only the first row is read. The reader is closed explicitly only on this
                        // path; otherwise closing the connection in the finally is what releases
                        // it.
                        if (data != null && data.Read())
                        {
                            userFirstName = data["FirstName"].ToString();
                            userLastName = data["LastName"].ToString();
                            data.Close();
                        }
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.GetAllUsers", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetUserFullName.Exit");
            }
        }

        /// <summary>
        /// Inserts a sign-up request into PendingUsers, storing UserName as given, without
        /// lowercasing, unlike SaveNewUser(AppUser). The command's result is ignored and query
        /// errors are only logged, so the method returns true whenever it does not throw. Only
        /// connection-level errors are rethrown wrapped.
        /// </summary>
        public static bool SavePendingUser(AppUser user)
        {
            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.SavePendingUser.Entrance", user);

                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string query =
                                        @" INSERT INTO PendingUsers
                                        ( 
                                            [UserName],
                                            [Password],
	                                        [DateCreated],
	                                        [FirstName],
	                                        [LastName],
	                                        [JobTitle],
	                                        [Phone],
                                            [CellPhone],
                                            [Skype],
	                                        [Company],
	                                        [Country]
                                        ) 
                                        VALUES 
                                        ( 
                                            @UserName , 
                                            @Password,
	                                        @DateCreated, 
	                                        @FirstName , 
	                                        @LastName , 
	                                        @JobTitle , 
	                                        @Phone , 
                                            @CellPhone,
                                            @Skype,
	                                        @Company , 
	                                        @Country                                        
                                        ) 
                                       ";

                        DbParameter[] parameters = new DbParameter[]
                        {
                            database.GetDbParameter("@UserName", DbType.String, user.UserName),
                            database.GetDbParameter("@Password", DbType.String, user.Password),
                            database.GetDbParameter("@DateCreated", DbType.DateTime, user.CreationDate),
                            database.GetDbParameter("@FirstName", DbType.String, user.FirstName),
                            database.GetDbParameter("@LastName", DbType.String, user.LastName),
                            database.GetDbParameter("@JobTitle", DbType.String, user.JobTitle),
                            database.GetDbParameter("@Phone", DbType.String, user.Phone),
                            database.GetDbParameter("@CellPhone", DbType.String, user.CellPhone),
                            database.GetDbParameter("@Skype", DbType.String, user.Skype),
                            database.GetDbParameter("@Company", DbType.String, user.Company),
                            database.GetDbParameter("@Country", DbType.String, user.Country)
                        };

                        // The boolean from ExecuteCommand is discarded here.
                        database.ExecuteCommand(con, query, parameters);
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.SavePendingUser", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.SavePendingUser.Exit");
            }
            return true;
        }

        /// <summary>
        /// Lists pending users whose Company column equals the given id's Guid text, joined to
        /// TeamsHierarchy to read the company name. A pending user whose Company has no
        /// TeamsHierarchy row is not returned. CompanyID on each result is copied from the
        /// argument, not read from the row.
        /// </summary>
        public static PendingUserData[] GetPendingUsers(Guid companyId)
        {
            List<PendingUserData> pendingUsers = new List<PendingUserData>();

            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetPendingUsers.Entrance");

                DbParameter companyIdParm = database.GetDbParameter("@Company", DbType.String, companyId.ToString());
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string SQL = "SELECT PendingUsers.[ID],[UserName],[DateCreated],[FirstName],[LastName],[JobTitle],[Phone],[Country], [Cellphone], [Skype] ,TeamsHierarchy.[Name] AS CompanyName" +
                                     "\r\n                                        FROM PendingUsers" +
                                     "\r\n                                        INNER JOIN TeamsHierarchy ON TeamsHierarchy.[TeamId] = PendingUsers.[Company]" +
                                     "\r\n                                        WHERE PendingUsers.[Company] = @Company";
                        // The using block disposes the reader even when a cast inside the loop
                        // throws. An error mid-loop is caught below, and the users read before it
                        // are still returned.
                        using (DbDataReader data = database.ExecuteCommandReturnReader(con, SQL, companyIdParm))
                        {
                            PendingUserData user;
                            while (data.Read())
                            {
                                // The direct casts of ID, UserName, DateCreated, FirstName,
                                // LastName, JobTitle and Country throw on DBNull, which ends the
                                // loop. The as casts turn DBNull in Phone, Cellphone and Skype
                                // into null. CompanyName falls back to an empty string.
                                user = new PendingUserData
                                           {
                                               ID = (int)data["ID"],
                                               UserName = (string)data["UserName"],
                                               CreationDate = (DateTime)data["DateCreated"],
                                               FirstName = (string)data["FirstName"],
                                               LastName = (string)data["LastName"],
                                               JobTitle = (string)data["JobTitle"],
                                               Phone = data["Phone"] as string,
                                               CompanyID = companyId.ToString(),
                                               Country = (string)data["Country"],
                                               Cellphone = data["Cellphone"] as string,
                                               Skype = data["Skype"] as string,
                                               CompanyName = data["CompanyName"] as string ?? string.Empty
                                           };
                                pendingUsers.Add(user);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.GetPendingUsers", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetPendingUsers.Exit");
            }
            return pendingUsers.ToArray();
        }

        /// <summary>
        /// Deletes PendingUsers rows whose ID is in the given list, binding each id as its own
        /// Int32 parameter. Query errors are logged; errors while building the list or opening the
        /// connection are rethrown wrapped.
        /// </summary>
        public static void DeletePendingUsers(int[] userIdList)
        {
            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.DeletePendingUsers.Entrance");
                string userIdsToDelete = string.Empty;
                List<DbParameter> parameters = new List<DbParameter>();
                if (userIdList != null)
                {
                    // Builds one placeholder per id. For three ids this gives "@Id0,@Id1,@Id2,",
                    // and the trailing comma is trimmed next.
                    for (int i = 0; i < userIdList.Length; i++)
                    {
                        userIdsToDelete += "@Id" + i.ToString() + ",";
                        parameters.Add(database.GetDbParameter("@Id" + i.ToString(), DbType.Int32, userIdList[i]));
                    }
                    // For an empty array there is no comma, so LastIndexOf returns -1 and Remove
                    // throws ArgumentOutOfRangeException. The outer catch then logs and rethrows
                    // that error wrapped.
                    userIdsToDelete = userIdsToDelete.Remove(userIdsToDelete.LastIndexOf(","));
                }
                string SQL = string.Empty;
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        // For a null list the IN clause is empty and no parameters are sent.
                        // Whatever the database does with that statement, any error is logged by
                        // the catch below.
                        SQL = "DELETE FROM PendingUsers WHERE ID in (" + userIdsToDelete + ")";
                        database.ExecuteCommand(con, SQL, parameters.ToArray());
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.DeletePendingUsers", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.DeletePendingUsers.Exit");
            }
        }

        /// <summary>
        /// Returns the stored Password text for a Users id, or an empty string when no row matches
        /// or reading fails. Deprecated and inactive users are included. The id is bound as a
        /// String parameter.
        /// </summary>
        public static string GetUserPassword(long userId)
        {
            string result = "";

            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetUserPassword.Entrance", userId);

                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        DbParameter idParm = database.GetDbParameter("@ID", DbType.String, userId);
                        DbDataReader data = database.ExecuteCommandReturnReader(con,
                            @" SELECT  [Users].[Password] 
                                            FROM [Users]
                                            Where ID = @ID ",
                            idParm);

                        // Only the first row is read. A failure reading the column is logged and
                        // leaves the empty result.
                        if (data != null && data.Read())
                        {
                            try
                            {
                                result = data["Password"].ToString();
                            }
                            catch (Exception exception)
                            {
                                CxLogger.LogError(exception);
                            }
                        }
                        if (data != null)
                        {
                            data.Close();
                        }
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.GetUserPassword", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetUserPassword.Exit", userId);
            }
            return result;
        }

        /// <summary>
        /// Returns true when PendingUsers holds at least one row whose lowercased UserName equals
        /// the lowercased input. Query errors give false; connection errors are rethrown wrapped.
        /// Unlike its neighbours, this method writes no entrance or exit debug log.
        /// </summary>
        public static bool IsUserPending(string userName)
        {
            bool retVal = false;
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        DbParameter userNameParm = database.GetDbParameter("@UserName", DbType.String, userName.ToLower());
                        object scalar = database.ExecuteScalarReturnObject(con,
                                        @" SELECT  COUNT(*) 
                                        FROM    [PendingUsers]
                                        WHERE   LOWER([UserName]) = @UserName",
                                        userNameParm);
                        int i = -1;
                        // Calling ToString on a null scalar throws inside the inner try, so that
                        // case ends as a logged error and a false result.
                        if (int.TryParse(scalar.ToString(), out i) && i > 0)
                        {
                            retVal = true;
                        }
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.IsUserPending", exception);
            }
            return retVal;
        }

        /// <summary>
        /// Returns the first PendingUsers row with the given ID as a PendingUserData, or null when
        /// no row exists or any read fails. Unlike GetPendingUsers, it also fills Password and
        /// takes CompanyID from the Company column, and it leaves the ID property unset.
        /// </summary>
        public static PendingUserData GetPendingUser(int pendingUserId)
        {
            PendingUserData user = null;
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        DbParameter idParm = database.GetDbParameter("@ID", DbType.Int32, pendingUserId);
                        DbDataReader data = database.ExecuteCommandReturnReader(con,
                                                        "SELECT PendingUsers.[ID],[UserName],[DateCreated],[FirstName],[LastName],[JobTitle],[Phone],[Cellphone],[Skype],[Company],[Country], [Password] " +
                                                        "\r\n                                           FROM PendingUsers WHERE ID = @ID ",
                                                        idParm);

                        while (data.Read())
                        {
                            // Direct string casts throw on DBNull in UserName, FirstName,
                            // LastName, JobTitle, Company, Country or Password, and the catch then
                            // leaves the result null. Phone, Cellphone and Skype become null
                            // instead.
                            user = new PendingUserData
                            {
                                UserName = (string)data["UserName"],
                                CreationDate = (DateTime)data["DateCreated"],
                                FirstName = (string)data["FirstName"],
                                LastName = (string)data["LastName"],
                                JobTitle = (string)data["JobTitle"],
                                Phone = data["Phone"] as string,
                                CompanyID = (string)data["Company"],
                                Country = (string)data["Country"],
                                Cellphone = data["Cellphone"] as string,
                                Skype = data["Skype"] as string,
                                Password = (string)data["Password"]
                            };

                            // Stops after the first row, so at most one object is built.
                            break;
                        }
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.GetPendingUser", exception);
            }
            return user;
        }

        #region User Profile methods

        public static AppUser GetUserProfileData(string userName)
        {
            AppUser user = null;
            if (userName == null)
            {
                // A null name becomes empty so the LastIndexOf and Substring calls further down do
                // not throw.
                userName = string.Empty;
            }

            try
            {
                // try original user
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        DbParameter userParm = database.GetDbParameter("@UserName", DbType.String, userName);
                        // This first stage compares UserName exactly, without LOWER, so the result
                        // depends on the database's own string comparison. It is the only stage
                        // that reads Language.
                        DbDataReader data = database.ExecuteCommandReturnReader(con,
                            @"SELECT UserName, FirstName, LastName, Email, JobTitle, Phone, CellPhone, Skype, [Language] FROM Users WHERE [UserName] = @UserName AND [IsActive] = 1 AND [is_deprecated] = 0",
                            userParm);

                        while (data.Read())
                        {
                            user = new AppUser();
                            // The == null tests leave DBNull values to ToString, which turns them
                            // into an empty string.
                            user.FirstName = data["FirstName"] == null ? string.Empty : data["FirstName"].ToString();
                            user.LastName = data["LastName"] == null ? string.Empty : data["LastName"].ToString();
                            user.JobTitle = data["JobTitle"] == null ? string.Empty : data["JobTitle"].ToString();
                            user.Phone = data["Phone"] == null ? string.Empty : data["Phone"].ToString();
                            user.Email = data["Email"] == null ? string.Empty : data["Email"].ToString();
                            user.CellPhone = data["CellPhone"] == null ? string.Empty : data["CellPhone"].ToString();
                            user.Skype = data["Skype"] == null ? string.Empty : data["Skype"].ToString();
                            user.UserName = data["UserName"] == null ? string.Empty : data["UserName"].ToString();
                            // short.Parse throws on empty text, such as a DBNull Language. The
                            // stage's catch logs it, and user may then hold an AppUser that was
                            // only partly filled.
                            user.Language = data["Language"] != null ? short.Parse(data["Language"].ToString()) : ( short )0;
                            break;
                        }
                    }
                    catch (Exception exc)
                    {
                        string msg = string.Format("Exception occured at GetUserProfileData for username {0}:{1}", userName, exc.ToString());
                        CxLogger.LogError(msg);
                    }
                    finally
                    {
                        con.Close();
                    }
                }

                // if not found, first find a user name without domain information
                if (user == null)
                {
                    // With no backslash, LastIndexOf returns -1 and Substring(0) keeps the whole
                    // name, so this second query repeats the first one.
                    userName = userName.Substring(userName.LastIndexOf('\\') + 1);
                    // then try
                    using (IDbConnection con = database.GetDBConnection())
                    {
                        con.Open();
                        try
                        {
                            DbParameter userParm = database.GetDbParameter("@UserName", DbType.String, userName);
                            // This query does not select Language, so a profile found here keeps
                            // AppUser's default Language.
                            DbDataReader data = database.ExecuteCommandReturnReader(con,
                                @"SELECT UserName, FirstName, LastName, Email, JobTitle, Phone, CellPhone, Skype FROM Users WHERE [UserName] = @UserName AND [IsActive] = 1 AND [is_deprecated] = 0",
                                userParm);

                            while (data.Read())
                            {
                                user = new AppUser();
                                user.FirstName = data["FirstName"] == null ? string.Empty : data["FirstName"].ToString();
                                user.LastName = data["LastName"] == null ? string.Empty : data["LastName"].ToString();
                                user.JobTitle = data["JobTitle"] == null ? string.Empty : data["JobTitle"].ToString();
                                user.Phone = data["Phone"] == null ? string.Empty : data["Phone"].ToString();
                                user.Email = data["Email"] == null ? string.Empty : data["Email"].ToString();
                                user.CellPhone = data["CellPhone"] == null ? string.Empty : data["CellPhone"].ToString();
                                user.Skype = data["Skype"] == null ? string.Empty : data["Skype"].ToString();
                                user.UserName = data["UserName"] == null ? string.Empty : data["UserName"].ToString();
                                break;
                            }
                        }
                        catch (Exception exc)
                        {
                            string msg = string.Format("Exception occured at GetUserProfileData for username {0}:{1}", userName, exc.ToString());
                            CxLogger.LogError(msg);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }

                // maybe he's AD user, try to match user names and bring needed details
                if (user == null)
                {
                    user = new AppUser();
                    // GetAllUsers returns one entry per team link, so the same user can appear
                    // several times; the break keeps only the first match.
                    List<UserEntity> users = GetAllUsers(true);
                    foreach (UserEntity u in users)
                    {
                        int Index = u.Name.IndexOf('\\');
                        // Index > 0 requires a non-empty prefix before the backslash, so names
                        // without a domain part, or starting with one, never match here. userName
                        // here is already the part after the last backslash from the second stage.
                        if (Index > 0 && u.Name.Substring(Index + 1).Equals(userName, StringComparison.OrdinalIgnoreCase))
                        {
                            user.FirstName = u.FirstName;
                            user.LastName = u.LastName;
                            user.Phone = u.Phone;
                            user.Email = u.EMail;
                            // UserEntity carries no Skype value, so it is set to empty; the other
                            // fields are copied from the matching entry.
                            user.Skype = string.Empty;
                            user.CellPhone = u.CellPhone;
                            user.UserName = u.Name;
                            user.JobTitle = u.JobTitle;
                            user.Language = u.Language;
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.GetUserProfileData", exception);
            }

            return user;
        }

        public static bool UpdateProfileData(AppUser profileData)
        {
            bool result = false;
            List<DbParameter> parameters = new List<DbParameter>();

            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string query = @" UPDATE [Users]
                                        SET [FirstName] = @FirstName, [LastName] = @LastName, [JobTitle] = @JobTitle, [Email] = @Email, [Phone] = @Phone, [CellPhone] = @CellPhone, [Skype] = @Skype, [Language] = @Language                                     
                                        WHERE [UserName] = @UserName AND [IsActive] = 1 AND is_deprecated = 0
                                  ";

                        parameters.Add(database.GetDbParameter("@FirstName", DbType.String, profileData.FirstName));
                        parameters.Add(database.GetDbParameter("@LastName", DbType.String, profileData.LastName));
                        parameters.Add(database.GetDbParameter("@JobTitle", DbType.String, profileData.JobTitle));
                        parameters.Add(database.GetDbParameter("@Email", DbType.String, profileData.Email));
                        parameters.Add(database.GetDbParameter("@Phone", DbType.String, profileData.Phone));
                        parameters.Add(database.GetDbParameter("@UserName", DbType.String, profileData.UserName));
                        parameters.Add(database.GetDbParameter("@CellPhone", DbType.String, profileData.CellPhone));
                        parameters.Add(database.GetDbParameter("@Skype", DbType.String, profileData.Skype));
                        // A Language of 0 becomes 1033 here too, but it is bound as Int32 rather
                        // than the Int16 used by the other writers.
                        parameters.Add(database.GetDbParameter("@Language", DbType.Int32, profileData.Language == 0 ? 1033 : profileData.Language));
                        result = database.ExecuteCommand(con, query, parameters.ToArray());
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }

                // Validate the user name didn't change

                AppUser savedData = GetUserProfileData(profileData.UserName);

                // The recursion ends once the re-read name equals the name just used. The second
                // call replaces the first call's result.
                if (!savedData.UserName.Equals(profileData.UserName))
                {
                    profileData.UserName = savedData.UserName;
                    result = UpdateProfileData(profileData);
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.GetUserProfileData", exception);
            }

            return result;
        }

        #endregion

        #region Administration methos



        /// <summary>
        /// Sets IsActive for a user id with no IsActive or deprecation filter, and returns what the
        /// helper reports, or false on any error; it never throws. A user set to inactive is then
        /// rejected by Authenticate with the inactive message and is skipped by GetUserProfileData
        /// and UpdateProfileData.
        /// </summary>
        public static bool SetUserActivationState(int userID, bool activationState)
        {
            bool retValue = false;
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();

                    try
                    {
                        string query = "UPDATE [Users] SET [IsActive] = @IsActive WHERE [Id] = @UserId ";

                        DbParameter userIdParam = database.GetDbParameter("@UserId", DbType.Int32, userID);
                        DbParameter isActiveParam = database.GetDbParameter("@IsActive", DbType.Boolean, activationState);

                        retValue = database.ExecuteCommand(con, query, userIdParam, isActiveParam);
                    }
                    catch (Exception exc)
                    {
                        CxLogger.LogError(exc);
                        retValue = false;
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                CxLogger.LogError(exc);
                retValue = false;
            }
            return retValue;
        }


        /// <summary>
        /// Overwrites an active, non-deprecated user's details, expiration and roles by id. Errors
        /// inside the query block give false; connection errors are rethrown wrapped.
        /// </summary>
        public static bool UpdateUserDetails(long userID, string firstName, int userPreferedLanguage, string lastName, string jobTitle, string email, string phone, string cellphone, int daysToExpire, string roleID)
        {
            bool result = false;
            List<DbParameter> parameters = new List<DbParameter>();

            try
            {
                // The expiration is counted from the current local time. For example, daysToExpire
                // 30 gives a date 30 days from now, and 0 or a negative value gives a date that
                // Authenticate already treats as expired.
                DateTime expirationDate = DateTime.Now.AddDays(daysToExpire);

                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string query = @" UPDATE [Users]
                                        SET [FirstName] = @FirstName, [LastName] = @LastName, [Language] = @Language, [JobTitle] = @JobTitle, [Email] = @Email, [Phone] = @Phone, [CellPhone] = @CellPhone, [ExpirationDate] = @ExpirationDate  ,[SerializedRoles] = @SerializedRoles                                
                                        WHERE [ID] = @UserId AND [IsActive] = 1 AND is_deprecated = 0
                                  ";

                        parameters.Add(database.GetDbParameter("@UserId", DbType.Int32, userID));
                        parameters.Add(database.GetDbParameter("@FirstName", DbType.String, firstName));
                        // As elsewhere, a language of 0 is stored as 1033.
                        parameters.Add(database.GetDbParameter("@Language", DbType.Int16, userPreferedLanguage == 0 ? 1033 : userPreferedLanguage));
                        parameters.Add(database.GetDbParameter("@LastName", DbType.String, lastName));
                        parameters.Add(database.GetDbParameter("@JobTitle", DbType.String, jobTitle));
                        parameters.Add(database.GetDbParameter("@Email", DbType.String, email));
                        parameters.Add(database.GetDbParameter("@Phone", DbType.String, phone));
                        parameters.Add(database.GetDbParameter("@CellPhone", DbType.String, cellphone));
                        parameters.Add(database.GetDbParameter("@ExpirationDate", DbType.DateTime, expirationDate));
                        // SerializedRoles is replaced with the single role id plus a trailing
                        // comma, so "5" is stored as "5,", and any other roles the user held are
                        // dropped.
                        parameters.Add(database.GetDbParameter("@SerializedRoles", DbType.String, roleID + ","));

                        result = database.ExecuteCommand(con, query, parameters.ToArray());
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                        result = false;
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }

            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.updateUseDetails", exception);
            }

            return result;
        }

        /// <summary>
        /// Replaces an active, non-deprecated user's SerializedRoles with one role id followed by a
        /// comma, for example "5" becomes "5,". Errors inside the query block give false;
        /// connection errors are rethrown wrapped.
        /// </summary>
        public static bool UpdateUserRole(long userID, string roleID)
        {
            bool result = false;
            List<DbParameter> parameters = new List<DbParameter>();

            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string query = @" UPDATE [Users]
                                        SET [SerializedRoles] = @SerializedRoles                                
                                        WHERE [ID] = @UserId AND [IsActive] = 1 AND is_deprecated = 0
                                  ";

                        parameters.Add(database.GetDbParameter("@UserId", DbType.Int32, userID));
                        parameters.Add(database.GetDbParameter("@SerializedRoles", DbType.String, roleID + ","));

                        result = database.ExecuteCommand(con, query, parameters.ToArray());
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                        result = false;
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.updateUserRole", exception);
            }

            return result;

        }

        /// <summary>
        /// Deletes every UsersTeams row for the user; all errors are logged and swallowed. Because
        /// GetAllUsers joins on UsersTeams, the user then no longer appears in its results. The
        /// Users row itself is kept.
        /// </summary>
        public static void RemoveUserFromAllTeams(string userID)
        {
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();

                    try
                    {
                        string query = "DELETE [UsersTeams] WHERE [UserId] = @UserId ";

                        DbParameter userIdParam = database.GetDbParameter("@UserId", DbType.Int32, userID);

                        database.ExecuteCommand(con, query, userIdParam);
                    }
                    catch (Exception exc)
                    {
                        CxLogger.LogError(exc);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                CxLogger.LogError(exc);
            }
        }

        /// <summary>
        /// Returns the UserName stored for an id, including deprecated and inactive users, or an
        /// empty string when no row matches or an error occurs. It never throws. DeleteUser relies
        /// on it for both the removed user and the replacement.
        /// </summary>
        public static string GetUserNameById(int userID)
        {
            string result = string.Empty;
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    try
                    {
                        con.Open();

                        string query = "SELECT UserName From Users WHERE ID = @ID";
                        DbParameter idParam = database.GetDbParameter("@ID", DbType.Int32, userID);

                        DbDataReader data = database.ExecuteCommandReturnReader(con, query, idParam);

                        // Each row overwrites result, so if several rows matched, the last one
                        // read would win.
                        while (data.Read())
                        {
                            result = data["UserName"].ToString();
                        }
                    }
                    catch (Exception exc)
                    {
                        CxLogger.LogError(exc);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                CxLogger.LogError(exc);
            }
            return result;
        }

        /// <summary>
        /// Returns the ids of all users whose is_deprecated flag is true. A read error is logged,
        /// and the ids collected so far are returned. Connection errors are rethrown wrapped.
        /// </summary>
        public static int[] GetDeprecatedUsers()
        {
            List<int> users = new List<int>();
            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetDeprecatedUsers.Entrance");
                DbParameter[] parameters = null;
                parameters = new DbParameter[1];
                parameters[0] = database.GetDbParameter("@is_deprecated", DbType.Boolean, true);

                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {

                        string query =
                                        @"SELECT [Users].[Id] FROM [Users] WHERE [is_deprecated] = @is_deprecated ";

                        DbDataReader data = database.ExecuteCommandReturnReader(con, query, parameters);
                        while (data.Read())
                        {
                            // Convert.ToInt32 accepts any numeric column type, but throws on
                            // DBNull or a value beyond the int range, which ends the loop through
                            // the catch below.
                            int id = Convert.ToInt32(data["ID"]);
                            users.Add(id);
                        }

                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.GetDeprecatedUsers", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetDeprecatedUsers.Exit");
            }
            return users.ToArray();
        }

        /// <summary>
        /// Returns the team Guids linked to the user directly in UsersTeams, with no expansion
        /// through any team hierarchy. A malformed TeamId ends the loop, and the Guids read up to
        /// that point are returned. Connection errors are rethrown wrapped. The result is an array
        /// exposed as IEnumerable&lt;Guid&gt;.
        /// </summary>
        public static IEnumerable<Guid> GetDirectUserTeams(int userId)
        {
            IList<Guid> teams = new List<Guid>();
            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetDirectDeprecatedUserTeams.Entrance");
                DbParameter[] parameters = null;
                parameters = new DbParameter[1];
                parameters[0] = database.GetDbParameter("@UserId", DbType.Int32, userId);

                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    try
                    {
                        string query =
                                        @"SELECT [UsersTeams].[TeamId] FROM [UsersTeams] WHERE [UserId] = @UserId ";

                        DbDataReader data = database.ExecuteCommandReturnReader(con, query, parameters);
                        while (data.Read())
                        {
                            Guid teamId = new Guid(data["TeamId"].ToString());
                            teams.Add(teamId);
                        }
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.GetDirectDeprecatedUserTeams", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.GetDirectDeprecatedUserTeams.Exit");
            }
            return teams.ToArray();
        }

        /// <summary>
        /// Inserts a Users row built by GetParameters with newUser true, and stores the new
        /// identity in userData.Id. Unlike SaveAllUsers, it adds no team link and never updates an
        /// existing row. It throws if a non-deprecated user with the same name already exists.
        /// </summary>
        public static void SaveNewUser(UserEntity userData)
        {
            try
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.SaveNewUser.Entrance");

                DbParameter[] Parameters;

                using (IDbConnection Con = database.GetDBConnection())
                {
                    Con.Open();
                    try
                    {
                        string SQL;
                        Parameters = GetParameters(userData, true);
                        // GetUserId opens its own connection and ignores deprecated rows. A name
                        // held only by a deprecated user therefore counts as free, and a second
                        // row is inserted.
                        long id = GetUserId(userData.Name);
                        if (id == -1)
                        {
                            SQL = DBHelper.GetInsert(Parameters, "Users");
                            userData.Id = database.ExecuteCommandReturnIdentity(Con, SQL, Parameters);
                        }
                        else
                        {

                            // An existing non-deprecated name is treated as an error rather than
                            // an update.
                            throw new Exception("User already exist");
                        }
                    }
                    catch (Exception exception)
                    {
                        CxLogger.LogError(exception);
                        // The rethrow keeps the original exception. The outer catch then logs it
                        // again and wraps it, so callers see the "User already exist" exception as
                        // the InnerException of the wrapper tagged SaveNewUser.
                        throw;
                    }
                    finally
                    {
                        Con.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                CxLogger.LogError(exception);
                throw new Exception("DAL_AppUserActions.SaveNewUser", exception);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_AppUserActions.SaveNewUser.Exit");
            }
        }

        #endregion
    }
}
