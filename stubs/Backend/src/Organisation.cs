// Stand-in for the product's SOAP server: the organisation (server → service providers → companies → teams) as the
// portal sees it, read from the DAL's team hierarchy; the licence data of a server with no licence.
using System;
using System.Collections.Generic;
using System.Linq;
using Belvelio.RalraTia;
using PriroRia;
using DT = Belvelio.DataTypes;

namespace Backend
{
    /// <summary>The live teams of DAL_TeamActions.GetTeamsHierarchy; the server is the hierarchy's root, Guid.Empty.</summary>
    internal sealed class Org
    {
        public readonly Dictionary<Guid, DT.TeamEntity> Teams = new Dictionary<Guid, DT.TeamEntity>();
        public readonly List<DT.UserEntity> Users = DAL_AppUserActions.GetAllUsers(true);

        public Org()
        {
            var root = (DT.NodeTree<DT.TeamTreeNode>)DAL_TeamActions.GetTeamsHierarchy(true).Hierarchy.Root;
            foreach (DT.INode<DT.TeamTreeNode> node in root.Nodes)
                if (node.Data != null && node.Data.Data.IsTeam)
                    Teams[node.Data.Data.TeamId] = node.Data.Data;
        }

        public bool Exists(Guid g) { return g == Guid.Empty || Teams.ContainsKey(g); }

        public static Guid Id(string group)
        {
            Guid g;
            return Guid.TryParse(group, out g) ? g : Guid.Empty;
        }

        int Depth(Guid g)
        {
            int depth = 0;
            for (; g != Guid.Empty && Teams.ContainsKey(g); g = Teams[g].ParentTeamId)
                depth++;
            return depth;
        }

        public GroupType Type(Guid g)
        {
            int depth = Depth(g);
            return depth == 0 ? GroupType.Server : depth == 1 ? GroupType.SP : depth == 2 ? GroupType.Company : GroupType.Team;
        }

        public Group Group(Guid g)
        {
            return g == Guid.Empty && !Teams.ContainsKey(g) ? null : new Group { ID = g.ToString(), Guid = g.ToString(), GroupName = g == Guid.Empty ? "Server" : Teams[g].Name, Type = Type(g) };
        }

        public Group Server { get { return new Group { ID = Guid.Empty.ToString(), Guid = Guid.Empty.ToString(), GroupName = "Server", Type = GroupType.Server }; } }

        public Group GroupOrServer(Guid g) { return g == Guid.Empty ? Server : Group(g); }

        /// <summary>Whether g is the group or lies below it.</summary>
        public bool Within(Guid g, Guid ancestor)
        {
            for (; ; g = Teams[g].ParentTeamId)
            {
                if (g == ancestor)
                    return true;
                if (g == Guid.Empty || !Teams.ContainsKey(g))
                    return false;
            }
        }

        /// <summary>The group of the type that g lies in (g itself when of that type).</summary>
        public Guid? Ancestor(Guid g, GroupType type)
        {
            for (; g != Guid.Empty && Teams.ContainsKey(g); g = Teams[g].ParentTeamId)
                if (Type(g) == type)
                    return g;
            return null;
        }

        public IEnumerable<Guid> Below(Guid root, GroupType type)
        {
            return Teams.Keys.Where(t => Within(t, root) && Type(t) == type).OrderBy(t => Teams[t].Name);
        }

        public TeamData TeamData(Guid g)
        {
            Guid? company = Ancestor(g, GroupType.Company), sp = Ancestor(g, GroupType.SP);
            return new TeamData { Team = Group(g), Company = company == null ? null : Group(company.Value), ServiceProvider = sp == null ? null : Group(sp.Value) };
        }

        public HierarchyGroupNode Node(Guid g)
        {
            Group group = GroupOrServer(g);
            return new HierarchyGroupNode
            {
                ID = group.ID, Guid = group.Guid, GroupName = group.GroupName, Type = group.Type,
                Childs = Teams.Values.Where(t => t.ParentTeamId == g && t.TeamId != g).OrderBy(t => t.Name).Select(t => Node(t.TeamId)).ToArray()
            };
        }

        public bool NameTaken(Guid parent, string name)
        {
            return Teams.Values.Any(t => t.ParentTeamId == parent && string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The users in the group (and below it when recursive), one UserData each with all their groups.</summary>
        public UserData[] UsersIn(Guid? group, bool recursive)
        {
            return Users.GroupBy(u => u.Id)
                .Where(rows => group == null || rows.Any(u => recursive ? Within(u.ParentTeamId, group.Value) : u.ParentTeamId == group.Value))
                .Select(rows => UserData(rows.ToList())).ToArray();
        }

        public UserData UserData(List<DT.UserEntity> rows)
        {
            DT.UserEntity u = rows[0];
            string role = CxWebService.RoleOf(u);
            return new WebClientUser
            {
                ID = (int)u.Id, UserName = u.Name, FirstName = u.FirstName, LastName = u.LastName, Email = u.EMail, Phone = u.Phone,
                CellPhone = u.CellPhone, JobTitle = u.JobTitle, UPN = u.UPN, country = u.Country, IsActive = u.IsActive,
                UserPreferedLanguageLCID = u.Language,
                willExpireAfterDays = ((int)Math.Ceiling((u.ExpirationDate - DateTime.Now).TotalDays)).ToString(),
                RoleData = new Role { ID = role, Name = CxWebService.RoleName(role) },
                GroupList = rows.Select(r => GroupOrServer(r.ParentTeamId)).Where(g => g != null).ToArray(),
                CompanyName = rows.Select(r => Ancestor(r.ParentTeamId, GroupType.Company)).Where(c => c != null).Select(c => Teams[c.Value].Name).FirstOrDefault()
            };
        }

        /// <summary>Users under the group holding the role.</summary>
        public int Count(Guid group, params string[] roles)
        {
            return UsersIn(group, true).Count(u => roles.Contains(u.RoleData.ID));
        }

        /// <summary>
        /// The licence counts of a server with no licence: every maximum is 0 (no seats, nothing licensed); the current
        /// counts are the users and groups in the database.
        /// </summary>
        public T Licence<T>(T r, Guid group) where T : CxWSResponseUsersLicenseData
        {
            r.CurrentScanners = Count(group, CxWebService.Scanner);
            r.CurrentReviewers = Count(group, CxWebService.Reviewer);
            var companies = r as CxWSResponseCompaniesLicenseData;
            if (companies != null)
            {
                companies.CurrentCompanyManagers = Count(group, CxWebService.CompanyManager);
                companies.CurrentCompanyManagersWithAudit = Count(group, CxWebService.CompanyManagerWithAudit);
            }
            var sps = r as CxWSResponseSPLicenseData;
            if (sps != null)
                sps.CurrentSPManagers = Count(group, CxWebService.SPManager);
            var server = r as CxWSResponseServerLicenseData;
            if (server != null)
            {
                server.CurrentServerManagers = Count(group, CxWebService.ServerManager);
                server.CurrentServerManagersWithAudit = Count(group, CxWebService.ServerManagerWithAudit);
                server.CurrentCompanies = Below(group, GroupType.Company).Count();
                server.CurrentSPs = Below(group, GroupType.SP).Count();
                server.SupportedLanguages = new CxWSLicenseLanguage[0];
                server.ExpirationDate = server.HID = server.MaxLOC = "";
                server.MaxConcurrentScans = "0"; // a number: ServerManagement takes it as the scans limit
            }
            return CxWebService.Ok(r);
        }

        /// <summary>A seat for the role: a server with no licence has none.</summary>
        public static bool SeatAvailable(string role)
        {
            return false;
        }
    }
}
