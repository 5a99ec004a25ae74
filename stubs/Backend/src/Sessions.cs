// Stand-in for the product's SOAP server: sign-in, sign-out and the first administrator account.
using System;
using System.Globalization;
using System.Linq;
using System.Web.Services;
using DT = Belvelio.DataTypes;
using Belvelio.RalraTia;
using CxSourceAnalayzerManager.Auditrail;
using PriroRia;

namespace Backend
{
    public partial class CxWebService
    {
        [WebMethod]
        public CxWSResponseLoginData Login(Credentials applicationCredentials, int lcid)
        {
            string user = applicationCredentials == null ? null : applicationCredentials.User;
            if (string.IsNullOrEmpty(user))
                return Fail<CxWSResponseLoginData>("User name is required");
            CultureInfo culture;
            try { culture = CultureInfo.GetCultureInfo(lcid); }
            catch (ArgumentException) { culture = CultureInfo.GetCultureInfo(1033); }
            string message = null;
            DT.UserEntity entity = null;
            if (DAL_AppUserActions.Authenticate(user, applicationCredentials.Pass ?? "", culture, ref message))
            {
                entity = FindUser(user);
                if (entity == null)
                    message = "The user belongs to no team";
            }
            if (entity == null)
            {
                AuditTrail.Logins.Login(-1, user, Client, false, message);
                return Fail<CxWSResponseLoginData>(string.IsNullOrEmpty(message) ? "Login failed" : message);
            }
            var session = new Session
            {
                Id = Guid.NewGuid().ToString("N"), UserId = entity.Id, UserName = entity.Name, RoleId = RoleOf(entity),
                TeamId = entity.ParentTeamId, Lcid = culture.LCID, LastUse = DateTime.UtcNow
            };
            sessions[session.Id] = session;
            AuditTrail.Logins.Login(entity.Id, entity.Name, Client, true, null);
            var r = new CxWSResponseLoginData
            {
                SessionId = session.Id, FirstName = entity.FirstName, FamilyName = entity.LastName,
                UserPreferedLanguageLCID = entity.Language == 0 ? 1033 : entity.Language
            };
            SetPermissions(r, session.RoleId);
            return Ok(r);
        }

        /// <summary>Single sign-on needs the Windows identity of the caller, which this server does not authenticate.</summary>
        [WebMethod]
        public CxWSResponseLoginData SsoLogin(Credentials applicationCredentials, int lcid)
        {
            AuditTrail.Logins.Login(-1, applicationCredentials == null ? null : applicationCredentials.User, Client, false, "SSO");
            return Fail<CxWSResponseLoginData>("Single sign-on is not available on this server");
        }

        /// <summary>The permission flags of a role (ids as in UserManagement: 0 scanner … 6 server manager with audit).</summary>
        static void SetPermissions(CxWSResponseLoginData r, string role)
        {
            bool server = role == ServerManager || role == ServerManagerWithAudit;
            bool sp = server || role == SPManager;
            bool company = sp || role == CompanyManager || role == CompanyManagerWithAudit;
            r.IsScanner = company || role == Scanner;
            r.IsAllowedToCreateProject = r.IsAllowedToChangeProject = r.IsScanner;
            r.IsAllowedToManageUsers = r.IsAllowedToManagePresets = company;
            r.IsAllowedToViewCompanies = r.IsAllowedToManageCompanies = sp;
            r.IsAllowedToViewSp = r.IsAllowedToManageServer = r.IsAllowedToViewInstallationData = server;
            r.IsAllowedToManagePostScanAction = r.isAllowedToManagePredefinedCommand = server;
        }

        [WebMethod]
        public CxWSBasicRepsonse Logout(string sessionID)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                Session removed;
                sessions.TryRemove(s.Id, out removed);
                AuditTrail.Logins.Logout(s.UserId, s.UserName, Client);
                return Ok(new CxWSBasicRepsonse());
            });
        }
    }

    /// <summary>Creates the first administrator (a server manager) in an empty database; used by stubs/Backend/CreateAdmin.</summary>
    public class FirstAdmin : MarshalByRefObject
    {
        /// <returns>null when created, else why not.</returns>
        public string Create(string webFolder, string userName, string password)
        {
            CxWebService.UseDataDirectory(webFolder);
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
                return "User name and password are required";
            if (DAL_AppUserActions.GetAllUsers(false).Any() || DAL_AppUserActions.GetUserId(userName) != -1)
                return "The database already has users";
            var user = new DT.UserEntity
            {
                Name = userName.ToLower(), Password = password, FirstName = userName, LastName = "", EMail = "", JobTitle = "", Phone = "",
                IsActive = true, UPN = "", FullPath = "", TeamId = Guid.Empty, Language = 1033,
                SerializedRoles = CxWebService.ServerManager + ","
            };
            DAL_AppUserActions.SaveNewUser(user);
            if (user.Id <= 0)
                return "The user was not saved";
            DAL_AppUserActions.AddUserToTeam(user, Guid.Empty);
            DAL_SystemSettings.CreateInitialValues();
            // The portal's user interface language (English) as the server's default; DAL_LanguageSupport reads it.
            IDataBase db = DBFactory.GetDB();
            using (var con = db.GetDBConnection())
                db.ExecuteCommand(con, "INSERT INTO [Languages] ([Id], [IsDefault]) VALUES (@Id, @IsDefault)",
                    db.GetDbParameter("@Id", System.Data.DbType.Int16, (short)1033), db.GetDbParameter("@IsDefault", System.Data.DbType.Boolean, true));
            return null;
        }
    }
}
