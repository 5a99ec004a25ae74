/*
 * Loads and saves roles and their per-item privileges in the Roles and Role_Privileges tables
 * through a shared static database handle. Reads join both tables, order the rows by role Id and
 * fold consecutive rows into one Role with its privilege array. The result of each full load is
 * kept in a static cache, and GetRole answers from that cache. SaveRole either deletes a role with
 * its privilege rows, or writes the role row in one transaction and then replaces all of its
 * privilege rows in a second one. After each role delete or role write, the cache is reloaded with
 * active rows only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Belvelio.DataTypes;
using System.Data;
using System.Data.Common;
using System.IO;
using Belvelio.SolviNix;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// All members are static, so the database handle and the roles cache are shared by every
    /// caller in the process.
    /// </summary>
    public class DAL_RoleActions
    {
        /// <summary>
        /// The join is written in the WHERE clause, so a role with no privilege rows yields no rows
        /// and is never read. Id and Name both come from Roles, while Role_Privileges supplies the
        /// item and the six action columns. GetSelectSql appends further AND clauses and the ORDER
        /// BY.
        /// </summary>
        private const string SELECT_SQL = " SELECT Roles.Id Id, Roles.Name Name, Roles.[Code], " +
 " Role_Privileges.Item Item, " +
 " Role_Privileges.CreateAction CreateAction, " +
 " Role_Privileges.DeleteAction DeleteAction, " +
 " Role_Privileges.UpdateAction UpdateAction, " +
 " Role_Privileges.ViewAction ViewAction, " +
 " Role_Privileges.RunAction RunAction, " +
 " Role_Privileges.InvestigateAction InvestigateAction " +
 " FROM Roles, Role_Privileges " +
 " WHERE Roles.Id = Role_Privileges.RoleId ";
        /// <summary>
        /// Set once in the static constructor before any member runs.
        /// </summary>
        private static readonly IDataBase database;
        /// <summary>
        /// Holds the Role_Array from the latest successful GetAllRoles call and stays null until
        /// the first one. GetRole reads it without querying.
        /// </summary>
        private static Role[] roles;

        static DAL_RoleActions()
        {
            database = DBFactory.GetDB();
        }

        private static string GetSelectSql(bool getActiveOnly, string condition)
        {
            StringBuilder sb = new StringBuilder(SELECT_SQL);
            if (!String.IsNullOrEmpty(condition))
            {
                // The condition is inserted as SQL text, not as a parameter.
                sb.Append(" AND " + condition);
            }
            if (getActiveOnly)
            {
                // Both tables use the one @is_deprecated name, so callers bind a single parameter.
                // GetAllRoles binds it to false.
                sb.Append(" AND Roles.is_deprecated = @is_deprecated AND Role_Privileges.is_deprecated = @is_deprecated");
            }
            // ReadRoles depends on this order. It starts a new role whenever the Id changes, so
            // the rows of one role must be adjacent.
            sb.Append(" ORDER BY Roles.Id ");
            return sb.ToString();
        }

        /// <summary>
        /// Id is read from the Id column, which SELECT_SQL takes from Roles.Id, and roleId is
        /// passed in separately from the current role. Each column is cast straight to its enum or
        /// long, so a NULL value in a column would throw.
        /// </summary>
        private static RolePriviledge ReadPriviledge(IDataRecord reader, long roleId) 
        {
            return
                new RolePriviledge
                {
                    Id = (long)reader["Id"],
                    Item = (ItemTypeEnum)reader["Item"],
                    Create = (PrivilegesEnum)reader["CreateAction"],
                    Delete = (PrivilegesEnum)reader["DeleteAction"],
                    Update = (PrivilegesEnum)reader["UpdateAction"],
                    View = (PrivilegesEnum)reader["ViewAction"],
                    Run = (PrivilegesEnum)reader["RunAction"],
                    Investigate = (PrivilegesEnum)reader["InvestigateAction"],
                    RoleId = roleId,
                    Status = DataStatus.Original
                };
        }


        /// <summary>
        /// Called once per role, on that role's first joined row.
        /// </summary>
        private static Role ReadRole(IDataRecord reader) 
        {
            return
                new Role{
                    Id = (long)reader["Id"],
                    Name = (string)reader["Name"],
                    Code = (string)reader["Code"],
                    Status = DataStatus.Original
                };
        }

        /// <summary>
        /// Groups joined rows into roles. Example: rows with Id 1, 1, 2 give role 1 with two
        /// privileges and role 2 with one. Each role's array is assigned when the next role starts,
        /// and the last role's array is assigned after the loop.
        /// </summary>
        private static IEnumerable<Role> ReadRoles(IDbConnection con, string SQL, DbParameter[] param)
        {
            List<Role> roles = new List<Role>();

            using (DbDataReader reader = database.ExecuteCommandReturnReader(con, SQL, param.ToArray()))
            {
                Role role = null;
                List<RolePriviledge> privs = new List<RolePriviledge>();
                bool hasPrivs = false;
                while (reader.Read())
                {
                    if(role == null || role.Id != (long)reader["Id"])
                    {   
                        if (role != null)
                        {
                            // ToArray copies the list, so clearing privs afterwards leaves this
                            // role's array intact.
                            role.RolePriviledge_Array = privs.ToArray();
                        }
                        privs.Clear();
                        Role newRole = ReadRole(reader);
                        roles.Add(newRole);
                        role = newRole;
                       
                    }
                    privs.Add(ReadPriviledge(reader, role.Id));
                    hasPrivs = true;
                }
                reader.Close();

                // hasPrivs is true only if at least one row was read. With no rows, role is still
                // null, so this guard keeps it from being dereferenced and the method returns an
                // empty list.
                if (hasPrivs)
                {
                    role.RolePriviledge_Array = privs.ToArray();
                }
            }
            return roles;
        }

        public static RoleCollection GetAllRoles()
        {
            return GetAllRoles(true);
        }

        /// <summary>
        /// Each call replaces the static roles cache with the roles just read, even when
        /// getActiveOnly is false. Any failure is logged and rethrown wrapped in a plain Exception
        /// whose message names this method, and the exit log in finally runs either way.
        /// </summary>
        public static RoleCollection GetAllRoles(bool getActiveOnly)
        {
            RoleCollection roleCollection = new RoleCollection();

            try
            {
                CxLogger.LogDebugMessage("DAL_RoleActions.GetAllRoles.Entrance", new object[0]);

                using (IDbConnection con = database.GetDBConnection())
                {
                    string SQL = GetSelectSql(getActiveOnly, String.Empty);
                    List<DbParameter> paramsList = new List<DbParameter>();
                    if(getActiveOnly)
                    {
                        // The parameter is added only when getActiveOnly made GetSelectSql
                        // reference it.
                        paramsList.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, false));
                    }
                    roleCollection.Role_Array = ReadRoles(con, SQL, paramsList.ToArray()).ToArray();
                    roleCollection.Status = DataStatus.Original;
                    roles = roleCollection.Role_Array;
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_RoleActions.GetAllRoles", ex);
            }
            finally
            {

                CxLogger.LogDebugMessage("DAL_RoleActions.GetAllRoles.Exit", new object[] { roleCollection });
            }
            return roleCollection;
        }

        /// <summary>
        /// Answers from the cache. getActiveOnly matters only when the cache is empty and a load is
        /// needed; otherwise the cache reflects whatever flag the last load used. Returns null when
        /// no cached role has the Id.
        /// </summary>
        public static Role GetRole(long pId, bool getActiveOnly)
        {
            if (roles == null)
            {
                DAL_RoleActions.GetAllRoles(getActiveOnly);
            }
            return roles.Where(role => role.Id == pId).FirstOrDefault();
        }

        /// <summary>
        /// Runs both statements on the connection without a transaction, then reloads the cache
        /// with active roles.
        /// </summary>
        private static void DeleteRole(IDbConnection con, Role role)
        {
            //1. Delete Privilages
            string SQL = " DELETE FROM Role_Privileges " +
 " WHERE RoleId = @RoleId ";
            // Privilege rows point to the role by RoleId and are removed before the role row, so
            // none remain for a removed role.
            DbParameter param = database.GetDbParameter("@RoleId", DbType.Int64, role.Id);

            database.ExecuteCommand(con, SQL, param);

            //2. Delete Role
            SQL = " DELETE FROM Roles " +
 " WHERE Id = @Id ";
            param = database.GetDbParameter("@Id", DbType.Int64, role.Id);
            database.ExecuteCommand(con, SQL, param);

            GetAllRoles(true);
        }

        private static DbParameter[] GetParameters(Role role)
        {
            List<DbParameter> parames = new List<DbParameter>();
            if (role.Status != DataStatus.Deleted)
            {
                parames.Add(database.GetDbParameter("@Name", DbType.String, role.Name));
                parames.Add(database.GetDbParameter("@Code", DbType.String, role.Code));
                parames.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, role.Status == DataStatus.Deprecated));
            }
            if (role.Id != 0)
            {
                parames.Add(database.GetDbParameter("@Id", DbType.Int64, role.Id));
            }
            
            return parames.ToArray();

        }

        /// <summary>
        /// Inserts the role when Id is 0 and stores the returned identity in role.Id, which
        /// UpdateRolePrivileges then uses as RoleId. An existing role is written only when Updated
        /// or Deprecated. Any other status writes nothing, but the method still commits and reloads
        /// the cache.
        /// </summary>
        private static void UpdateRole(Role role, IDbConnection con, IDbTransaction transaction)
        {
            DbParameter[] param = GetParameters(role);

            string SQL;
            if (role.Id == 0)
            {
                SQL = DBHelper.GetInsert(param, "Roles");
                role.Id = database.ExecuteCommandReturnIdentity(con, SQL, transaction, param);
            }
            else if (role.Status == DataStatus.Updated || role.Status == DataStatus.Deprecated)
            {
                SQL = DBHelper.GetUpdate(param, "Roles", "@Id");
                database.ExecuteCommand(con, SQL, transaction, param);
            }
            // The transaction commits here, before UpdateRolePrivileges runs on a transaction of
            // its own, so the role row is saved whether or not the privilege writes succeed.
            transaction.Commit();
            DAL_RoleActions.GetAllRoles(true);
        }

        /// <summary>
        /// Privileges are replaced as a whole: all rows for the role are deleted, then each item in
        /// the array not marked Deleted is inserted as new. Resetting Id to 0 makes
        /// UpdateSinglePriviledge take the insert path.
        /// </summary>
        private static void UpdateRolePrivileges(Role role, IDbConnection con, IDbTransaction transaction)
        {
            List<DbParameter> dbParameterList = new List<DbParameter>();
            dbParameterList.Add(database.GetDbParameter("@RoleId", DbType.Int64, role.Id));
            string SQL = "DELETE FROM ROLE_PRIVILEGES WHERE RoleId = @RoleId ";
            try
            {
                database.ExecuteCommand(con, SQL, transaction, dbParameterList.ToArray());
                if (role.RolePriviledge_Array != null)
                {
                    foreach (RolePriviledge priviledge in role.RolePriviledge_Array)
                    {
                        if (priviledge.Status == DataStatus.Deleted)
                        {
                            continue;
                        }
                        priviledge.Status = DataStatus.New;
                        priviledge.Id = 0;
                        // Setting RoleId from role.Id links the privileges to the identity that
                        // UpdateRole just stored for a newly inserted role.
                        priviledge.RoleId = role.Id;
                        UpdateSinglePriviledge(priviledge, con, transaction);
                    }
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
               CxLogger.LogError(ex);
               // On any failure, the delete and the inserts made so far are rolled back. The
               // connection is then closed with any close error ignored, and the original
               // exception is rethrown unchanged.
               transaction.Rollback();
               try
                {
                    con.Close();
                }
                catch
                {
                }
               throw;
            }
        }

        /// <summary>
        /// For a privilege marked Deleted the list is empty. Item and the action values are passed
        /// as Int64.
        /// </summary>
        private static DbParameter[] GetParameters(RolePriviledge priviledge)
        {
             List<DbParameter> parames = new List<DbParameter>();
            if (priviledge.Status != DataStatus.Deleted)
            {
                parames.Add(database.GetDbParameter("@RoleId", DbType.Int64, priviledge.RoleId));
                parames.Add(database.GetDbParameter("@Item", DbType.Int64, priviledge.Item));
                parames.Add(database.GetDbParameter("@CreateAction", DbType.Int64, priviledge.Create));
                parames.Add(database.GetDbParameter("@DeleteAction", DbType.Int64, priviledge.Delete));
                parames.Add(database.GetDbParameter("@UpdateAction", DbType.Int64, priviledge.Update));
                parames.Add(database.GetDbParameter("@ViewAction", DbType.Int64, priviledge.View));
                parames.Add(database.GetDbParameter("@RunAction", DbType.Int64, priviledge.Run));
                parames.Add(database.GetDbParameter("@InvestigateAction", DbType.Int64, priviledge.Investigate));
                parames.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, priviledge.Status == DataStatus.Deprecated));
            }
           
            return parames.ToArray();

        }
 
        /// <summary>
        /// Chooses insert, delete or update from Id and Status. The insert path stores the returned
        /// identity in priviledge.Id.
        /// </summary>
        private static void UpdateSinglePriviledge(RolePriviledge priviledge, IDbConnection con, IDbTransaction pTransaction)
        {
            using (HolderFactory.GetHolder(priviledge))
            {
                DbParameter[] param = GetParameters(priviledge);

                string SQL;
                // The Id check comes first, so a privilege with Id 0 is inserted even when its
                // status is Deleted.
                if (priviledge.Id == 0)
                {
                    SQL = DBHelper.GetInsert(param, "Role_Privileges");
                    priviledge.Id = database.ExecuteCommandReturnIdentity(con, SQL, pTransaction, param);
                }
                else if (priviledge.Status == DataStatus.Deleted)
                {
                    SQL = DBHelper.GetDelete(param, "Role_Privileges");
                    database.ExecuteCommand(con, SQL, pTransaction, param);
                }
                else
                {
                    SQL = DBHelper.GetUpdate(param, "Role_Privileges", "@Id");
                    database.ExecuteCommand(con, SQL, pTransaction, param);
                }
                
            }
        }

        /// <summary>
        /// Returns null for a Deleted role. Otherwise it returns the same role object, with
        /// identities filled in for new rows and Deleted privileges dropped from its array.
        /// </summary>
        public static Role SaveRole(Role role)
        {
            Role retRole = role;

            try
            {
                CxLogger.LogDebugMessage("DAL_RoleActions.SaveRole.Entrance", new object[] { role });

                using (IDbConnection con = database.GetDBConnection())
                {
                    using (HolderFactory.GetHolder(role))
                    {
                        // A Deleted role is removed directly and null is returned; the connection
                        // is not opened here.
                        if (role.Status == DataStatus.Deleted)
                        {
                            //Delete Role
                            DeleteRole(con, role);
                            return null;
                        }

                        //Update roles table
                        con.Open();

                        IDbTransaction transaction = con.BeginTransaction();
                        UpdateRole(role, con, transaction);
                        // This second transaction begins only after UpdateRole has committed the
                        // first, and UpdateRolePrivileges commits or rolls it back itself.
                        UpdateRolePrivileges(role, con, con.BeginTransaction());
                        con.Close();

                    }
                }
                //Remove deleted privileges before returning the role object to the client
                retRole = RemoveDeletedPrivileges(role);
                if (retRole.Status == DataStatus.Deleted)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_RoleActions.SaveRole", ex);
            }
            finally
            {

                // Also runs on the early null return for a Deleted role, and then logs the role
                // that was passed in.
                CxLogger.LogDebugMessage("DAL_RoleActions.SaveRole.Exit", new object[] { retRole });
            }
            return retRole;
        }

        /// <summary>
        /// Changes the role in place and returns the same object. A null array is left as it is.
        /// </summary>
        private static Role RemoveDeletedPrivileges(Role role)
        {
            if (role.RolePriviledge_Array != null)
            {
                role.RolePriviledge_Array = role.RolePriviledge_Array
                    .Where(q => q.Status != DataStatus.Deleted).ToArray();
            }
            return role;
        }

        /// <summary>
        /// Empties both tables without a transaction, privileges first. The returned value is the
        /// result of the second statement only, and failures are logged and rethrown wrapped.
        /// </summary>
        public static bool DeleteAll()
        {
            bool result = false;
            try
            {
                CxLogger.LogDebugMessage("DAL_RoleActions.DeleteAll.Entrance", new object[0]);

                using (IDbConnection con = database.GetDBConnection())
                {
                    string SQL = " TRUNCATE TABLE Role_Privileges";
                    database.ExecuteCommand(con, SQL, new DbParameter[] { });
                    SQL = " TRUNCATE TABLE Roles";
                    result = database.ExecuteCommand(con, SQL, new DbParameter[] { });

                    return result;
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("DAL_RoleActions.DeleteAll", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_RoleActions.DeleteAll.Exit", new object[] { result });
            }
        }
	}
}
