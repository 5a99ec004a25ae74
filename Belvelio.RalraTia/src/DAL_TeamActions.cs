/*
 * Reads and writes the team hierarchy kept in the database: an in-memory tree of teams and users,
 * a single text copy of the tree in the teams table, and direct edits to single teams.
 * GetTeamsHierarchy loads TeamsHierarchy rows and users into keyed lists, then links each team
 * under its parent through the recursive AddTeamToTree and each user under its team.
 * SaveTeamsHierarchy walks the tree on one connection, writing team nodes through SaveTeamEntity,
 * which builds its SQL from GetParameters, and gathering user nodes into one list for
 * DAL_AppUserActions.SaveAllUsers. Tree loads and tree saves share one static lock, so they never
 * overlap in this process. The other methods open their own connection per call, and
 * DeleteTeamAndSubTree walks child teams recursively, marking them deprecated rather than removing
 * their rows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Belvelio.SolviNix;
using System.Data.Common;
using Belvelio.DataTypes;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// This class defines gets and sets for the teams hierarchy tables.
    /// </summary>
    public class DAL_TeamActions
    {

        #region private members
        /// <summary>
        /// Shared by every method to get connections, commands and parameters.
        /// </summary>
        private static readonly IDataBase database = DBFactory.GetDB();
        /// <summary>
        /// Taken only by GetTeamsHierarchy and SaveTeamsHierarchy, so a tree is never built from
        /// rows that a save is still writing; the single-team methods below don't take it.
        /// </summary>
        private static object lockHierarhy = new Object();

        #endregion
        #region public methods

        /// <summary>
        /// Load XML document from Persistent store.
        /// </summary>

        public static string LoadTeamsHierarchyXML()
        {

            using (IDbConnection con = database.GetDBConnection())
            {
                using (IDbCommand cmd = database.GetDBCommand("select teamsTree from teams ", con))
                {

                    con.Open();

                    IDataReader reader = cmd.ExecuteReader();

                    // Only the first row is read; on that early return the using blocks still
                    // dispose the command and the connection.
                    if (reader.Read())
                    {
                        return reader.GetString(0);
                    }

                    con.Close();
                }
           
            }
            // No row gives an empty string; after BackupXMLData has cleared the column, the result
            // is an empty string as well.
            return String.Empty;
        }

        /// <summary>
        /// Make a backup of the current XML team hierarchy and cleans the teams table for 
        /// future use
        /// </summary>
        public static bool BackupXMLData()
        {
            using (IDbConnection con = database.GetDBConnection())
            {
                con.Open();
                // Teams_Bck is created on every call, before anything is read, so if this CREATE
                // TABLE throws, nothing is copied or cleared.
                using (IDbCommand cmd = database.GetDBCommand("CREATE TABLE [Teams_Bck] ( [TeamsTree] [NText] )  ", con))
                {
                    cmd.ExecuteNonQuery();
                }

                string strTeamsTree = null;
                using (IDbCommand cmd = database.GetDBCommand("SELECT [TeamsTree] FROM [Teams] ", con))
                {
                    IDataReader reader = cmd.ExecuteReader();
                    if (reader.Read())
                    {
                        // The tree is read from the first row only; a database null becomes an
                        // empty string here and is then handled like a missing tree.
                        strTeamsTree = reader[0].ToString();
                    }
                    // The reader is closed before the insert and update run on the same
                    // connection, which would otherwise still be busy with it.
                    reader.Close();
                    reader = null;
                }

                if (!string.IsNullOrEmpty(strTeamsTree))
                {
                    // The copy is written before the clear, so a failed insert leaves the stored
                    // tree as it was.
                    using (IDbCommand cmd_InsertBck = database.GetDBCommand("INSERT INTO [Teams_Bck] ([TeamsTree]) VALUES (@xml)  ", con))
                    {
                        DbParameter backupParameter = database.GetDbParameter("@xml", DbType.String, strTeamsTree);
                        cmd_InsertBck.Parameters.Add(backupParameter);
                        cmd_InsertBck.ExecuteNonQuery();
                    }

                    // With no WHERE, every row's tree becomes an empty string but the rows stay,
                    // which SaveTeamsHierarchyData needs because it only updates existing rows.
                    using (IDbCommand cmd_First = database.GetDBCommand("UPDATE [Teams] SET [TeamsTree] = ''  ", con))
                    {
                        cmd_First.ExecuteNonQuery();
                        
                    }
                }
                else
                {
                    // An empty or missing tree throws, but by then Teams_Bck has already been
                    // created.
                    con.Close();
                    throw new Exception("no xml found");
                }
                con.Close();
            }
            // The method returns true whenever it returns at all; every failure leaves as an
            // exception.
            return true;
        }

        /// <summary>
        /// Return the current Teams hierarchy. 
        /// </summary>
        /// <returns>TeamsHierarchy structure.</returns>        
        public static TeamsHierarchy GetTeamsHierarchy(bool getActiveOnly)
        {
            // The root of th.Hierarchy becomes the parent of every team whose ParentTeamId is
            // Guid.Empty.
            TeamsHierarchy th = new TeamsHierarchy();

            // AllTeams is only iterated; ContainingTeams is the lookup that AddTeamToTree rewrites
            // with inserted tree nodes, so writing to it while AllTeams is enumerated is allowed.
            SortedList<Guid, INode<TeamTreeNode>> AllTeams = new SortedList<Guid, INode<TeamTreeNode>>();
            SortedList<Guid, INode<TeamTreeNode>> ContainingTeams = new SortedList<Guid, INode<TeamTreeNode>>();
            // Keyed by user Id padded to 8 digits plus ParentTeamId, so a user in two teams gets
            // two entries and a repeated pair only one.
            SortedList<String, INode<TeamTreeNode>> Users = new SortedList<String, INode<TeamTreeNode>>();

            lock (lockHierarhy)
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    DbParameter[] parms = null;
                    // Without getActiveOnly the parameters stay null and the same null is passed
                    // to DBHelper.GetWhere and to the reader call.
                    if (getActiveOnly)
                    {
                        parms = new DbParameter[] { database.GetDbParameter("@is_deprecated", DbType.Boolean, false) };
                    }
                    string sql = " SELECT [Id], [TeamId], [Name],  [ParentTeamId], [is_deprecated] "
                               + " FROM TeamsHierarchy " + DBHelper.GetWhere(parms) + " ";

                    DbDataReader reader = database.ExecuteCommandReturnReader(con, sql, parms);
                    while (reader != null && reader.Read())
                    {
                        try
                        {
                            // A null or empty ParentTeamId maps to Guid.Empty, which puts the team
                            // directly under the root; a bad Guid, a non-boolean is_deprecated or
                            // an Id that does not unbox to long throws, and that row alone is
                            // logged and skipped.
                            TeamTreeNode newNode = new TeamTreeNode(new TeamEntity()
                            {
                                Id = (long)reader["Id"],
                                Class = "Team",
                                IsTeam = true,
                                Name = reader["Name"].ToString(),
                                FullPath = "",
                                ADPath = "",
                                TeamId = new Guid(reader["TeamId"].ToString()),
                                UPN = "",
                                IsDeprecated = bool.Parse(reader["is_deprecated"].ToString()),
                                ParentTeamId = (reader["ParentTeamId"] != null && !String.IsNullOrEmpty(reader["ParentTeamId"].ToString())) ? new Guid(reader["ParentTeamId"].ToString()) : Guid.Empty,
                                Status = DataStatus.Original
                            });

                            // The first row for a TeamId wins; the same node object goes into both
                            // lists.
                            if (!AllTeams.ContainsKey(newNode.Data.TeamId))
                            {
                                INode<TeamTreeNode> newInode = NodeTree<TeamTreeNode>.NewNode();
                                ((NodeTree<TeamTreeNode>)newInode).SetData(newNode);

                                AllTeams.Add(newNode.Data.TeamId, newInode);
                                ContainingTeams.Add(newNode.Data.TeamId, newInode);
                            }
                        } //single node problem don't break the load
                        catch (Exception e)
                        {
                            CxLogger.LogError(e);
                        }


                    }
                    if (reader != null) reader.Close();
                }

                // Users are read with the same active-only flag, after the team reader's
                // connection has been closed.
                List<UserEntity> users = DAL_AppUserActions.GetAllUsers(getActiveOnly);

                if (users != null)
                {
                    foreach (UserEntity user in users)
                    {
                        try
                        {
                            TeamTreeNode nNode = new TeamTreeNode(user);
                            // Example: Id 42 in team X gives the key "00000042" followed by X's
                            // text; Ids longer than 8 digits are not cut.
                            if (!Users.ContainsKey(nNode.Data.Id.ToString().PadLeft(8, '0') + nNode.Data.ParentTeamId.ToString()))
                            {
                                INode<TeamTreeNode> newInode = NodeTree<TeamTreeNode>.NewNode();
                                ((NodeTree<TeamTreeNode>)newInode).SetData(nNode);
                                // The status is set after wrapping, so a freshly loaded user does
                                // not count as changed on the next save.
                                nNode.Data.Status = DataStatus.Original;
                                Users.Add(nNode.Data.Id.ToString().PadLeft(8, '0') + nNode.Data.ParentTeamId.ToString(), newInode);
                            }
                        }//single node problem do not break the loop 
                        catch (Exception e)
                        {
                            CxLogger.LogError(e);
                        }
                    }
                }

                HashSet<Guid> inTree = new HashSet<Guid>();
                // Registering the root under Guid.Empty and marking it present is what stops the
                // parent recursion in AddTeamToTree.
                AllTeams.Add(Guid.Empty, th.Hierarchy.Root);
                ContainingTeams.Add(Guid.Empty, th.Hierarchy.Root);
                inTree.Add(Guid.Empty);

                // Teams come in Guid order, so a child can come before its parent; AddTeamToTree
                // inserts the missing ancestors first, and the inTree check skips teams already
                // placed that way.
                foreach (KeyValuePair<Guid, INode<TeamTreeNode>> teamEntry in AllTeams)
                {
                    try
                    {
                        if (!inTree.Contains(teamEntry.Key))
                        {
                            AddTeamToTree(teamEntry.Value.Data.Data.TeamId, ContainingTeams, inTree);
                        }
                    }//single node problem do not break the loop 
                    catch (Exception e)
                    {
                        CxLogger.LogError(e);
                    }
                }
                HashSet<string> usersInTree = new HashSet<string>();


                foreach (KeyValuePair<string, INode<TeamTreeNode>> userEntry in Users)
                {
                    try
                    {
                        if (!usersInTree.Contains(userEntry.Key))
                        {
                            // ContainingTeams now holds the inserted tree nodes, so users attach
                            // inside the tree; a user whose team was not loaded, for example a
                            // deprecated team under getActiveOnly, throws KeyNotFoundException and
                            // is logged and left out.
                            INode<TeamTreeNode> pnode = ContainingTeams[userEntry.Value.Data.Data.ParentTeamId];
                            pnode.InsertChild(userEntry.Value.Data);
                        }
                    }//single node problem do not break the loop 
                    catch (Exception e)
                    {
                        CxLogger.LogError(e);
                    }
                }
            }
            // The hierarchy is returned even when single rows failed and were only logged.
            return th;
        }

        /// <summary>
        /// Example: for C under B under A, the call for C recurses to B, then to A; A's parent
        /// Guid.Empty is already present, so A goes under the root, then B under A, then C under B.
        /// If a parent is missing, the lookup throws in each frame on the way back; each error is
        /// logged and that team stays out of the tree, and so does every team below it.
        /// </summary>
        private static void AddTeamToTree(Guid curTeamId, SortedList<Guid, INode<TeamTreeNode>> AllTeams, HashSet<Guid> inTree)
        {
            try
            {
                INode<TeamTreeNode> cnode = AllTeams[curTeamId];
                if (!inTree.Contains(cnode.Data.Data.ParentTeamId)) AddTeamToTree(cnode.Data.Data.ParentTeamId, AllTeams, inTree);
                INode<TeamTreeNode> pnode = AllTeams[cnode.Data.Data.ParentTeamId];
                // The node returned by InsertChild is written back under curTeamId, so later
                // lookups for children and users get the node that sits in the tree, not the
                // standalone node built at load.
                cnode = pnode.InsertChild(cnode.Data);
                AllTeams[curTeamId] = cnode;
                inTree.Add(cnode.Data.Data.TeamId);
            }//single node problem do not break the loop 
            catch (Exception e)
            {
                CxLogger.LogError(e);
            }
        }

        /// <summary>
        /// Save current Teams hierarchy to Persistent store.
        /// </summary>
        private static void SaveTeamsHierarchyData(string data)
        {
            // The text is written to every row of teams because the UPDATE has no WHERE; with no
            // row at all, nothing is stored.
            DbParameter[] parms ={
                                    database.GetDbParameter("@x",DbType.String,data)
                                };

            using (IDbConnection con = database.GetDBConnection())
            {
                con.Open();
                string strSQL = "UPDATE teams SET TeamsTree = @x";
                database.ExecuteCommand(con, strSQL, parms);
                con.Close();
            }
        }
        /// <summary>
        /// Insert a new node or Update an existing one.
        /// </summary>
        /// <param name="pTeamEntry">Node to save into Persistent store.</param>
        /// <returns>the saved node, or null if it was deleted.</returns>
        private static INode<TeamTreeNode> SaveTeamEntity(INode<TeamTreeNode> pTeamEntry, INode<TeamTreeNode> pParentTeamEntry, IDbConnection con)
        {
            INode<TeamTreeNode> ret = pTeamEntry;
            try
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.SaveTeamEntity.Entrance", pTeamEntry, pParentTeamEntry);
                TeamEntity pTeam = pTeamEntry.Data.Data;
                // A parent with no data, such as the root, gives a null parent, which
                // GetParameters turns into an empty ParentTeamId.
                TeamEntity pParentTeam = (pParentTeamEntry.Data != null) ? pParentTeamEntry.Data.Data : null;

                string sql;
                DbParameter[] parms = GetParameters(pTeam,pParentTeam);

                // Id 0 means the row was never stored, so it is inserted unless it is marked for
                // delete, and gets its database identity.
                if (pTeam.Id == 0)
                {
                    // A node never stored and already marked Deleted is not written at all, and
                    // the check below returns null for it.
                    if (pTeam.Status != DataStatus.Deleted)
                    {
                        sql = DBHelper.GetInsert(parms, "TeamsHierarchy");
                        // The new identity is stored back in the entity, so the next save takes
                        // the update or delete path.
                        pTeam.Id = database.ExecuteCommandReturnIdentity(con, sql, parms);
                    }
                }
                else if (pTeam.Status == DataStatus.Deleted)
                {
                    // For a deleted entity GetParameters supplies only @Id, so the delete is built
                    // from the row identity alone.
                    sql = DBHelper.GetDelete(parms, "TeamsHierarchy");
                    database.ExecuteCommand(con, sql, parms);
                }
                else if (pTeam.Status == DataStatus.Updated)
                {
                    // @Id is the key column of the update; the other parameters become the columns
                    // that are set.
                    sql = DBHelper.GetUpdate(parms, "TeamsHierarchy", new string[] {"@Id" });
                    database.ExecuteCommand(con, sql, parms);
                    if(pTeam.IsDeprecated)
                    {
                        // Rows owned by a deprecated team move to pTeam.ParentTeamId, the entity's
                        // own value, while the @ParentTeamId just written comes from the tree
                        // parent passed in.
                        UpdateTeamElements(con, pTeam.TeamId, pTeam.ParentTeamId);
                    }
                }
                else if (pTeam.Status == DataStatus.Updated)
                {
                    sql = DBHelper.GetUpdate(parms, "TeamsHierarchy", new string[] { "@Id" });
                    database.ExecuteCommand(con, sql, parms);
                }
                else if (pTeam.Status == DataStatus.New && pTeam.IsDeprecated)
                {
                    // A stored node with status New is written only when it is deprecated; a
                    // stored New node that is not deprecated and an Original node cause no write.
                    sql = DBHelper.GetUpdate(parms, "TeamsHierarchy", new string[] { "@Id" });
                    database.ExecuteCommand(con, sql, parms);
                }

                // A deleted node returns null; every other branch resets Status to Original so saving
                // the tree again does not write it twice.
                if (pTeam.Status == DataStatus.Deleted)
                    ret = null;
                else
                { 
                    pTeam.Status = DataStatus.Original; ret = pTeamEntry; 
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                // The error is logged here and rethrown wrapped, which aborts SaveTeamsHierarchy;
                // the finally block then logs ret, which still holds the input node.
                throw new Exception("DAL_TaskActions.SaveTeamEntity", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("DAL_TaskActions.SaveTeamEntity.Exit", ret);
            }
            return ret;
        }

        /// <summary>
        /// When a team is removed, the refering tables are updated.
        /// </summary>
        /// <param name="teamId">removed team.</param>
        /// <param name="replacedTeamId">the parent team to which references are moved to.</param>
        static void UpdateTeamElements(IDbConnection con, Guid teamId, Guid replacedTeamId)
        {
                // All six tables are updated on the caller's connection, each by its Owning_Team
                // column, using the Guids in their default text form.
                UpdateElementsInTable(teamId.ToString(), replacedTeamId.ToString(),"Projects", con);
                UpdateElementsInTable(teamId.ToString(), replacedTeamId.ToString(), "TaskScans", con);
                UpdateElementsInTable(teamId.ToString(), replacedTeamId.ToString(), "Tasks", con);
                UpdateElementsInTable(teamId.ToString(), replacedTeamId.ToString(), "Configurations", con);
                UpdateElementsInTable(teamId.ToString(), replacedTeamId.ToString(), "PostScanActions", con);
                UpdateElementsInTable(teamId.ToString(), replacedTeamId.ToString(), "Presets", con);
        }
        /// <summary>
        /// When a team is removed, the refering tables are updated.
        /// </summary>
        /// <param name="teamId">removed team.</param>
        /// <param name="replacedTeamId">the parent team to which references are moved to.</param>
        /// <param name="tableName">a table where references are update</param>
        static void UpdateElementsInTable(string teamId, string replacedTeamId, string tableName,IDbConnection con)
        {
            List<DbParameter> parms = new List<DbParameter>();
            // The table name is joined into the SQL text inside brackets; the only names passed in
            // are the six fixed ones above.
            string strSQL = " UPDATE [" + tableName + "]\r\n" +
                                   "                                        SET [Owning_Team] = @replacedTeamId\r\n" +
                                   "                                        WHERE ([Owning_Team]) = @teamId\r\n" +
                            "                                  ";

            parms.Add(database.GetDbParameter("@teamId", DbType.String, teamId));
            parms.Add(database.GetDbParameter("@replacedTeamId", DbType.String, replacedTeamId));

            database.ExecuteCommand(con, strSQL, parms.ToArray());
        }

        private static DbParameter[] GetParameters(TeamEntity pTeamEntity, TeamEntity pParentTeamEntity)
        {
            List<DbParameter> parms = new List<DbParameter>();
            if (pTeamEntity.Status != DataStatus.Deleted)
            {
                parms.Add(database.GetDbParameter("@Name", DbType.String, pTeamEntity.Name));
                parms.Add(database.GetDbParameter("@TeamId", DbType.String, pTeamEntity.TeamId.ToString()));
                // The parent link comes from the parent entity passed in, so moving a node in the
                // tree changes the stored ParentTeamId on the next save.
                parms.Add(database.GetDbParameter("@ParentTeamId", DbType.String, (pParentTeamEntity != null) ? pParentTeamEntity.TeamId.ToString() : string.Empty));
                parms.Add(database.GetDbParameter("@is_deprecated", DbType.Boolean, pTeamEntity.IsDeprecated));
            }
            if (pTeamEntity.Id != 0)
            {
                parms.Add(database.GetDbParameter("@Id", DbType.Int64, pTeamEntity.Id));
            }
            return parms.ToArray();
        }

     /// <summary>
        /// Save current Teams hierarchy to Persistent store.
        /// </summary>
        /// <returns>true if saved to Persistent store successfully.</returns>
        public static bool SaveTeamsHierarchy(TeamsHierarchy pTeamsHierarchy)
        {

            bool ret = false;
            // Held for the whole walk, so GetTeamsHierarchy cannot read the hierarchy halfway
            // through this save.
            lock (lockHierarhy)
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    List<UserEntity> l_users = new List<UserEntity>();
                    try
                    {
                            con.Open();
                            // Nodes are handled in the order this enumeration gives them; team
                            // rows are written as they are met, while user nodes are only
                            // collected.
                            foreach (INode<TeamTreeNode> node in ((IEnumerableCollectionPair<TeamTreeNode>)pTeamsHierarchy.Hierarchy.Root).Nodes)
                            {
                                // The class is compared trimmed and in lower case, so "User" or "
                                // user " also count; any other class is saved as a team.
                                if (node.Data.Data.Class.Trim().ToLower() == "user")
                                {
                                    UserEntity newUser = new UserEntity();
                                    // A user with no team takes the TeamId of its tree parent, and
                                    // that change is made on the node's own entity.
                                    if (node.Data.Data.ParentTeamId == Guid.Empty)
                                    {
                                        node.Data.Data.ParentTeamId = node.Parent.Data.Data.TeamId;
                                    }

                                    // A UserEntity is passed on as it is; any other entity is
                                    // copied field by field into a new UserEntity.
                                    if (node.Data.Data is UserEntity)
                                        newUser = (node.Data.Data as UserEntity);
                                    else
                                    {
                                        newUser.Id = node.Data.Data.Id;
                                        newUser.TeamId = node.Data.Data.TeamId;
                                        newUser.ADPath = node.Data.Data.ADPath;
                                        newUser.Class = node.Data.Data.Class;
                                        newUser.FullPath = node.Data.Data.FullPath;
                                        newUser.IsActive = true;
                                        newUser.Name = node.Data.Data.Name;
                                        newUser.ParentTeamId = node.Data.Data.ParentTeamId;
                                        newUser.Status = DataStatus.New;
                                        newUser.UPN = node.Data.Data.UPN;
                                        newUser.IsDeprecated = node.Data.Data.IsDeprecated;
                                        newUser.EMail = "";
                                        newUser.IsTeam = false;
                                        newUser.SerializedRoles = node.Data.Data.SerializedRoles;
                                        // Names are split on spaces: "Ann Lee Smith" gives first
                                        // name Ann and last name Lee, and "Ann" alone gives first
                                        // name Ann and a last name from UPNWithoutDomain, because
                                        // Split always returns at least one element.
                                        String[] str = node.Data.Data.Name.Split(' ');
                                        newUser.FirstName = (str.Length > 0) ? str[0] : node.Data.Data.UPNWithoutDomain;
                                        newUser.LastName = (str.Length > 1) ? str[1] : node.Data.Data.UPNWithoutDomain;

                                        newUser.JobTitle = "";
                                        newUser.Phone = "";

                                        newUser.Status = DataStatus.Original;
                                        // The node's own status is what is kept; the two earlier
                                        // assignments do not last.
                                        newUser.Status = node.Data.Data.Status;
                                    }
                                    // An empty FullPath is filled from the node's position in the
                                    // tree, both for kept and for copied users.
                                    if ((newUser != null) && (node != null) && string.IsNullOrEmpty(newUser.FullPath)) { newUser.FullPath = node.ToStringFullPath(); }
                                    l_users.Add(newUser);
                                }
                                else
                                {
                                    // The result of SaveTeamEntity is not used here, so a deleted
                                    // team node stays in the caller's tree.
                                    SaveTeamEntity(node,node.Parent, con);
                                }

                            }
                            // Users are saved in one batch after all teams; its result becomes the
                            // return value, while the team rows have already been written either
                            // way.
                            ret = DAL_AppUserActions.SaveAllUsers(l_users);
                    }
                    catch (Exception ex)
                    {
                        // No transaction is used here, so team rows written before a failure stay
                        // written; the error is logged and rethrown wrapped.
                        ret = false;
                        CxLogger.LogError(ex);
                        throw new Exception("DAL_TaskActions.SaveTeamsHierarchy", ex);
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Delete previous test data from Persistent store.
        /// </summary>
        public static void DeletePrevTeamsData() 
        {
            // Every TeamsHierarchy and UsersTeams row is removed, along with the Users rows that
            // have the fixed user name; errors are only logged, so a failure partway leaves the
            // earlier deletes done.
            using (IDbConnection con = database.GetDBConnection())
            {
                try
                {
                    con.Open();

                    string strSQL = "DELETE [TeamsHierarchy]  ";
                    database.ExecuteCommand(con, strSQL, new DbParameter[0]);
        
                    strSQL = "DELETE [Users] WHERE [UserName] = 'CxUser' ";
                    database.ExecuteCommand(con, strSQL, new DbParameter[0]);

                    strSQL = "DELETE [UsersTeams]  ";
                    database.ExecuteCommand(con, strSQL, new DbParameter[0]);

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
            return ;
        }

        /// <summary>
        /// Get the name of a team.
        /// </summary>
        public static string GetTeamName(Guid teamId)
        {
            // The name of the first matching row is returned; no row, or any error, including a
            // null name failing the cast, gives an empty string.
            string ret = String.Empty;
            DbParameter[] parms ={
                                     database.GetDbParameter("@TeamId",DbType.String, teamId.ToString())
                                  };


            using (IDbConnection con = database.GetDBConnection())
            {
                con.Open();
                try
                {
                    string strSQL = "SELECT [TeamsHierarchy].Name FROM [TeamsHierarchy] WHERE TeamId = @TeamId";
                    DbDataReader reader = database.ExecuteCommandReturnReader(con, strSQL, parms);
                    if (reader.Read()) ret = (string)reader["Name"];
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
            return ret;
        }

        /// <summary>
        /// Create new team the persistent store.
        /// </summary>
        public static string CreateNewTeam(string parentTeamID, string newTeamName)
        {
            // The TeamId is created here rather than by the database, and the parent id is stored
            // as given without being checked.
            Guid newTeamID = Guid.NewGuid();
            using (IDbConnection con = database.GetDBConnection())
            {
                try
                {
                    con.Open();


                    string strSQL = "INSERT INTO TeamsHierarchy(TeamID,Name,ParentTeamId,is_deprecated) VALUES (@teamId, @newTeamName, @parentTeamID, @is_deprecated)";
                    DbParameter p1 = database.GetDbParameter("@teamId", DbType.String, newTeamID.ToString());
                    DbParameter p2 = database.GetDbParameter("@newTeamName", DbType.String, newTeamName);
                    DbParameter p3 = database.GetDbParameter("@parentTeamID", DbType.String, parentTeamID);
                    DbParameter p4 = database.GetDbParameter("@is_deprecated", DbType.Boolean, false);
                    // ExecuteCommand logs a failed insert and gives false, so that is raised here.
                    if (!database.ExecuteCommand(con, strSQL, p1, p2, p3, p4))
                        throw new Exception("DAL_TeamActions.CreateNewTeam");
                }
                catch (Exception ex)
                {
                    CxLogger.LogError(ex);
                    // The bare throw keeps the original stack trace after logging.
                    throw;
                }
                finally
                {
                    con.Close();
                }
            }
            return newTeamID.ToString();
        }


        /// <summary>
        /// Create new team the persistent store.
        /// </summary>
        public static string CreateNewTeam(string parentTeamID, string newTeamName, bool allowActions)
        {
            // The team is created first on its own connection, and the permission row is added on
            // a second connection; both view flags take allowActions.
            string newTeamID = CreateNewTeam(parentTeamID, newTeamName);
            using (IDbConnection con = database.GetDBConnection())
            {
                try
                {
                    con.Open();


                    string strSQL = "INSERT INTO Permissions(TeamId,ViewPreScanActions,ViewPostScanActions) VALUES (@teamId, @ViewPreScanActions, @ViewPostScanActions)";
                    DbParameter p1 = database.GetDbParameter("@teamId", DbType.String, newTeamID);
                    DbParameter p2 = database.GetDbParameter("@ViewPreScanActions", DbType.Boolean, allowActions);
                    DbParameter p3 = database.GetDbParameter("@ViewPostScanActions", DbType.Boolean, allowActions);
                    database.ExecuteCommand(con, strSQL, p1, p2, p3);
                }
                catch (Exception ex)
                {
                    // A failed permission insert is only logged, and the new team id is still
                    // returned.
                    CxLogger.LogError(ex);
                }
                finally
                {
                    con.Close();
                }
            }
            return newTeamID;
        }

        /// <summary>
        /// rename a team.
        /// </summary>
        public static bool RenameTeam(string teamID, string newTeamName)
        {
            // The result is true whenever no exception occurs, even if no row has that TeamId.
            bool res = false;
            using (IDbConnection con = database.GetDBConnection())
            {
                try
                {
                    con.Open();
                    string strSQL = "Update TeamsHierarchy SET NAME = @newTeamName WHERE TeamId=@teamId";
                    DbParameter p1 = database.GetDbParameter("@newTeamName", DbType.String, newTeamName);
                    DbParameter p2 = database.GetDbParameter("@teamId", DbType.String, teamID.ToString());

                    database.ExecuteCommand(con, strSQL, p1, p2);
                    res = true;
                }
                catch (Exception ex)
                {
                    CxLogger.LogError(ex);
                    res = false;
                }
                finally
                {
                    con.Close();
                }
            }
            return res;
        }

        /// <summary>
        /// delete a team.
        /// </summary>
        private static bool DeleteTeam(string teamID)
        {
            // The row is kept and only marked deprecated, so an active-only GetTeamsHierarchy
            // stops loading it.
            bool res=false;
            using (IDbConnection con = database.GetDBConnection())
            {
                try
                {
                    con.Open();
                    string strSQL = "Update TeamsHierarchy SET is_deprecated = @is_deprecated  WHERE TeamId=@teamId";
                    DbParameter p2 = database.GetDbParameter("@teamId", DbType.String, teamID);
                    DbParameter p3 = database.GetDbParameter("@is_deprecated", DbType.Boolean, true);
                    
                    database.ExecuteCommand(con, strSQL,p2,p3);
                    res=true;
                }
                catch (Exception ex)
                {
                    CxLogger.LogError(ex);
                    res = false;
                }
                finally
                {
                    con.Close();
                }
            }
            return res;
        }
        /// <summary>
        /// Order: the team's user links are removed, then each active child subtree is handled
        /// depth first, then the team itself is marked deprecated. The result depends only on the
        /// first step for this team; the results of the child calls and of DeleteTeam are not
        /// checked.
        /// </summary>
        public static bool DeleteTeamAndSubTree(string teamId)
        { bool res=false;
           

            if (DeleteAllUsersFromTeam(teamId))
            {
                String[] subTeamIds = GetAllSubTeams(teamId);
                foreach (String sTeamId in subTeamIds)
                {
                    DeleteTeamAndSubTree(sTeamId);
                }
                DeleteTeam(teamId);
                res = true;
            }
            return res;
        }

        /// <summary>
        /// rmove all users from a team.
        /// </summary>
        public static bool DeleteAllUsersFromTeam(string teamID)
        {
            // Only the rows that link users to this team are removed; the user rows themselves
            // remain.
            bool res = false;
            using (IDbConnection con = database.GetDBConnection())
            {
                try
                {
                    con.Open();
                    string strSQL = "Delete FROM UsersTeams WHERE TeamId = @TeamId";

                    DbParameter p2 = database.GetDbParameter("@teamId", DbType.String, teamID);

                    database.ExecuteCommand(con, strSQL, p2);
                    res = true;
                }
                catch (Exception ex)
                {
                    CxLogger.LogError(ex);
                    res= false;
                }
                finally
                {
                    con.Close();
                }
            }
            return res;
        }
 
        /// <summary>
        /// get all team subTeams
        /// </summary>
        public static string[] GetAllSubTeams(string teamID)
        {
            // Only direct, non-deprecated children are returned, so a subtree that is already
            // deprecated is not walked again; ParentTeamId is cast to NVARCHAR so it can be
            // compared with the string parameter.
            List<string> list = new List<string>();
            using (IDbConnection con = database.GetDBConnection())
            {
                try
                {
                    con.Open();

                    string strSQL = " SELECT TeamId " +
                                    " FROM TeamsHierarchy" +
                                    " WHERE cast (ParentTeamId as NVARCHAR(max))=@teamId AND is_deprecated = @is_deprecated";
                    DbParameter p21 = database.GetDbParameter("@teamId", DbType.String, teamID);
                    DbParameter p22 = database.GetDbParameter("@is_deprecated", DbType.Boolean, false);

                    DbDataReader reader = database.ExecuteCommandReturnReader(con, strSQL, p21,p22);
                    while (reader.Read())
                    {
                        list.Add(reader["TeamId"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    // A failure while reading is only logged, and the ids read so far are still
                    // returned.
                    CxLogger.LogError(ex);
                }
                finally
                {
                    con.Close();
                }
            }
            return list.ToArray();
        }
    }
}
#endregion
