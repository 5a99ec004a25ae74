/*
 * A popup page where a user manager picks an existing user from a grid and adds that user, with a
 * chosen role, to the parent group named in the query string. The "type" and "parent" query string
 * values decide three things: which roles fill the combo box, which users load into the grid, and
 * which of the user's groups are sent back. The grid shows the members of the parent group, or of
 * the team's company for plain users, minus anyone already in the parent group. The chosen user ID
 * sits in a hidden field across postbacks. On Add, the page calls UpdateUserGroups and closes
 * itself through client script if the call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CxControls;
using PriroRia;
using Telerik.Web.UI;
using Telerik.Web.UI.GridExcelBuilder;

public partial class popAddExistingUser : CxPortalPage
{
    protected const string k_RequiredFieldLabelPrefix = "*&nbsp;";

    #region Constants

    private const string k_TypeQueryStringParamName = "type";

    /// <summary>
    /// fillRoles and btnAddUser_Click compare these values case-sensitively, while
    /// usersGrid_NeedDataSource compares USER ignoring case.
    /// </summary>
    private const string k_UserTypeUser = "USER";
    private const string k_UserTypeServerManager = "SERVERMNGR";
    private const string k_UserTypeSPManager = "SPMNGR";
    private const string k_UserTypeCompanyManager = "COMPANYMNGR";

    #endregion
    private const string k_UserTypeQueryStringParamName = "type";
    private const string k_ParentNodeQueryStringParamName = "parent";


    #region Members
    private CxUsersScreenDataHelper m_Helper = new CxUsersScreenDataHelper();
    #endregion


    #region Properties
    /// <summary>
    /// Returns an empty string, never null, when "parent" is missing. For USER it is read as a team
    /// ID, and for the other types as a group Guid.
    /// </summary>
    protected string m_ParentID
    {
        get
        {
            if (string.IsNullOrEmpty(Request.QueryString[k_ParentNodeQueryStringParamName]))
            {
                return string.Empty;
            }
            else
            {
                return Request.QueryString[k_ParentNodeQueryStringParamName];
            }
        }
    }

    /// <summary>
    /// Falls back to USER when "type" is missing or empty.
    /// </summary>
    protected string m_UserType
    {
        get
        {
            if (string.IsNullOrEmpty(Request.QueryString[k_TypeQueryStringParamName]))
            {
                return k_UserTypeUser;
            }
            else
            {
                return Request.QueryString[k_TypeQueryStringParamName];
            }
        }
    }

    private const string k_AddUserCommandName = "AddUser";

    /// <summary>
    /// Kept in a hidden field so it survives postbacks, and -1 means nothing is selected. Text that
    /// is not numeric makes long.Parse throw.
    /// </summary>
    private long m_SelectedUserID
    {
        get
        {
            if (string.IsNullOrEmpty(hdnSelectedUser.Value))
            {
                return -1;
            }
            else
            {
                return long.Parse(hdnSelectedUser.Value);
            }
        }

        set
        {
            hdnSelectedUser.Value = value.ToString();
        }
    }

    #endregion


    /// <summary>
    /// Throws for callers without user management rights. fillRoles runs on every load, so the
    /// combo box is refilled if its items are ever lost.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!PortalUser.IsAllowed2ManageUsers)
            throw new Exception("Not allowed to manage users");

        fillRoles();
    }

    protected override void bindlabels()
    {
        UsersGrid.Columns.FindByUniqueName("Email").HeaderText = GetTermFromResource("EMAIL");
        UsersGrid.Columns.FindByUniqueName("FullName").HeaderText = GetTermFromResource("FULL_NAME");            
        UsersGrid.Columns.FindByUniqueName("CompanyName").HeaderText = GetTermFromResource("COMPANY");
        UsersGrid.Columns.FindByUniqueName("Group").HeaderText = GetTermFromResource("TEAM");
        UsersGrid.Columns.FindByUniqueName("Role").HeaderText = GetTermFromResource("ROLE");
        
        lblRole.InnerText = GetTermFromResource("ROLE");

        rqfRole.ErrorMessage =GetTermFromResource("REQUIRED_FIELD");
        // The message is wrapped in list-item markup so it renders as a bullet in the validation
        // summary.
        cvSelected.ErrorMessage = string.Format("<li style=\"list-style-type: disc;color Red;padding-right:1px;\">{0}</li>", GetTermFromResource("SELECT_USER_FIRST"));


        //Page buttons
        btnCancel2.Text = btnCancel2.ToolTip = GetTermFromResource("CANCEL");
        btnAddUser.Text = btnAddUser.ToolTip = GetTermFromResource("ADD");
        btnBack.Text = btnBack.ToolTip = GetTermFromResource("BACK");

        ltExistingUser.Text = GetTermFromResource("ADD_EXISTING_USER");
    }

    /// <summary>
    /// Wires up the grid's data, command and prerender events. It also names the client function
    /// that runs when a toolbar button is clicked.
    /// </summary>
    protected override void  customInitPage()
    {
       UsersGrid.NeedDataSource += new GridNeedDataSourceEventHandler(usersGrid_NeedDataSource);
       UsersGrid.ItemCommand += new GridCommandEventHandler(UsersGrid_ItemCommand);
       UsersGrid.PreRender += usersGrid_PreRender;
       UsersGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";

       btnAddUser.Click += new EventHandler(btnAddUser_Click);
    }


    /// <summary>
    /// Adds the selected user to the parent group. A null result from GetUserData, for example when
    /// the selection is -1, shows a general error instead.
    /// </summary>
    private void btnAddUser_Click(object sender, EventArgs e)
    {
        UserData userData = m_Helper.GetUserData(m_SelectedUserID);

        
        if (userData != null)
        {
            Group[] groups = null;
            // The parent list always holds exactly one group, which carries only the parent Guid.
            Group[] partentGroupList = new Group[] { new Group { Guid = m_ParentID } };

            Role role = new Role
            {
                ID = ddlRole.SelectedValue
            };

            // USER keeps only the groups whose Type is not Undefined. The three manager types pass
            // the full GroupList. Any other type leaves groups null.
            if (m_UserType.Equals(k_UserTypeUser))
            {
                List<Group> definedGroups = new List<Group>();
                foreach (Group group in ((WebClientUser)userData).GroupList)
                {
                    if (group.Type != GroupType.Undefined)
                    {
                        definedGroups.Add(group);
                    }
                }
                groups = definedGroups.ToArray();
            }
            else if (m_UserType.Equals(k_UserTypeServerManager))
            {
                groups = ((WebClientUser)userData).GroupList;
            }
            else if (m_UserType.Equals(k_UserTypeSPManager))
            {
                groups = ((WebClientUser)userData).GroupList;
            }
            else if (m_UserType.Equals(k_UserTypeCompanyManager))
            {
                groups = ((WebClientUser)userData).GroupList;
            }

            CxWSBasicRepsonse wsResponse = m_DataGate.UpdateUserGroups(ApplicationSessionID, m_SelectedUserID, groups, partentGroupList, role);
            
            if (wsResponse.IsSuccesfull)
            {
                // A fresh Guid key stops ScriptManager from merging this block with an earlier
                // one. The try/catch hides the error when the page has no parent exposing Close.
                ScriptManager.RegisterClientScriptBlock(this, GetType(), Guid.NewGuid().ToString(), "try{parent.Close(false);}catch(e){}", true);
            }
            else
            {
                ShowClientError(wsResponse.ErrorMessage, string.Format("Can't update user groups .UserID={0}. GroupID={1}. RoleID={2}", m_SelectedUserID, m_ParentID, ddlRole.SelectedValue));
            }
        }
        else
        {
            ShowClientError(GetTermFromResource("GENERAL_ERROR"), string.Format("Can't retieve userdata .UserID={0}", m_SelectedUserID));    
        }
        
    }

    /// <summary>
    /// Builds the grid's rows each time Telerik asks for data. Root is always hidden.
    /// </summary>
    void usersGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        //Don't show root!
        bool hideRoot = true;

        DataTable usersData = null;

        // For USER the parent is a team, so the list shows every user of that team's company. If
        // the team or its company cannot be found, the error is logged and the grid binds an empty
        // table.
        if (m_UserType.Equals(k_UserTypeUser, StringComparison.OrdinalIgnoreCase))
        {
            CxTeamsScreenDataHelper teamsScreenHelper = new CxTeamsScreenDataHelper();
            PriroRia.TeamData teamData = teamsScreenHelper.GetTeamData(m_ParentID);

            if (teamData!=null && teamData.Company!=null)
            {
                usersData = m_Helper.GetUsersInGroup(teamData.Company.Guid, hideRoot);
            }
            else
            {
                CxLogger.LogError(string.Format("popAddExistingUser.asxp. Can't retrive team company. ID={0}", m_ParentID));
                usersData = new DataTable();
            }
        }
        else
        {
            usersData = m_Helper.GetUsersInGroup(m_ParentID, hideRoot);
        }



        //Remove users for this parent group
        for (int i = 0; i < usersData.Rows.Count; i++)
        {

            Group[] userGroups = usersData.Rows[i]["GroupList"] as Group[];
            if (userGroups != null)
            {
                if (userGroups.Where(group => group.Guid.Equals(m_ParentID, StringComparison.OrdinalIgnoreCase)).Count() > 0)
                {
                    usersData.Rows[i].Delete();
                    i--;
                }
            }
        }
        // Commits the deletions so the grid binds only the remaining rows.
        usersData.AcceptChanges();

        UsersGrid.DataSource = usersData;
    }

    void UsersGrid_ItemCommand(object sender, GridCommandEventArgs e)
    {
        if (e.CommandName == k_AddUserCommandName)
        {
            GridDataItem item = e.Item as GridDataItem;
            int userID = int.Parse(item.GetDataKeyValue("ID").ToString());
        }

    }

    /// <summary>
    /// Highlights the row whose ID data key, read as a long, matches the stored selection. Only the
    /// first match is selected.
    /// </summary>
    void usersGrid_PreRender(object sender, EventArgs e)
    {
        bool isAlreadySelected = false;
        

        foreach (GridDataItem item in (sender as CxGrid).Items)
        {
            item.ToolTip = "Select user";

            if (!isAlreadySelected && (long)item.GetDataKeyValue("ID")==m_SelectedUserID )
            {
                item.Selected = true;
                isAlreadySelected = true;
            }
        }

        // If the stored user is not among the bound rows, the selection is cleared to -1, so Add
        // will not act on an unseen user.
        if (!isAlreadySelected)
        {
            m_SelectedUserID = -1;
        }
    }


    /// <summary>
    /// Fills the role choices from the user type. For example, type=SERVERMNGR&amp;parent=x gives
    /// roles "5" and "6", SPMNGR gives "4", and COMPANYMNGR gives "2" and "3". A manager type with
    /// a parent but no match leaves the list empty.
    /// </summary>
    private void fillRoles()
    {
        // If this is not a Postback, or if no item of this type exist
        if (!IsPostBack || ddlRole.Items.Count == 0)
        {
            if (string.IsNullOrEmpty(m_ParentID) || m_UserType.Equals(k_UserTypeUser))
            {
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("SELECT_ONE_DDL"), string.Empty));
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("SCANNER"), "0"));
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("REVIEWER"), "1"));
                // The validator treats the placeholder text as "not chosen", so Add fails
                // validation until Scanner ("0") or Reviewer ("1") is picked.
                rqfRole.InitialValue = GetTermFromResource("SELECT_ONE_DDL");
            }
            else if (!string.IsNullOrEmpty(m_ParentID) && m_UserType.Equals(k_UserTypeServerManager))
            {
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("SERVER_MANAGER"), "5"));
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("SERVER_MANAGER_WITH_AUDIT"), "6"));
            }
            else if (!string.IsNullOrEmpty(m_ParentID) && m_UserType.Equals(k_UserTypeSPManager))
            {
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("SP_MANAGER"), "4"));
            }
            else if (!string.IsNullOrEmpty(m_ParentID) && m_UserType.Equals(k_UserTypeCompanyManager))
            {
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("COMPANY_MANAGER"), "2"));
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("COMPANY_MANAGER_WITH_AUDIT"), "3"));
            }
        }
        // Runs on every load and sets all items to 8pt, including items kept from earlier
        // postbacks.
        foreach (RadComboBoxItem item in ddlRole.Items)
        {
            item.Font.Size = new FontUnit(8, UnitType.Point);
        }
    }
}
