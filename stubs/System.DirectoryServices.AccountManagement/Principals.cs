// Stand-in for System.DirectoryServices.AccountManagement (absent from Mono): the domain context, user
// principal and searcher the user picker calls, searching the domain's LDAP server through
// System.DirectoryServices. A domain whose LDAP port does not answer fails as the original does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Net.Sockets;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType { Machine, Domain, ApplicationDirectory }

    public class PrincipalException : Exception
    {
        public PrincipalException(string message) : base(message) { }
    }

    public class PrincipalServerDownException : PrincipalException
    {
        public PrincipalServerDownException(string message) : base(message) { }
    }

    public class PrincipalContext : IDisposable
    {
        /// <summary>
        /// Only a Domain context does any work here: Name becomes the user's domain, which must
        /// accept a TCP connect on port 389 within 3000 ms; a Machine or ApplicationDirectory
        /// context, which the library opens, here keeps a null Name.
        /// </summary>
        public PrincipalContext(ContextType contextType)
        {
            if (contextType != ContextType.Domain) return;
            Name = Environment.UserDomainName;
            try
            {
                using (var client = new TcpClient())
                    if (!client.ConnectAsync(Name, 389).Wait(3000) || !client.Connected) throw new SocketException();
            }
            catch (Exception)
            {
                throw new PrincipalServerDownException("The server could not be contacted.");
            }
        }

        public string Name { get; }
        public void Dispose() { }
    }

    public class Principal : IDisposable
    {
        public PrincipalContext Context { get; protected set; }
        public string Name { get; set; }
        public string SamAccountName { get; set; }
        public string UserPrincipalName { get; set; }
        public Guid? Guid { get; internal set; }
        public void Dispose() { }
    }

    public class UserPrincipal : Principal
    {
        public UserPrincipal(PrincipalContext context) { Context = context; }
        public bool? Enabled { get; set; }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable
    {
        readonly List<T> items;
        internal PrincipalSearchResult(List<T> items) { this.items = items; }
        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
        public void Dispose() { }
    }

    /// <summary>Finds the users matching the query filter's names (with * wildcards) and Enabled flag.</summary>
    public class PrincipalSearcher : IDisposable
    {
        public PrincipalSearcher(Principal queryFilter) { QueryFilter = queryFilter; }
        public Principal QueryFilter { get; set; }

        /// <summary>
        /// Runs the LDAP query at once and builds every result as a UserPrincipal with only Name,
        /// SamAccountName, UserPrincipalName and Guid filled, where the library returns the
        /// matching principal type with its properties loaded.
        /// </summary>
        public PrincipalSearchResult<Principal> FindAll()
        {
            var q = QueryFilter;
            string filter = "(&(objectCategory=person)(objectClass=user)";
            if (q.SamAccountName != null) filter += "(sAMAccountName=" + q.SamAccountName + ")";
            if (q.Name != null) filter += "(name=" + q.Name + ")";
            bool? enabled = (q as UserPrincipal)?.Enabled;
            if (enabled.HasValue) filter += (enabled.Value ? "(!" : "(") + "(userAccountControl:1.2.840.113556.1.4.803:=2))";
            filter += ")";
            var found = new List<Principal>();
            using (var root = new DirectoryEntry("LDAP://" + q.Context.Name))
            using (var searcher = new DirectorySearcher(root, filter, new[] { "name", "sAMAccountName", "userPrincipalName", "objectGUID" }))
                foreach (SearchResult r in searcher.FindAll())
                    found.Add(new UserPrincipal(q.Context)
                    {
                        Name = Value(r, "name"),
                        SamAccountName = Value(r, "sAMAccountName"),
                        UserPrincipalName = Value(r, "userPrincipalName"),
                        Guid = r.Properties["objectGUID"].Count > 0 ? new Guid((byte[])r.Properties["objectGUID"][0]) : (Guid?)null
                    });
            return new PrincipalSearchResult<Principal>(found);
        }

        static string Value(SearchResult r, string name)
        {
            return r.Properties[name].Count > 0 ? r.Properties[name][0].ToString() : null;
        }

        public void Dispose() { }
    }
}
