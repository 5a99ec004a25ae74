// Stand-in for the product's SOAP server: the source-control credentials that projects keep (the portal's
// UserCredentialsManage): those of the source location the wizard saved with the project (ProjectSources, see
// CreateNewProject). The lists read them; an update changes the user and password the project's source location keeps.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Xml.Serialization;
using Belvelio.RalraTia;
using Common;
using PriroRia;

namespace Backend
{
    public partial class CxWebService
    {
        /// <summary>A project's source location as the ProjectSources table keeps it (XML).</summary>
        static readonly XmlSerializer s_SourceXml = new XmlSerializer(typeof(SourceCodeSettings));

        static SourceCodeSettings ReadSource(string xml)
        {
            return string.IsNullOrEmpty(xml) ? null : (SourceCodeSettings)s_SourceXml.Deserialize(new StringReader(xml));
        }

        /// <summary>The credentials the source is read with: the source control's, or else the shared folders' network credentials.</summary>
        static Credentials CredentialsOf(SourceCodeSettings source)
        {
            return source.SourceControlSetting != null ? source.SourceControlSetting.UserCredentials : source.UserCredentials;
        }

        /// <summary>
        /// The live projects in the session's groups whose source is read with credentials (of the user given, or all). The type
        /// shown: Local for shared folders, TFS for source control (the one source-control kind the type names; the source
        /// control dialog also takes an unknown kind as TFS).
        /// </summary>
        static List<CxProjectData> CredentialProjects(Session s, string username, List<string> users = null)
        {
            var org = new Org();
            var projects = new List<CxProjectData>();
            IDataBase db = DBFactory.GetDB();
            using (IDbConnection con = db.GetDBConnection())
            using (var reader = db.ExecuteCommandReturnReader(con, "SELECT p.[Id], p.[Name], p.[Owner], p.[Owning_Team], c.[SourceCode] FROM [ProjectSources] c " +
                "JOIN [Projects] p ON p.[Id] = c.[ProjectId] WHERE p.[is_deprecated] = 0"))
                while (reader.Read())
                {
                    SourceCodeSettings source = ReadSource(Convert.ToString(reader[4]));
                    Credentials credentials = source == null ? null : CredentialsOf(source);
                    Guid team = Org.Id(Convert.ToString(reader[3]));
                    if (credentials == null || string.IsNullOrEmpty(credentials.User) || (username != null && !string.Equals(credentials.User, username, StringComparison.OrdinalIgnoreCase)) || !org.Within(team, s.TeamId))
                        continue;
                    TeamData groups = org.TeamData(team);
                    projects.Add(new CxProjectData { ProjectID = Convert.ToInt64(reader[0]), ProjectName = Convert.ToString(reader[1]), Owner = Convert.ToString(reader[2]),
                        Group = groups.Team == null ? "" : groups.Team.GroupName,
                        SourceType = source.SourceControlSetting != null ? CxProjectSourceType.TFS : CxProjectSourceType.Local });
                    users?.Add(credentials.User);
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
                    SourceCodeSettings source = ReadSource(Convert.ToString(db.ExecuteScalarReturnObject(con, "SELECT c.[SourceCode] FROM [ProjectSources] c " +
                        "JOIN [Projects] p ON p.[Id] = c.[ProjectId] WHERE c.[ProjectId] = @ProjectId AND p.[is_deprecated] = 0",
                        db.GetDbParameter("@ProjectId", DbType.Int64, ProjectId))));
                    Credentials kept = source == null ? null : CredentialsOf(source);
                    if (kept == null || string.IsNullOrEmpty(kept.User))
                        return Fail<CxWSBasicRepsonse>("The project " + ProjectId + " keeps no source control credentials");
                    kept.User = credentials.User;
                    kept.Pass = credentials.Pass;
                    var xml = new StringWriter();
                    s_SourceXml.Serialize(xml, source);
                    db.ExecuteCommand(con, "UPDATE [ProjectSources] SET [SourceCode] = @Source WHERE [ProjectId] = @ProjectId",
                        db.GetDbParameter("@Source", DbType.String, xml.ToString()), db.GetDbParameter("@ProjectId", DbType.Int64, ProjectId));
                }
                return Ok(new CxWSBasicRepsonse());
            });
        }
    }
}
