// Stand-in for the product's SOAP server: users, profile, passwords, pending users, organisation groups and
// licence data (a server with no licence), through the DAL's user and team calls.
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.Services;
using Belvelio.RalraTia;
using Common;
using CxSourceAnalayzerManager.Auditrail;
using PriroRia;
using DT = Belvelio.DataTypes;

namespace Backend
{
    public partial class CxWebService
    {
        internal static string RoleName(string role)
        {
            switch (role)
            {
                case Scanner: return "Scanner";
                case Reviewer: return "Reviewer";
                case CompanyManager: return "Company Manager";
                case CompanyManagerWithAudit: return "Company Manager with Audit";
                case SPManager: return "SP Manager";
                case ServerManager: return "Server Manager";
                case ServerManagerWithAudit: return "Server Manager with Audit";
                default: return role;
            }
        }

        static T NoPermission<T>() where T : CxWSBasicRepsonse, new() { return Fail<T>(ErrorMessages.ErrorNoPermissions); }

        static T NoLicence<T>() where T : CxWSBasicRepsonse, new() { return Fail<T>(ErrorMessages.ErrorNoLicensePermissions); }

        // ---- own account ----

        [WebMethod]
        public CxWSResponseProfileData GetUserProfileData(string sessionID)
        {
            return Run(sessionID, s =>
            {
                DT.AppUser u = DAL_AppUserActions.GetUserProfileData(s.UserName);
                if (u == null)
                    return Fail<CxWSResponseProfileData>(ErrorMessages.UserNotExist);
                return Ok(new CxWSResponseProfileData { ProfileData = new ProfileData
                {
                    FirstName = u.FirstName, LastName = u.LastName, Email = u.Email, Phone = u.Phone, CellPhone = u.CellPhone,
                    JobTitle = u.JobTitle, Skype = u.Skype, UserPreferedLanguageLCID = u.Language
                } });
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse UpdateUserProfileData(string sessionID, ProfileData userProfileData)
        {
            return Run(sessionID, s => userProfileData != null && DAL_AppUserActions.UpdateProfileData(new DT.AppUser
            {
                UserName = s.UserName, FirstName = userProfileData.FirstName, LastName = userProfileData.LastName, Email = userProfileData.Email,
                Phone = userProfileData.Phone, CellPhone = userProfileData.CellPhone, JobTitle = userProfileData.JobTitle,
                Skype = userProfileData.Skype, Language = userProfileData.UserPreferedLanguageLCID
            }), ErrorMessages.ErrorProcessingRequest);
        }

        [WebMethod]
        public CxWSBasicRepsonse ChangePassword(string sessionID, string oldPsw, string newPsw)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                if (string.IsNullOrEmpty(newPsw))
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter);
                if (!DAL_AppUserActions.IsPasswordMatch(s.UserName, oldPsw ?? ""))
                    return Fail<CxWSBasicRepsonse>("The old password is wrong");
                return DAL_AppUserActions.UpdatePassword(s.UserName, newPsw) ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>(null);
            });
        }

        /// <summary>Mails the user with the address a link to the login page with a one-day token (ForgotPasswords).</summary>
        [WebMethod]
        public CxWSBasicRepsonse ForgotPassword(string loginUrl, string email)
        {
            DT.UserEntity user = string.IsNullOrEmpty(email) ? null
                : DAL_AppUserActions.GetAllUsers(true).FirstOrDefault(u => string.Equals(u.EMail, email, StringComparison.OrdinalIgnoreCase));
            if (user == null)
                return Fail<CxWSBasicRepsonse>(ErrorMessages.UserNotExist);
            string token = Guid.NewGuid().ToString("N");
            if (!DAL_ForgotPasswords.SaveTokenForUserID(user.Id, token))
                return Fail<CxWSBasicRepsonse>(ErrorMessages.ErrorProcessingRequest);
            string link = loginUrl + (loginUrl != null && loginUrl.Contains("?") ? "&" : "?") + "token=" + token;
            bool sent = CommonUtils.EMailHelper.Send("User " + user.Name + ": " + link, "Password reset", new[] { email }, null, null, null, false);
            return sent ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>("The e-mail could not be sent");
        }

