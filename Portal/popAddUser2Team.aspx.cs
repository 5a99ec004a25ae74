/*
 * A popup page that lists users who are not yet members of the team named by the "teamid"
 * query-string value, leaving out the preinstalled admin account, and adds the chosen user to that
 * team through m_DataGate. During PreRender the user list is fetched, flattened into clsUser rows
 * and bound to UsersGrid. The client puts the chosen user's ID into hdnSelectedUser. The Add click
 * handler fetches the users again, appends a group carrying the team GUID to that user's groups,
 * and sends the old and new group sets along with the unchanged role. On success it emits script
 * that closes the window; on failure it logs the error and the popup stays open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using PriroRia;
using CxControls;

public partial class popAddUser2Team : CxPortalPage, IRequiresSessionState
{
    #region Consts
    private const string k_TeamIDParamName = "teamid";
    private const bool k_AddTags = true;
    private const string k_PreInstalledUser = "admin@cx";
    #endregion

    #region Properties

    #region Controls
    protected HtmlGenericControl PageTitle;
    protected RadScriptManager PageScriptManager;
    protected RadAjaxManager PageAjaxManager;
    protected RadAjaxLoadingPanel PageLoadingPanel;
    protected Literal lblPageTitle;
    protected CxGrid UsersGrid;
    protected RadButton btnAddUser2Team;
    protected RadButton btnCancel;
    protected HtmlGenericControl Container;
    protected HiddenField hdnSelectedUser;
    protected HtmlForm form1;
    #endregion

    #region Masters
    protected new global_asax ApplicationInstance
    {
        get { return (global_asax)base.Context.ApplicationInstance; }
    }

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
    }
    #endregion

    #region Session & Query-String
    /// <summary>
    /// If the session has no "cxSessionId", reading this property redirects to Login.aspx. The
    /// empty catch swallows the exception the redirect raises, and the getter then yields null.
    /// </summary>
    private string m_SessionID
    {
        get
        {
            if (this.Session["cxSessionId"] != null)
            {
                return this.Session["cxSessionId"].ToString();
            }
            else
            {
                try
                {
                    Response.Redirect("Login.aspx", true);
                }
                catch { }

                return null;
            }
        }
    }

    /// <summary>
    /// Yields an empty string when "teamid" is absent, so group comparisons and the new group's
    /// Guid use "" in that case.
    /// </summary>
    private string m_TeamID
    {
        get
        {
            if (Request.QueryString[k_TeamIDParamName] != null)
            {
                return Request.QueryString[k_TeamIDParamName];
            }
            else
            {
                return string.Empty;
            }
        }
    }
    #endregion

    #region Users
    private List<UserData> m_UserDataList = null;
    /// <summary>
    /// Fetches the users lazily on first read and caches them for the rest of the request. A failed
    /// fetch stores null, so the next read calls the service again.
    /// </summary>
    private List<UserData> m_UserList
    {
        get { return m_UserDataList == null ? m_UserDataList = getAllUsersFromService() : m_UserDataList; }
    }
    #endregion
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Column lookups by unique name need grid columns named "Email" and "FullName" in the markup.
    /// </summary>
    protected override void bindlabels()
    {
        lblPageTitle.Text = GetTermFromResource("ADDUSER2TEAM");
        btnAddUser2Team.Text = GetTermFromResource("ADD");
        btnCancel.Text = GetTermFromResource("CANCEL");
        UsersGrid.Columns.FindByUniqueName("Email").HeaderText = GetTermFromResource("EMAIL");
        UsersGrid.Columns.FindByUniqueName("FullName").HeaderText = GetTermFromResource("FULL_NAME");
    }

    /// <summary>
    /// Users are loaded here instead of in Page_Load because postback event handlers such as
    /// btnAddUser2Team_Click run before PreRender. The grid is therefore built from data that
    /// already includes a just-added membership, and that user no longer appears.
    /// </summary>
    protected override void OnPreRender(EventArgs e)
    {
        loadUsers();
        base.OnPreRender(e);
    }
    
    protected void btnAddUser2Team_Click(object sender, EventArgs e)
    {
        // The hidden field must hold a numeric user ID, which long.Parse converts for both the
        // lookup and the update call.
        string selectedUser = hdnSelectedUser.Value;
        
        List<UserData> usersList = getAllUsersFromService();
        UserData selected = usersList.Find(delegate(UserData i_UserData)
        {
            return (i_UserData.ID == long.Parse(selectedUser));
        });

        // Don't add the preinstalled user to the team
        if (selected.UserName.Equals(k_PreInstalledUser, StringComparison.OrdinalIgnoreCase))
        {
            return;
        }

        // A null group list is treated as empty. Old and new are separate copies: for groups [A],
        // old is [A] and new becomes [A, team].
        Group[] currentGroups = selected.GroupList ?? new Group[0];
        List<Group> oldGroups = new List<Group> (currentGroups);
        List<Group> newGroups = new List<Group>(currentGroups);
        Group newTeamGroup = new Group();
        newTeamGroup.Guid = m_TeamID;
        newGroups.Add(newTeamGroup);

        CxWSBasicRepsonse response;
        response = m_DataGate.UpdateUserGroups(m_SessionID, long.Parse(selectedUser), oldGroups.ToArray(), newGroups.ToArray(), selected.RoleData);
        
        if (response.IsSuccesfull == false)
        {
            CxLogger.LogError(string.Format("UpdateUserGroups failed: {0}", response.ErrorMessage));
            return;
        }

        // Reached only when UpdateUserGroups succeeds. It registers a client call to Close(false)
        // that runs when the response loads.
        ScriptManager.RegisterClientScriptBlock(this, GetType(), "_Close_addusers_win", "Close(false);", true);
        
    }
    
    private List<UserData> getAllUsersFromService()
    {
        // Get all users
        CxWSResponseUserData allUsersResponse = m_DataGate.GetAllUsers(m_SessionID);
        // A successful call with zero users is handled like a failure: the error (possibly empty)
        // is logged and null is returned.
        if (allUsersResponse.IsSuccesfull == true && allUsersResponse.UserDataList.Length > 0)
        {
            return new List<UserData>(allUsersResponse.UserDataList);
        }
        else
        {
            CxLogger.LogError(string.Format("GetAllUsers failed: {0}", allUsersResponse.ErrorMessage));
            return null;
        }
    }

    /// <summary>
    /// When the list is null or empty, the grid is left unbound for this request.
    /// </summary>
    private void loadUsers()
    {       
        List<UserData> userDataList = m_UserList;
        if (userDataList != null && userDataList.Count > 0)
        {
            List<clsUser> gridSource = new List<clsUser>(userDataList.Count);
            string fullName = string.Empty;

            foreach (UserData user in userDataList)
            {
                if (user.UserName.Equals(k_PreInstalledUser, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                fullName = string.Format("{0} {1}", user.FirstName, user.LastName);
                string sGroups = string.Empty;
                string sCompanies = string.Empty;
                string sRole = string.Empty;

                if (user.GroupList != null)
                {
                    if (user.GroupList.Length > 0)
                    {
                        StringBuilder r = new StringBuilder();
                        for (int i = 0; i < user.GroupList.Length; i++)
                        {
                            // Joins group names with commas and no trailing separator, so groups A
                            // and B give "A,B".
                            r.AppendFormat("{0}{1}", user.GroupList[i].GroupName, user.GroupList.Length - 1 != i ? "," : string.Empty);
                        }
                        sGroups = r.ToString();
                    }
                }

                if (!String.IsNullOrEmpty(user.CompanyName))
                {
                    sCompanies = user.CompanyName;
                }

                if ((user.RoleData != null))
                {
                    sRole = user.RoleData.Name;
                }
                
                // Check if user already in the team
                bool isUserInTeam = false;
                if (user.GroupList != null)
                {
                    foreach (Group group in user.GroupList)
                    {
                        // The GUID comparison ignores case. Users already in the team are dropped
                        // from the grid so they cannot be offered again.
                        if (group.Guid.Equals(m_TeamID, StringComparison.OrdinalIgnoreCase))
                        {
                            isUserInTeam = true;
                            break;
                        }
                    }
                }

                if (isUserInTeam == false)
                {
                    gridSource.Add(new clsUser(user.ID, fullName, sCompanies, user.Email, sGroups, sRole, Convert.ToBoolean(user.IsActive)));
                }
            }
            
            UsersGrid.DataSource = gridSource;
            UsersGrid.DataBind();
        }
    }

    /// <summary>
    /// Passes the groups and role to CxLicenseHelper and returns its answer.
    /// </summary>
    private bool isLicenseAvailable(Group[] i_Groups, Role role)
    {
        CxLicenseHelper licenseHelper = new CxLicenseHelper();

        return licenseHelper.isLicenseAvailable(i_Groups, role);
    }
}
