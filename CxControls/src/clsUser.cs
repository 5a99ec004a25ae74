/*
 * A plain settable record for one user, holding ID, full name, group, role, company name, email
 * and an active flag, with no logic beyond its backing fields.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

    public class clsUser
    {
        long _Id;
        public long ID
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        string _FullName;
        public string FullName
        {
            get
            {
                return _FullName;
            }
            set
            {
                _FullName = value;
            }
        }

        string _Group;
        public string Group
        {
            get
            {
                return _Group;
            }
            set
            {
                _Group = value;
            }
        }

        string _Role;
        public string Role
        {
            get
            {
                return _Role;
            }
            set
            {
                _Role = value;
            }
        }

        string _CompanyName;
        public string CompanyName
        {
            get
            {
                return _CompanyName;
            }
            set
            {
                _CompanyName = value;
            }
        }

        string _Email;
        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                _Email = value;
            }
        }
        bool _IsActive;
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                _IsActive = value;
            }
        }

        /// <summary>
        /// Leaves the strings null, ID 0 and IsActive false until they are set.
        /// </summary>
        public clsUser()
        {

        }

        /// <summary>
        /// The parameter order differs from the property order: company name and email come before
        /// group and role. Because all four are strings, swapped arguments still compile.
        /// </summary>
        public clsUser(long id, string fullname, string companyname, string email, string group, string role, bool isactive)
        {
            ID = id;
            FullName = fullname;
            CompanyName = companyname;
            Email = email;
            Group = group;
            Role = role;
            IsActive = isactive;
        }

    }
