// Stand-in for the product's SOAP server: the source-control credentials that projects keep (the portal's
// UserCredentialsManage). The DAL and its schema have no place for a project's source location or credentials,
// so no project of this server keeps any: the lists are empty and an update finds no such project.
using System.Web.Services;
using Common;
using PriroRia;

namespace Backend
{
    public partial class CxWebService
    {
        /// <summary>The user names stored as source-control credentials in projects: none here.</summary>
        [WebMethod]
        public CxWSResponseNameList GetProjectsCredentialUsers(string sessionID)
        {
            return Run(sessionID, s => Ok(new CxWSResponseNameList { NameList = new string[0] }));
        }

        /// <summary>The projects whose source-control credentials are the user's: none here.</summary>
        [WebMethod]
        public CxWSResponseProjectsData GetProjectsWithUserCredentials(string sessionID, string username)
        {
            return Run(sessionID, s => string.IsNullOrEmpty(username) ? Fail<CxWSResponseProjectsData>(ErrorMessages.EmptyParameter)
                : Ok(new CxWSResponseProjectsData { ProjectsList = new CxProjectData[0] }));
        }

        [WebMethod]
        public CxWSBasicRepsonse UpdateProjectUserCredentials(string sessionID, long ProjectId, Credentials credentials)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s => credentials == null || string.IsNullOrEmpty(credentials.User) ? Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter)
                : Fail<CxWSBasicRepsonse>("The project " + ProjectId + " keeps no source control credentials"));
        }
    }
}
