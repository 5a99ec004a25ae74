// Stand-in for the product's SOAP server (the CxWebService the portal calls through PriroRia.CxPortalWebService):
// each [WebMethod] has the proxy method's name, parameters and return type, so the wire form (namespace
// http://Belvelio.com/, document/literal, wrapped, action = namespace + name) is the proxy's own. The work is done
// through the DAL (Belvelio.RalraTia) over the SQL Server stand-in; this file holds the sessions and the shared helpers.
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Xml.Serialization;
using DT = Belvelio.DataTypes;
using Belvelio.RalraTia;
using PriroRia;

namespace Backend
{
    [WebService(Namespace = "http://Belvelio.com/")]
    [WebServiceBinding(Name = "CxPortalWebServiceSoap", Namespace = "http://Belvelio.com/")]
    [XmlInclude(typeof(object[]))]
    [XmlInclude(typeof(WebClientUser))]
    [XmlInclude(typeof(CxPivotRow[]))]
    public partial class CxWebService : WebService
    {
        /// <summary>The error text CxDataGate answers by signing in again.</summary>
        public const string ReConnect = Common.ErrorMessages.Reconnect;

        /// <summary>Role ids as the portal's pages use them (UserManagement, CxLicenseHelper).</summary>
        internal const string Scanner = "0", Reviewer = "1", CompanyManager = "2", CompanyManagerWithAudit = "3",
            SPManager = "4", ServerManager = "5", ServerManagerWithAudit = "6";

        internal sealed class Session
        {
            public string Id;
            public long UserId;
            public string UserName;
            public string RoleId;
            public Guid TeamId;
            public int Lcid;
            public DateTime LastUse;
        }

        static readonly ConcurrentDictionary<string, Session> sessions = new ConcurrentDictionary<string, Session>();

        static CxWebService()
        {
            UseDataDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>Points the connection strings' |DataDirectory| at Backend.DataDirectory, else App_Data under the web folder.</summary>
        public static void UseDataDirectory(string webFolder)
        {
            string dir = ConfigurationManager.AppSettings["Backend.DataDirectory"];
            if (string.IsNullOrEmpty(dir))
                dir = Path.Combine(webFolder, "App_Data");
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
        }

        static TimeSpan SessionTimeout
        {
            get
            {
                int minutes;
                return TimeSpan.FromMinutes(int.TryParse(ConfigurationManager.AppSettings["Backend.SessionTimeoutMinutes"], out minutes) ? minutes : 20);
            }
        }

        /// <summary>The live session of the id, or null when it is unknown or has expired.</summary>
        internal static Session Find(string sessionId)
        {
            Session session;
            if (sessionId == null || !sessions.TryGetValue(sessionId, out session))
                return null;
            if (DateTime.UtcNow - session.LastUse > SessionTimeout)
            {
                sessions.TryRemove(sessionId, out session);
                return null;
            }
            session.LastUse = DateTime.UtcNow;
            return session;
        }

        internal static T Fail<T>(string message) where T : CxWSBasicRepsonse, new()
        {
            return new T { IsSuccesfull = false, ErrorMessage = string.IsNullOrEmpty(message) ? "Operation failed" : message };
        }

        internal static T Ok<T>(T response) where T : CxWSBasicRepsonse
        {
            response.IsSuccesfull = true;
            return response;
        }

        /// <summary>Runs the work for a live session: ReConnect when the session is unknown, the error text when it throws.</summary>
        internal static T Run<T>(string sessionId, Func<Session, T> work) where T : CxWSBasicRepsonse, new()
        {
            Session session = Find(sessionId);
            if (session == null)
                return Fail<T>(ReConnect);
            try
            {
                return work(session);
            }
            catch (Exception e)
            {
                return Fail<T>((e.InnerException ?? e).Message);
            }
        }

        internal static CxWSBasicRepsonse Run(string sessionId, Func<Session, bool> work, string failure)
        {
            return Run<CxWSBasicRepsonse>(sessionId, s => work(s) ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>(failure));
        }

        /// <summary>The role id stored in the user's SerializedRoles ("5," → "5").</summary>
        internal static string RoleOf(DT.UserEntity user)
        {
            return (user.SerializedRoles ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? Reviewer;
        }

        internal static DT.UserEntity FindUser(long id)
        {
            return DAL_AppUserActions.GetAllUsers(false).FirstOrDefault(u => u.Id == id);
        }

        internal static DT.UserEntity FindUser(string name)
        {
            return DAL_AppUserActions.GetAllUsers(false).FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        internal static bool IsServerManager(Session s) { return s.RoleId == ServerManager || s.RoleId == ServerManagerWithAudit; }

        internal static bool IsManager(Session s) { return s.RoleId != Scanner && s.RoleId != Reviewer; }

        string Client { get { return Context != null && Context.Request != null ? Context.Request.UserHostAddress : ""; } }
    }
}
