// Stand-in for the product's SOAP server: the source-control credentials that projects keep (the portal's
// UserCredentialsManage), in the ProjectCredentials table (the DAL has no call for them): a live project's source type,
// user name and password. The lists read it; an update changes the user and password of a project that keeps credentials.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Services;
using Belvelio.RalraTia;
using Common;
using PriroRia;

namespace Backend
{
    public partial class CxWebService
    {
        /// <summary>The credentials of the live projects in the session's groups (of the user given, or all).</summary>
        static List<CxProjectData> CredentialProjects(Session s, string username, List<string> users = null)
        {
            var org = new Org();
            var projects = new List<CxProjectData>();
            IDataBase db = DBFactory.GetDB();
            using (IDbConnection con = db.GetDBConnection())
            using (var reader = db.ExecuteCommandReturnReader(con, "SELECT p.[Id], p.[Name], p.[Owner], p.[Owning_Team], c.[SourceType], c.[UserName] FROM [ProjectCredentials] c " +
                "JOIN [Projects] p ON p.[Id] = c.[ProjectId] WHERE p.[is_deprecated] = 0 AND (@UserName IS NULL OR c.[UserName] = @UserName)", db.GetDbParameter("@UserName", DbType.String, (object)username ?? DBNull.Value)))
                while (reader.Read())
                {
                    Guid team = Org.Id(Convert.ToString(reader[3]));
                    if (!org.Within(team, s.TeamId))
                        continue;
                    TeamData groups = org.TeamData(team);
                    projects.Add(new CxProjectData { ProjectID = Convert.ToInt64(reader[0]), ProjectName = Convert.ToString(reader[1]), Owner = Convert.ToString(reader[2]),
                        Group = groups.Team == null ? "" : groups.Team.GroupName, SourceType = (CxProjectSourceType)Convert.ToInt32(reader[4]) });
                    users?.Add(Convert.ToString(reader[5]));
                }
            return projects;
        }

        /// <summary>The user names stored as source-control credentials in projects.</summary>
        [WebMethod]
        public CxWSResponseNameList GetProjectsCredentialUsers(string sessionID)
        {
            return Run(sessionID, s =>
            {
                var users = new List<string>();
                CredentialProjects(s, null, users);
                return Ok(new CxWSResponseNameList { NameList = users.Distinct().ToArray() });
            });
        }

        /// <summary>The projects whose source-control credentials are the user's.</summary>
        [WebMethod]
        public CxWSResponseProjectsData GetProjectsWithUserCredentials(string sessionID, string username)
        {
            return Run(sessionID, s => string.IsNullOrEmpty(username) ? Fail<CxWSResponseProjectsData>(ErrorMessages.EmptyParameter)
                : Ok(new CxWSResponseProjectsData { ProjectsList = CredentialProjects(s, username).ToArray() }));
        }

        [WebMethod]
        public CxWSBasicRepsonse UpdateProjectUserCredentials(string sessionID, long ProjectId, Credentials credentials)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                if (credentials == null || string.IsNullOrEmpty(credentials.User) || string.IsNullOrEmpty(credentials.Pass))
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter);
                IDataBase db = DBFactory.GetDB();
                using (IDbConnection con = db.GetDBConnection())
                {
                    if (Convert.ToInt32(db.ExecuteScalarReturnObject(con, "SELECT COUNT(*) FROM [ProjectCredentials] c JOIN [Projects] p ON p.[Id] = c.[ProjectId] " +
                        "WHERE c.[ProjectId] = @ProjectId AND p.[is_deprecated] = 0",
                        db.GetDbParameter("@ProjectId", DbType.Int64, ProjectId))) == 0)
                        return Fail<CxWSBasicRepsonse>("The project " + ProjectId + " keeps no source control credentials");
                    db.ExecuteCommand(con, "UPDATE [ProjectCredentials] SET [UserName] = @UserName, [Password] = @Password WHERE [ProjectId] = @ProjectId",
                        db.GetDbParameter("@UserName", DbType.String, credentials.User), db.GetDbParameter("@Password", DbType.String, credentials.Pass),
                        db.GetDbParameter("@ProjectId", DbType.Int64, ProjectId));
                }
                return Ok(new CxWSBasicRepsonse());
            });
        }
    }
}