        // ---- users ----

        [WebMethod]
        public CxWSResponseUserData GetAllUsers(string sessionID)
        {
            return Run(sessionID, s => Ok(new CxWSResponseUserData { UserDataList = new Org().UsersIn(s.TeamId, true) }));
        }

        [WebMethod]
        public CxWSResponseUserData GetAllUsersInGroup(string sessionID, string groupID, bool isRecursive)
        {
            return Run(sessionID, s => Ok(new CxWSResponseUserData { UserDataList = new Org().UsersIn(Org.Id(groupID), isRecursive) }));
        }

        [WebMethod]
        public CxWSBasicRepsonse IsValidUserName(string sessionID, string username)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s => string.IsNullOrEmpty(username) ? Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter)
                : DAL_AppUserActions.IsUserRegistered(username) || DAL_AppUserActions.IsUserPending(username) ? Fail<CxWSBasicRepsonse>(ErrorMessages.UserExists)
                : Ok(new CxWSBasicRepsonse()));
        }

        /// <summary>Each new user takes a licence seat of the role; a server with no licence has none.</summary>
        [WebMethod]
        public CxWSBasicRepsonse AddNewUser(string sessionID, UserData userData)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                if (!IsManager(s))
                    return NoPermission<CxWSBasicRepsonse>();
                if (userData == null || string.IsNullOrEmpty(userData.UserName) || userData.RoleData == null)
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter);
                if (DAL_AppUserActions.IsUserRegistered(userData.UserName))
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.UserExists);
                if (!Org.SeatAvailable(userData.RoleData.ID))
                    return NoLicence<CxWSBasicRepsonse>();
                int days;
                var user = new DT.UserEntity
                {
                    Name = userData.UserName.ToLower(), Password = userData.Password, FirstName = userData.FirstName, LastName = userData.LastName,
                    EMail = userData.Email, JobTitle = userData.JobTitle, Phone = userData.Phone, UPN = userData.UPN ?? "", FullPath = "",
                    Country = userData.country, IsActive = userData.IsActive, Language = userData.UserPreferedLanguageLCID,
                    ExpirationDate = int.TryParse(userData.willExpireAfterDays, out days) ? DateTime.Now.AddDays(days) : DateTime.MinValue,
                    SerializedRoles = userData.RoleData.ID + ","
                };
                DAL_AppUserActions.SaveNewUser(user);
                foreach (Group g in userData.GroupList ?? new Group[0])
                    DAL_AppUserActions.AddUserToTeam(user, Org.Id(g.Guid));
                AuditTrail.Users.CreateUser(s.UserId, s.UserName, user.Id, user.Name);
                return Ok(new CxWSBasicRepsonse());
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse UpdateUserData(string sessionID, UserData userData)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                if (!IsManager(s))
                    return NoPermission<CxWSBasicRepsonse>();
                DT.UserEntity user = userData == null ? null : FindUser(userData.ID);
                if (user == null)
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.UserNotExist);
                string role = userData.RoleData == null ? RoleOf(user) : userData.RoleData.ID;
                if (role != RoleOf(user) && !Org.SeatAvailable(role))
                    return NoLicence<CxWSBasicRepsonse>();
                int days;
                if (!int.TryParse(userData.willExpireAfterDays, out days))
                    days = (int)Math.Ceiling((user.ExpirationDate - DateTime.Now).TotalDays);
                bool done = DAL_AppUserActions.UpdateUserDetails(userData.ID, userData.FirstName, userData.UserPreferedLanguageLCID, userData.LastName,
                    userData.JobTitle, userData.Email, userData.Phone, userData.CellPhone, days, role);
                if (done)
                    AuditTrail.Users.UpdateUser(s.UserId, s.UserName, user.Id, user.Name);
                return done ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>(ErrorMessages.ErrorProcessingRequest);
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse UpdateUserGroups(string sessionID, long userID, Group[] unsubscribedGroups, Group[] subscribedGroups, Role role)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                if (!IsManager(s))
                    return NoPermission<CxWSBasicRepsonse>();
                DT.UserEntity user = FindUser(userID);
                if (user == null)
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.UserNotExist);
                if (role != null && role.ID != RoleOf(user) && !Org.SeatAvailable(role.ID))
                    return NoLicence<CxWSBasicRepsonse>();
                foreach (Group g in unsubscribedGroups ?? new Group[0])
                    DAL_AppUserActions.RemoveUserFromTeam((int)userID, Org.Id(g.Guid));
                foreach (Group g in subscribedGroups ?? new Group[0])
                    DAL_AppUserActions.AddUserToTeam(user, Org.Id(g.Guid));
                AuditTrail.Users.UpdateUser(s.UserId, s.UserName, user.Id, user.Name);
                return Ok(new CxWSBasicRepsonse());
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse SetUserActivationState(string sessionID, int userID, bool activationState)
        {
            return Run(sessionID, s => IsManager(s) && DAL_AppUserActions.SetUserActivationState(userID, activationState), ErrorMessages.ErrorNoPermissions);
        }

        [WebMethod]
        public CxWSBasicRepsonse DeleteUser(string sessionID, int userID)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                if (!IsManager(s) || userID == s.UserId)
                    return NoPermission<CxWSBasicRepsonse>();
                string name = DAL_AppUserActions.GetUserNameById(userID);
                if (string.IsNullOrEmpty(name))
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.UserNotExist);
                if (!DAL_AppUserActions.DeleteUser(userID, (int)s.UserId))
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.ErrorProcessingRequest);
                AuditTrail.Users.DeleteUser(s.UserId, s.UserName, userID, name);
                return Ok(new CxWSBasicRepsonse());
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse SetUserAsCompanyManager(string sessionID, string companyID, long userID)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s => IsManager(s) ? NoLicence<CxWSBasicRepsonse>() : NoPermission<CxWSBasicRepsonse>());
        }

        [WebMethod]
        public CxWSBasicRepsonse SetUserAsServiceProviderManager(string sessionID, string spID, long userID)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s => IsManager(s) ? NoLicence<CxWSBasicRepsonse>() : NoPermission<CxWSBasicRepsonse>());
        }

        /// <summary>The stand-in has no directory service: no domains, no domain users. Answered without a session too: the portal loads the domain list before sign-in.</summary>
        [WebMethod]
        public CxWSResponseNameList GetAvailbleDomainNames(string sessionID)
        {
            return Ok(new CxWSResponseNameList { NameList = new string[0] });
        }

        [WebMethod]
        public CxWSResponseDomainUserList GetAllUsersFromDomain(string sessionID, string domain, string i_SearchPattern)
        {
            return Run(sessionID, s => Fail<CxWSResponseDomainUserList>("Unknown domain " + domain));
        }

        // ---- self-registration ----

        [WebMethod]
        public CxWSResponseGroupList GetCompanies()
        {
            var org = new Org();
            return Ok(new CxWSResponseGroupList { GroupList = org.Below(Guid.Empty, GroupType.Company).Select(org.Group).ToArray() });
        }

        [WebMethod]
        public CxWSBasicRepsonse RegisterPendingUser(WebClientPendingUser pendingUser, string pendingUsersTableUrl)
        {
            if (pendingUser == null || string.IsNullOrEmpty(pendingUser.UserName) || string.IsNullOrEmpty(pendingUser.Password) || string.IsNullOrEmpty(pendingUser.CompanyID))
                return Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter);
            if (DAL_AppUserActions.IsUserRegistered(pendingUser.UserName) || DAL_AppUserActions.IsUserPending(pendingUser.UserName))
                return Fail<CxWSBasicRepsonse>(ErrorMessages.UserExists);
            bool saved = DAL_AppUserActions.SavePendingUser(new DT.AppUser
            {
                UserName = pendingUser.UserName, Password = pendingUser.Password, FirstName = pendingUser.FirstName ?? "", LastName = pendingUser.LastName ?? "",
                Email = pendingUser.Email ?? "", Phone = pendingUser.Phone ?? "", CellPhone = pendingUser.CellPhone ?? "", JobTitle = pendingUser.JobTitle ?? "",
                Skype = pendingUser.Skype ?? "", Country = pendingUser.Country ?? "", Company = pendingUser.CompanyID, CreationDate = DateTime.Now
            });
            return saved ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>(ErrorMessages.ErrorProcessingRequest);
        }

        [WebMethod]
        public CxWSResponsePendingUsersList GetPendingUsersList(string sessionID)
        {
            return Run(sessionID, s =>
            {
                var org = new Org();
                var companies = org.Below(s.TeamId, GroupType.Company).ToList();
                Guid? own = org.Ancestor(s.TeamId, GroupType.Company);
                if (own != null)
                    companies.Add(own.Value);
                return Ok(new CxWSResponsePendingUsersList { pendingUsersList = companies.SelectMany(c => DAL_AppUserActions.GetPendingUsers(c) ?? new DT.PendingUserData[0])
                    .Select(p => new WebClientPendingUser
                    {
                        ID = (int)p.ID, UserName = p.UserName, FirstName = p.FirstName, LastName = p.LastName, Phone = p.Phone, CellPhone = p.Cellphone,
                        JobTitle = p.JobTitle, Skype = p.Skype, Country = p.Country, CompanyID = p.CompanyID, CompanyName = p.CompanyName, CreatedDate = Date(p.CreationDate),
                        Groups = new[] { org.Group(Org.Id(p.CompanyID)) }
                    }).ToArray() });
            });
        }

        // ---- organisation ----

        /// <summary>The user's own group and the groups below it.</summary>
        [WebMethod]
        public CxWSResponseGroupList GetAssociatedGroupsList(string sessionID)
        {
            return Run(sessionID, s =>
            {
                var org = new Org();
                return Ok(new CxWSResponseGroupList { GroupList = new[] { org.GroupOrServer(s.TeamId) }
                    .Concat(org.Teams.Keys.Where(t => t != s.TeamId && org.Within(t, s.TeamId)).OrderBy(t => org.Teams[t].Name).Select(org.Group)).ToArray() });
            });
        }

        [WebMethod]
        public CxWSResponseHierarchyGroupNodes GetHierarchyGroupTree(string sessionID)
        {
            return Run(sessionID, s => Ok(new CxWSResponseHierarchyGroupNodes { HierarchyGroupNodes = new[] { new Org().Node(s.TeamId) } }));
        }

        /// <summary>The groups of the type below the parent (null = the user's group); all groups when no type is given.</summary>
        CxWSResponseTeamData Groups(string sessionID, string parent, GroupType? type)
        {
            return Run(sessionID, s =>
            {
                var org = new Org();
                Guid root = parent == null ? s.TeamId : Org.Id(parent);
                if (!org.Within(root, s.TeamId))
                    return NoPermission<CxWSResponseTeamData>();
                var groups = type == null ? org.Teams.Keys.Where(t => t != root && org.Within(t, root)).OrderBy(t => org.Teams[t].Name) : org.Below(root, type.Value);
                return Ok(new CxWSResponseTeamData { TeamDataList = groups.Select(org.TeamData).ToArray() });
            });
        }

        // Every group: service providers and companies are teams of the hierarchy too, and their screens look theirs up here.
        [WebMethod] public CxWSResponseTeamData GetAllTeams(string sessionID) { return Groups(sessionID, null, null); }
        [WebMethod] public CxWSResponseTeamData GetAllCompanies(string sessionID) { return Groups(sessionID, null, GroupType.Company); }
        [WebMethod] public CxWSResponseTeamData GetAllSPs(string sessionID) { return Groups(sessionID, null, GroupType.SP); }
        [WebMethod] public CxWSResponseTeamData GetCompanyTeams(string sessionID, string companyID) { return Groups(sessionID, companyID, GroupType.Team); }
        [WebMethod] public CxWSResponseTeamData GetServiceProviderCompanies(string sessionID, string spID) { return Groups(sessionID, spID, GroupType.Company); }
        [WebMethod] public CxWSResponseTeamData GetServiceProviderTeams(string sessionID, string spID) { return Groups(sessionID, spID, GroupType.Team); }

        /// <summary>Creates a group of the type under the parent; seat quotas need a licence, which the server does not have.</summary>
        CxWSBasicRepsonse CreateGroup(string sessionID, string parent, string name, GroupType type, bool? allowActions, params int[] seats)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                if (!IsManager(s) || type == GroupType.SP && !IsServerManager(s))
                    return NoPermission<CxWSBasicRepsonse>();
                if (string.IsNullOrEmpty(name))
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter);
                var org = new Org();
                Guid parentId = Org.Id(parent);
                if (!org.Exists(parentId) || !org.Within(parentId, s.TeamId) || (type == GroupType.Team ? org.Type(parentId) < GroupType.Company : org.Type(parentId) != type - 1))
                    return Fail<CxWSBasicRepsonse>("No such parent group");
                if (org.NameTaken(parentId, name))
                    return Fail<CxWSBasicRepsonse>("The name " + name + " is already taken");
                if (seats.Any(n => n > 0))
                    return NoLicence<CxWSBasicRepsonse>();
                string parentText = parentId == Guid.Empty ? "" : parentId.ToString();
                if (allowActions == null)
                    DAL_TeamActions.CreateNewTeam(parentText, name);
                else
                    DAL_TeamActions.CreateNewTeam(parentText, name, allowActions.Value);
                return Ok(new CxWSBasicRepsonse());
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse CreateNewTeam(string sessionID, string parentTeamID, string newTeamName)
        {
            return CreateGroup(sessionID, parentTeamID, newTeamName, GroupType.Team, null);
        }

        [WebMethod]
        public CxWSBasicRepsonse CreateNewCompany(string sessionID, string ParentSP, string newTCompanyName, int companyManagers, int scanners, int reviewers, bool allowActions)
        {
            return CreateGroup(sessionID, ParentSP, newTCompanyName, GroupType.Company, allowActions, companyManagers, scanners, reviewers);
        }

        [WebMethod]
        public CxWSBasicRepsonse CreateNewServiceProvider(string sessionID, string newSpName, int spManagersint, int companyManagers, int scanners, int reviewers)
        {
            return CreateGroup(sessionID, Guid.Empty.ToString(), newSpName, GroupType.SP, null, spManagersint, companyManagers, scanners, reviewers);
        }

        [WebMethod]
        public CxWSBasicRepsonse RenameTeam(string sessionID, string teamID, string newTeamName)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                var org = new Org();
                Guid id = Org.Id(teamID);
                if (!IsManager(s) || id == Guid.Empty || !org.Teams.ContainsKey(id) || !org.Within(id, s.TeamId))
                    return NoPermission<CxWSBasicRepsonse>();
                if (string.IsNullOrEmpty(newTeamName))
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter);
                if (org.NameTaken(org.Teams[id].ParentTeamId, newTeamName))
                    return Fail<CxWSBasicRepsonse>("The name " + newTeamName + " is already taken");
                return DAL_TeamActions.RenameTeam(teamID, newTeamName) ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>(ErrorMessages.ErrorProcessingRequest);
            });
        }

        CxWSBasicRepsonse DeleteGroup(string sessionID, string teamID, GroupType type)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                var org = new Org();
                Guid id = Org.Id(teamID);
                if (!IsManager(s) || id == Guid.Empty || !org.Teams.ContainsKey(id) || id == s.TeamId || !org.Within(id, s.TeamId))
                    return NoPermission<CxWSBasicRepsonse>();
                if (type != GroupType.Team && org.Type(id) != type)
                    return Fail<CxWSBasicRepsonse>("No such " + type);
                return DAL_TeamActions.DeleteTeamAndSubTree(teamID) ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>(ErrorMessages.ErrorProcessingRequest);
            });
        }

        [WebMethod] public CxWSBasicRepsonse DeleteTeam(string sessionID, string teamID) { return DeleteGroup(sessionID, teamID, GroupType.Team); }
        [WebMethod] public CxWSBasicRepsonse DeleteCompany(string sessionID, string teamID) { return DeleteGroup(sessionID, teamID, GroupType.Company); }
        [WebMethod] public CxWSBasicRepsonse DeleteSP(string sessionID, string teamID) { return DeleteGroup(sessionID, teamID, GroupType.SP); }

        /// <summary>The company's pre/post-scan permission: the Permissions row CreateNewTeam(…, allowActions) writes.</summary>
        [WebMethod]
        public CxWsResponseCompanyProperties GetCompanyProperties(string sessionID, string companyID)
        {
            return Run(sessionID, s =>
            {
                IDataBase db = DBFactory.GetDB();
                var r = new CxWsResponseCompanyProperties { permission = new CxPermission() };
                using (IDbConnection con = db.GetDBConnection())
                using (var reader = db.ExecuteCommandReturnReader(con, "SELECT [ViewPreScanActions], [ViewPostScanActions] FROM [Permissions] WHERE [TeamId] = @TeamId",
                    db.GetDbParameter("@TeamId", DbType.String, companyID)))
                    if (reader != null && reader.Read())
                    {
                        r.permission.ViewPreScanActions = Convert.ToBoolean(reader[0]);
                        r.permission.ViewPostScanActions = Convert.ToBoolean(reader[1]);
                    }
                return new Org().Licence(r, Org.Id(companyID));
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse UpdatePermission(string sessionID, CxPermission permission, string teamId)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                if (!IsManager(s) || permission == null)
                    return NoPermission<CxWSBasicRepsonse>();
                IDataBase db = DBFactory.GetDB();
                using (IDbConnection con = db.GetDBConnection())
                {
                    var p = new[] { db.GetDbParameter("@TeamId", DbType.String, teamId), db.GetDbParameter("@Pre", DbType.Boolean, permission.ViewPreScanActions),
                        db.GetDbParameter("@Post", DbType.Boolean, permission.ViewPostScanActions) };
                    bool exists = db.ExecuteScalarReturnObject(con, "SELECT COUNT(*) FROM [Permissions] WHERE [TeamId] = @TeamId", p[0]) is object n && Convert.ToInt32(n) > 0;
                    db.ExecuteCommand(con, exists ? "UPDATE [Permissions] SET [ViewPreScanActions] = @Pre, [ViewPostScanActions] = @Post WHERE [TeamId] = @TeamId"
                        : "INSERT INTO [Permissions] ([TeamId], [ViewPreScanActions], [ViewPostScanActions]) VALUES (@TeamId, @Pre, @Post)", p);
                }
                return Ok(new CxWSBasicRepsonse());
            });
        }

        // ---- licence data: a server with no licence ----

        [WebMethod]
        public CxWSResponseServerLicenseData GetServerLicenseData(string sessionID)
        {
            return Run(sessionID, s => new Org().Licence(new CxWSResponseServerLicenseData(), Guid.Empty));
        }

        [WebMethod]
        public CxWSResponseUsersLicenseData GetUsersLicenseData(string sessionID, string groupID)
        {
            return Run(sessionID, s => new Org().Licence(new CxWSResponseUsersLicenseData(), Org.Id(groupID)));
        }

        [WebMethod]
        public CxWSResponseCompaniesLicenseData GetCompaniesLicenseData(string sessionID, string groupID)
        {
            return Run(sessionID, s => new Org().Licence(new CxWSResponseCompaniesLicenseData(), Org.Id(groupID)));
        }

        [WebMethod]
        public CxWSResponseSPLicenseData GetSPLicenseData(string sessionID, string groupID)
        {
            return Run(sessionID, s => new Org().Licence(new CxWSResponseSPLicenseData(), Org.Id(groupID)));
        }
    }
}
