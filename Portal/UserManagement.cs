/*
 * Server-side page that lists portal users in a grid and lets an administrator view, edit,
 * activate, deactivate and delete them. Setup hooks the grid's data and pre-render events. Each
 * binding loads all users through m_Helper and, when the page is reached from another management
 * page with a userid, moves the grid to that user's page. The selected user ID is kept in the
 * hdnSelUserID hidden field across postbacks, and the grid's PreRender pass marks the matching row
 * and fills the read-only details form, including a team tree built from the service's group
 * hierarchy. The Update button compares the form with freshly loaded user data, checks licensing
 * when the role changes, and sends field and team changes to the data service, logging any failed
 * call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using Telerik.Web.UI;

/// <summary>
/// Marks itself as needing session state through the marker interface. Service calls go through
/// m_DataGate and m_Helper, and calls that fail are written to CxLogger rather than reported on
/// this page.
/// </summary>
public class UserManagement : CxPortalPage, System.Web.SessionState.IRequiresSessionState
{
    #region Members
    protected Telerik.Web.UI.RadAjaxLoadingPanel PageLoadingPanel;
    protected Telerik.Web.UI.RadAjaxManager PageAjaxManager;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblScreenTitle;
    protected CxControls.CxGrid UsersGrid;
    protected System.Web.UI.WebControls.Button btnUserDetail;
    protected System.Web.UI.WebControls.HiddenField hdnSelUserID;
    protected Telerik.Web.UI.RadTabStrip UserTabStrip;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblFName;
    protected System.Web.UI.WebControls.TextBox txtFirstName;
    protected System.Web.UI.WebControls.RequiredFieldValidator rqfFName;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lbTree;
    protected Telerik.Web.UI.RadTreeView groupsTree;
    protected System.Web.UI.WebControls.CustomValidator cvTeams;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblLName;
    protected System.Web.UI.WebControls.TextBox txtLastName;
    protected System.Web.UI.WebControls.RequiredFieldValidator rqfLName;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblCompany;
    protected System.Web.UI.WebControls.TextBox txtCompany;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblJob;
    protected System.Web.UI.WebControls.TextBox txtJobTitle;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblEmail;
    protected System.Web.UI.WebControls.TextBox txtEmail;
    protected System.Web.UI.WebControls.RequiredFieldValidator rqfEmail;
    protected System.Web.UI.WebControls.RegularExpressionValidator revEmail;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblPhone;
    protected System.Web.UI.WebControls.TextBox txtPhone;
    protected System.Web.UI.WebControls.RequiredFieldValidator rqfPhone;
    protected System.Web.UI.WebControls.RegularExpressionValidator revPhone;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblCell;
    protected System.Web.UI.WebControls.TextBox txtCell;
    protected System.Web.UI.WebControls.RegularExpressionValidator revCellPhone;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblRole;
    protected Telerik.Web.UI.RadComboBox ddlRole;
    protected System.Web.UI.WebControls.RequiredFieldValidator rqfRole;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblLanguage;
    protected Telerik.Web.UI.RadComboBox ddlLanguage;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblExpired;
    protected Telerik.Web.UI.RadDatePicker radExpDate;
    protected Telerik.Web.UI.RadPageView pvUserDet;
    protected Telerik.Web.UI.RadMultiPage mpUserData;
    protected Telerik.Web.UI.RadButton btnUpdate;
    protected Telerik.Web.UI.RadButton btnCancel;
    protected System.Web.UI.WebControls.Panel pnlDetails;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblNoRecord;
    protected System.Web.UI.HtmlControls.HtmlGenericControl pnlNoRecord;
    protected System.Web.UI.WebControls.Panel pnlWrapper;

    /// <summary>
    /// Prefix for labels of required fields; optional labels get two non-breaking spaces instead,
    /// so the label texts line up.
    /// </summary>
    private const string k_RequiredFieldLabelPrefix = "*&nbsp;";
    /// <summary>
    /// CommandName of grid commands that toggle a user's active state in Grid_ItemCommand.
    /// </summary>
    private const string k_ActivationCommand = "Activation";
    /// <summary>
    /// Value given to the create-user toolbar button added in customInitPage.
    /// </summary>
    protected const string k_AddUserValue = "ADD_USER";
    private const string k_UserActiveImageUrl = "Images/Icons/UserActive.png";
    private const string k_UserNotActiveImageUrl = "Images/Icons/UserUnActive.png";
    /// <summary>
    /// Attribute under which fillTree stores each node's group type as text; fillGroupList parses
    /// it back into a GroupType.
    /// </summary>
    protected const string k_TreeNodeTypeAttribute = "grouptype";
    private const string k_ConfirmWindowScriptKey = "_ConfirmPopupJSwin";
    private const string k_UpdateButtonModeAttribute = "_updateMode";
    private const string k_NodesSessionKey = "_groups_session_key_";
    private const string k_NodeImageUrl = "~/Images/Icons/team.png";
    /// <summary>
    /// Attribute under which fillTree stores each node's group Guid; fillGroupList copies it into
    /// Group.Guid.
    /// </summary>
    private const string k_TreeNodeGuidAttribute = "guid";
    private const string k_UserIDQueryStringParameter = "userid";
    /// <summary>
    /// User name for which the Edit button is hidden and team changes are not sent, compared
    /// ignoring case.
    /// </summary>
    private const string k_PreInstalledUser = "admin@cx";
    private const string k_CreateNewUserImage = "Images/ico/add.png";
    private const bool k_AddTags = true;

    /// <summary>
    /// Helper that loads a single user by ID and the full user table for the grid.
    /// </summary>
    private CxUsersScreenDataHelper m_Helper = new CxUsersScreenDataHelper();
    /// <summary>
    /// Role items built in customInitPage and added again by ddlRoleFill each time the form is
    /// filled.
    /// </summary>
    private Telerik.Web.UI.RadComboBoxItem[] m_ListOfRoles;
    /// <summary>
    /// Create-user toolbar button; created in customInitPage and given its texts in bindlabels.
    /// </summary>
    private Telerik.Web.UI.RadToolBarButton m_rtbNewUser;

    #endregion

    #region Properties

    /// <summary>
    /// Typed view of the request's profile that hides the inherited member.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// Typed view of the application instance that hides the inherited member.
    /// </summary>
    protected new global_asax ApplicationInstance
    {
        get { return (global_asax)Context.ApplicationInstance; }
    }

    /// <summary>
    /// Selected user ID, held in the hidden field so it survives postbacks. An empty field reads as
    /// -1, and a non-numeric value makes long.Parse throw; writing stores the decimal string.
    /// </summary>
    private long m_SelectedUserID
    {
        get
        {
            if (string.IsNullOrEmpty(hdnSelUserID.Value))
            {
                return -1;
            }
            else
            {
                return long.Parse(hdnSelUserID.Value);
            }
        }
        set
        {
            hdnSelUserID.Value = value.ToString();
        }
    }

    /// <summary>
    /// Every read calls GetHierarchyGroupTree on the service, so two reads cost two calls; on
    /// failure the error message is logged and null is returned.
    /// </summary>
    private PriroRia.HierarchyGroupNode[] m_GroupNodes
    {
        get
        {
            PriroRia.CxWSResponseHierarchyGroupNodes ws_groupNodes = m_DataGate.GetHierarchyGroupTree(ApplicationSessionID);
            if (ws_groupNodes.IsSuccesfull)
            {
                return ws_groupNodes.HierarchyGroupNodes;
            }

            CxLogger.LogError(string.Format("GetHierarchyGroupTree failed: {0}", ws_groupNodes.ErrorMessage));
            return null;
        }
    } 

    #endregion

    #region override methods
    /// <summary>
    /// Binds all labels in page
    /// </summary>
    protected override void bindlabels()
    {
        // Needs customInitPage to have run first, since m_rtbNewUser is created there. Required
        // fields get the asterisk prefix.
        lblFName.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("FIRST_NAME") + ":";
        lblLName.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("LAST_NAME") + ":";
        lblJob.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("JOB_TITLE") + ":";
        lblEmail.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("EMAIL") + ":";
        lblExpired.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("EXPIRED") + ":";
        lblPhone.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("PHONE") + ":";
        lblCell.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("CELL_PHONE") + ":";
        lblCompany.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("COMPANY") + ":";
        lblRole.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("ROLE") + ":";
        lblScreenTitle.InnerHtml = GetTermFromResource("USERS_MANAGEMENT");
        lblNoRecord.InnerText = GetTermFromResource("NO_RECORD_SELECTED");
        lbTree.InnerText = GetTermFromResource("TEAM");
        lblLanguage.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("LANGUAGE") + ":";
        btnUpdate.Text = GetTermFromResource("EDIT");
        btnCancel.Text = GetTermFromResource("CANCEL");
        m_rtbNewUser.Text = GetTermFromResource("CREATE_NEW_USER");
        m_rtbNewUser.ToolTip = GetTermFromResource("CREATE_NEW_USER_TOOLTIP");
        // Each lookup needs a grid column with that unique name to exist.
        UsersGrid.Columns.FindByUniqueName("UserName").HeaderText = GetTermFromResource("USER_NAME");
        UsersGrid.Columns.FindByUniqueName("Email").HeaderText = GetTermFromResource("EMAIL");
        UsersGrid.Columns.FindByUniqueName("FullName").HeaderText = GetTermFromResource("FULL_NAME");
        UsersGrid.Columns.FindByUniqueName("CompanyName").HeaderText = GetTermFromResource("COMPANY");
        UsersGrid.Columns.FindByUniqueName("Group").HeaderText = GetTermFromResource("TEAM");
        UsersGrid.Columns.FindByUniqueName("Role").HeaderText = GetTermFromResource("ROLE");
        UsersGrid.Columns.FindByUniqueName("IsActive").HeaderText = GetTermFromResource("ACTIVE");
        rqfEmail.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfRole.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfFName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfPhone.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        revEmail.ErrorMessage = GetTermFromResource("NOT_VALID_EMAIL");
        // Both phone validators share one message.
        revPhone.ErrorMessage = revCellPhone.ErrorMessage = GetTermFromResource("NOT_VALID_PHONE");
        cvTeams.ErrorMessage = GetTermFromResource("SELECT_AT_LEAST_ONE_TEAM");
        UserTabStrip.Tabs[0].Text = GetTermFromResource("USER_DETAILS");
    }

    /// <summary>
    /// Handles page start logic
    /// </summary>
    protected override void customInitPage()
    {
        // add onClientButtonClicking js function for create new record button only
        UsersGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";
        // The new button goes to toolbar position 0 with value k_AddUserValue; the client-side
        // handler set above receives its clicks.
        m_rtbNewUser = new Telerik.Web.UI.RadToolBarButton();
        this.m_rtbNewUser.ImageUrl = k_CreateNewUserImage;
        this.m_rtbNewUser.Value = k_AddUserValue;
        this.groupsTree.BorderColor = System.Drawing.ColorTranslator.FromHtml("#EEEEEE");
        this.UsersGrid.AddToobarItemAt(m_rtbNewUser, 0);
        // These handlers drive the rest of the page: NeedDataSource loads users, and PreRender
        // selects the row and fills the details form.
        UsersGrid.NeedDataSource += new Telerik.Web.UI.GridNeedDataSourceEventHandler(UsersGrid_NeedDataSource);
        UsersGrid.PreRender += new EventHandler(UsersGrid_PreRender);
        // Setting InitialValue to the placeholder text makes rqfRole fail while the placeholder
        // item is selected.
        rqfRole.InitialValue = GetTermFromResource("SELECT_ROLE_DDL");
        // The first item is the placeholder with an empty value; the others carry role values "0"
        // through "6", which ddlRoleFill compares with the user's RoleData.ID.
        m_ListOfRoles = new Telerik.Web.UI.RadComboBoxItem[] { new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("SELECT_ROLE_DDL"), string.Empty), 
            new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("SCANNER"), "0"), new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("REVIEWER"), "1"), 
            new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("COMPANY_MANAGER"), "2"), new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("COMPANY_MANAGER_WITH_AUDIT"), "3"), 
            new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("SP_MANAGER"), "4"), new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("SERVER_MANAGER"), "5"), 
            new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("SERVER_MANAGER_WITH_AUDIT"), "6") };
    }
    #endregion 

    #region Private methods

    /// <summary>
    /// fill the list with  current user controls
    /// </summary>
    /// <param name="i_Visible">indicate wheather to fill the list</param>
    private void fillUserDetailsForm(bool i_Visible)
    {
        // When i_Visible is false nothing is loaded and only the panel switch at the end runs.
        if (i_Visible)
        {
            PriroRia.UserData userData = m_Helper.GetUserData(m_SelectedUserID);
            if (userData != null)
            {
                txtCell.Text = userData.CellPhone;
                txtEmail.Text = userData.Email;
                txtFirstName.Text = userData.FirstName;
                txtLastName.Text = userData.LastName;
                txtJobTitle.Text = userData.JobTitle;
                txtPhone.Text = userData.Phone;
                txtCompany.Text = userData.CompanyName;
                try
                {
                    // willExpireAfterDays is a day count from now, so "30" gives a date 30 days
                    // ahead. If it doesn't parse as an int, the catch uses today plus the
                    // configured default day count.
                    radExpDate.SelectedDate = DateTime.Now.AddDays(int.Parse(userData.willExpireAfterDays));
                }
                catch (Exception)
                {
                    radExpDate.SelectedDate = DateTime.Today.AddDays(CxPortalSettings.Default.ExpirationDateDefaultDays);
                }

                // Fields are disabled through the HTML attribute, so the form first appears
                // read-only.
                txtCell.Attributes["disabled"] = "disabled";
                txtEmail.Attributes["disabled"] = "disabled";
                txtFirstName.Attributes["disabled"] = "disabled";
                txtLastName.Attributes["disabled"] = "disabled";
                txtJobTitle.Attributes["disabled"] = "disabled";
                txtPhone.Attributes["disabled"] = "disabled";
                txtCompany.Attributes["disabled"] = "disabled";
                ddlRole.Attributes["disabled"] = "disabled";
                ddlLanguage.Attributes["disabled"] = "disabled";

                ddlRoleFill(userData.RoleData);

                radExpDate.Attributes["disabled"] = "disabled";
                // Clearing first keeps fillTree from appending a second copy of the hierarchy to
                // nodes already present.
                groupsTree.Nodes.Clear();
                fillTree(m_GroupNodes, null, userData);

                btnUpdate.Text = GetTermFromResource("EDIT");
                // Edit is hidden for the pre-installed account, matched ignoring case.
                btnUpdate.Visible = !(userData.UserName.Equals(k_PreInstalledUser, StringComparison.OrdinalIgnoreCase));

                bool disableTree = false;
                // When the selected user is the signed-in portal user, the script below gets
                // disableTree=1.
                if (userData.UserName.Equals(PortalUser.Username, StringComparison.OrdinalIgnoreCase))
                {
                    disableTree = true;
                }

                FillLanguageCombo(userData.UserPreferedLanguageLCID);
                // Sets the client variable disableTree to 1 or 0 and calls initForm after 100 ms;
                // the doubled braces in the format string yield literal braces in the script.
                ScriptManager.RegisterStartupScript(
                    this,
                    GetType(),
                    "__tree",
                    string.Format("disableTree={0};setTimeout(function(){{initForm();}},100);", disableTree ? 1 : 0), true);
            }
        }
        // Exactly one of the details panel and the no-record panel is visible.
        pnlDetails.Visible = i_Visible;
        pnlNoRecord.Visible = !(pnlDetails.Visible);
    }

    private void FillLanguageCombo(int userPreferedLanguageLCID)
    {
        // Fill languages
        int defaultLCID = 0;
        // Items are rebuilt on each fill from the cached server language list.
        ddlLanguage.Items.Clear();
        System.Globalization.CultureInfo culture;
        // Each language becomes an item that shows the culture's display name and has the LCID as
        // its value; if several are flagged default, the last one wins.
        foreach (var language in CxPortalCacheManager.Default.GetServerLanguageList())
        {
            culture = new System.Globalization.CultureInfo(language.languageLCID, false);
            ddlLanguage.Items.Add(new RadComboBoxItem(culture.DisplayName, language.languageLCID.ToString()));
            if (language.isDefault)
            {
                defaultLCID = language.languageLCID;
            }
        }
        // LCID 0 means no preference, so the server default is selected: preference 0 with default
        // 1033 selects "1033". If no language is flagged default, "0" is selected.
        if (userPreferedLanguageLCID == 0)
        {
            ddlLanguage.SelectedValue = defaultLCID.ToString();
        }
        else
        {
            ddlLanguage.SelectedValue = userPreferedLanguageLCID.ToString();
        }
        // Copies the selected item's text into the combo; an item with the selected value must
        // exist.
        ddlLanguage.Text = ddlLanguage.FindItemByValue(ddlLanguage.SelectedValue).Text;
    }

    private void ddlRoleFill(PriroRia.Role i_Role)
    {
        // The list is rebuilt from m_ListOfRoles each time, then items are enabled or disabled by
        // the user's role.
        ddlRole.Items.Clear();
        ddlRole.Items.AddRange(m_ListOfRoles);
        // For role "0" or "1" only those two items stay enabled, so a user in either role can be
        // moved to the other. For any other role only that role stays enabled; for example, role
        // "4" leaves "4" and the placeholder.
        if (i_Role.ID.Equals("0", StringComparison.OrdinalIgnoreCase) || i_Role.ID.Equals("1", StringComparison.OrdinalIgnoreCase))
        {
            foreach (Telerik.Web.UI.RadComboBoxItem item in ddlRole.Items)
            {
                if ((!item.Value.Equals("1")) && (!item.Value.Equals("0")))
                {
                    item.Enabled = false;
                }
                else
                {
                    item.Enabled = true;
                }
            }
        }
        else
        {
            foreach (Telerik.Web.UI.RadComboBoxItem item in ddlRole.Items)
            {
                if (!item.Value.Equals(i_Role.ID))
                {
                    item.Enabled = false;
                }
                else
                {
                    item.Enabled = true;
                }
            }
        }
        // The placeholder item stays enabled in both branches.
        ddlRole.Items[0].Enabled = true;
        ddlRole.SelectedValue = i_Role.ID;
    }

    private bool isLicenseAvailable(PriroRia.Group[] i_Groups, PriroRia.Role role)
    {

        // A new helper is made on each call; the decision for the given teams and role is made
        // there.
        CxLicenseHelper licenseHelper = new CxLicenseHelper();
        return licenseHelper.isLicenseAvailable(i_Groups, role);
    }

    /// <summary>
    /// create the tree structure
    /// </summary>
    /// <param name="i_Groups">list of root nodes</param>
    /// <param name="i_Node">current parent node</param>
    private void fillTree(PriroRia.HierarchyGroupNode[] i_Groups, Telerik.Web.UI.RadTreeNode i_Node, PriroRia.UserData i_CurrentUserData)
    {
        // Recursive: children are built before a node is attached to its parent, or to the tree
        // root when i_Node is null. An empty Childs array ends the recursion at leaves; the array
        // itself must not be null.
        if (i_Groups.Length > 0)
        {
            Telerik.Web.UI.RadTreeNode tree_node;
            foreach (PriroRia.HierarchyGroupNode group in i_Groups)
            {
                // Node text is the group name and node value is the group Guid.
                tree_node = new Telerik.Web.UI.RadTreeNode(group.GroupName, group.Guid);
                // A node is checked when the user's GroupList holds a group with the same Guid,
                // ignoring case; a null or empty list leaves every node unchecked.
                if (i_CurrentUserData.GroupList != null && i_CurrentUserData.GroupList.Length > 0)

                {
                    foreach (PriroRia.Group item in i_CurrentUserData.GroupList)
                    {
                        if (item.Guid.Equals(group.Guid, StringComparison.OrdinalIgnoreCase))
                        {
                            tree_node.Checked = true;
                            break;
                        }
                    }
                }
                tree_node.ImageUrl = k_NodeImageUrl;
                // Nodes use server-side callback expansion.
                tree_node.ExpandMode = Telerik.Web.UI.TreeNodeExpandMode.ServerSideCallBack;
                tree_node.Attributes.Add(k_TreeNodeGuidAttribute, group.Guid);
                tree_node.Attributes.Add(k_TreeNodeTypeAttribute, group.Type.ToString());
                fillTree(group.Childs, tree_node, i_CurrentUserData);
                // Every node is expanded, so the whole hierarchy is shown.
                tree_node.Expanded = true;
                if (i_Node != null)
                {
                    i_Node.Nodes.Add(tree_node);
                }
                else
                {
                    groupsTree.Nodes.Add(tree_node);
                }
            }
        }
    }

    /// <summary>
    /// gets all selected groups from tree
    /// </summary>
    /// <returns></returns>
    private PriroRia.Group[] getSelectedGroups()
    {
        // Walks the tree from its root collection.
        List<PriroRia.Group> groups_list = new List<PriroRia.Group>();
        fillGroupList(groupsTree.Nodes, groups_list);
        return groups_list.ToArray();
    }

    /// <summary>
    /// fill the list with all selected user groups
    /// </summary>
    /// <param name="i_Nodes"></param>
    /// <param name="i_GroupsList"></param>
    private void fillGroupList(Telerik.Web.UI.RadTreeNodeCollection i_Nodes, List<PriroRia.Group> i_GroupsList)
    {
        PriroRia.Group tmp_Group;
        foreach (Telerik.Web.UI.RadTreeNode node in i_Nodes)
        {
            // A checked node is taken and its subtree is skipped; only unchecked nodes are
            // descended into. Checked team A with checked child B yields just A, while unchecked A
            // with checked B yields B.
            if (node.Checked)
            {
                tmp_Group = new PriroRia.Group();
                // ID takes node.Value, which fillTree set to the group Guid, so ID and Guid hold
                // the same string.
                tmp_Group.ID = node.Value;
                tmp_Group.Guid = node.Attributes[k_TreeNodeGuidAttribute];
                // Reverses the group.Type.ToString() written by fillTree; a missing or unknown
                // attribute makes Enum.Parse throw.
                tmp_Group.Type = (PriroRia.GroupType)Enum.Parse(typeof(PriroRia.GroupType), node.Attributes[k_TreeNodeTypeAttribute]);
                tmp_Group.GroupName = node.Text;
                i_GroupsList.Add(tmp_Group);
            }
            else
            {
                fillGroupList(node.Nodes, i_GroupsList);
            }
        }
    }

    /// <summary>
    /// fix the radDatePicer layout and limits
    /// </summary>
    private void fixPickerLayout()
    {
        // The earliest selectable date is one day after now.
        radExpDate.MinDate = DateTime.Now.AddDays(1);
        radExpDate.Attributes.Add("style", "padding:0px");
    }

    /// <summary>
    /// check if the form data has changed
    /// </summary>
    /// <param name="i_currentUserData"></param>
    /// <returns>status wheather the data has been changed</returns>
    private bool userDataIsUpdated(PriroRia.UserData i_currentUserData)
    {
        // Returns true when any compared field differs and false when all match. The passed object
        // is changed in both outcomes, so callers send that object.
        bool dataWasChanged = true;

        // Text comparisons ignore case, so an edit that only changes case counts as unchanged. A
        // cleared picker counts as unchanged; otherwise the date willExpireAfterDays ahead of
        // today must equal the picked date, and willExpireAfterDays must parse as an int or
        // int.Parse throws.
        if ((i_currentUserData.CellPhone.Equals(txtCell.Text, StringComparison.OrdinalIgnoreCase)) &&
            (i_currentUserData.Email.Equals(txtEmail.Text, StringComparison.OrdinalIgnoreCase)) &&
            (i_currentUserData.FirstName.Equals(txtFirstName.Text, StringComparison.OrdinalIgnoreCase)) &&
            (i_currentUserData.LastName.Equals(txtLastName.Text, StringComparison.OrdinalIgnoreCase)) &&
            (i_currentUserData.JobTitle.Equals(txtJobTitle.Text, StringComparison.OrdinalIgnoreCase)) &&
            (i_currentUserData.Phone.Equals(txtPhone.Text, StringComparison.OrdinalIgnoreCase)) &&
            (!radExpDate.SelectedDate.HasValue || (DateTime.Now.AddDays(int.Parse(i_currentUserData.willExpireAfterDays)).Date.Equals(radExpDate.SelectedDate.Value))) &&
            (i_currentUserData.RoleData.ID.Equals(ddlRole.SelectedValue, StringComparison.OrdinalIgnoreCase)) &&
            (i_currentUserData.UserPreferedLanguageLCID.ToString().Equals(ddlLanguage.SelectedValue, StringComparison.OrdinalIgnoreCase)))
        {
            // The day count is refreshed even when nothing else changed. A cleared picker keeps it.
            if (radExpDate.SelectedDate.HasValue)
                i_currentUserData.willExpireAfterDays = (radExpDate.SelectedDate.Value - DateTime.Now).Days.ToString();
            return !dataWasChanged;
        }

        // On any difference all form values are copied into the object that btnUpdate_Click then
        // sends.
        i_currentUserData.CellPhone = txtCell.Text;
        i_currentUserData.Email = txtEmail.Text;
        i_currentUserData.FirstName = txtFirstName.Text;
        i_currentUserData.LastName = txtLastName.Text;
        i_currentUserData.LastName = txtLastName.Text;
        i_currentUserData.JobTitle = txtJobTitle.Text;
        i_currentUserData.Phone = txtPhone.Text;

        // The role is rebuilt from the selected combo item's value and text.
        i_currentUserData.RoleData = new PriroRia.Role() { ID = ddlRole.SelectedValue, Name = ddlRole.SelectedItem.Text };
        // The day count is taken between calendar dates, for example a picker date three days
        // ahead of today gives "3". A cleared picker keeps the current count.
        if (radExpDate.SelectedDate.HasValue)
            i_currentUserData.willExpireAfterDays = (radExpDate.SelectedDate.Value.Date - DateTime.Now.Date).Days.ToString();
        // The language value is the LCID string set by FillLanguageCombo.
        i_currentUserData.UserPreferedLanguageLCID = Convert.ToInt32(ddlLanguage.SelectedValue);

        return dataWasChanged;
    }

    /// <summary>
    /// check if the form groups data has changed
    /// </summary>
    /// <param name="i_NewGroups"></param>
    /// <param name="i_OldGroups"></param>
    /// <returns>status wheather the data has been changed</returns>
    private bool groupsIsUpdated(PriroRia.Group[] i_NewGroups, PriroRia.Group[] i_OldGroups)
    {
        bool dataWasChanged = true;
        bool found = false;

        // Different counts mean changed.
        if (i_NewGroups.Length != i_OldGroups.Length)
        {
            return dataWasChanged;
        }
        // With equal counts, the groups changed when any new ID has no case-insensitive match
        // among the old IDs. Old {a,b} and new {b,a} count as unchanged; new {a,c} counts as
        // changed.
        foreach (PriroRia.Group item1 in i_NewGroups)
        {
            found = false;
            foreach (PriroRia.Group item2 in i_OldGroups)
            {
                if (item1.ID.Equals(item2.ID,StringComparison.OrdinalIgnoreCase))
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                return dataWasChanged;
            }
        }
        return !dataWasChanged;
    }

    /// <summary>
    /// select the row that brought the user to screen
    /// if new page must be shown
    /// </summary>
    private void selectPassedUser()
    {
        // Parses the userid query value; the caller has already checked it is not empty, and a
        // non-numeric value throws.
        m_SelectedUserID = long.Parse(Request.QueryString[k_UserIDQueryStringParameter]);
        // Expects the data source just set by UsersGrid_NeedDataSource to be a DataTable.
        System.Data.DataTable allData = (UsersGrid.DataSource as System.Data.DataTable);
        // The view is ordered with active users first before the row index is counted.
        allData.DefaultView.Sort = "IsActive DESC";//show grid bound first the active users
        int rowIdx = 0;
        // rowIdx counts the rows before the match; if none matches it ends at the row count.
        foreach (DataRowView drv in allData.DefaultView)
        {
            if ((long)drv["ID"] == m_SelectedUserID)
            {
                break;
            }
            rowIdx++;
        }
        // Integer division gives the zero-based page: rowIdx 25 with PageSize 10 gives page 2.
        int pageIdx = rowIdx / UsersGrid.PageSize;
        if (UsersGrid.CurrentPageIndex != pageIdx)
        {
            UsersGrid.CurrentPageIndex = pageIdx;
        }
    }

    /// <summary>
    /// check wheather the page has opened from another screen
    /// </summary>
    /// <returns>status wheather the page has been opened from other screen</returns>
    private bool redirectedFromManagementPage()
    {
        // True only on the first, non-postback request that has a referrer and a non-empty userid,
        // when the referrer's path contains one of the four management page names, ignoring case.
        if (!IsPostBack && Request.UrlReferrer != null && !string.IsNullOrEmpty(Request.QueryString[k_UserIDQueryStringParameter]) &&
            (
            (Request.UrlReferrer.AbsolutePath.IndexOf("TeamsManagement.aspx", StringComparison.OrdinalIgnoreCase) > -1) ||
            (Request.UrlReferrer.AbsolutePath.IndexOf("CompanyManagement.aspx", StringComparison.OrdinalIgnoreCase) > -1) ||
            (Request.UrlReferrer.AbsolutePath.IndexOf("OrganizationManagement.aspx", StringComparison.OrdinalIgnoreCase) > -1) ||
            (Request.UrlReferrer.AbsolutePath.IndexOf("SPManagement.aspx", StringComparison.OrdinalIgnoreCase) > -1)
            ))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// bind the datasource to grid control
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void UsersGrid_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        (sender as CxControls.CxGrid).DataSource = m_Helper.GetAllUsers();
        // Runs after the data source is set, since selectPassedUser reads it back; the ID it
        // stores lets PreRender select that row.
        if (redirectedFromManagementPage())
        {
            selectPassedUser();
        }
    }


    #endregion

    #region Events

    /// <summary>
    /// page load handler, checks the user may manage users
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Users without the manage-users right get an exception that carries the localized
        // message.
        if (!PortalUser.IsAllowed2ManageUsers)
        {
            throw new Exception(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_USERS"));
        }
    }

    /// <summary>
    /// manage grid client-side commands
    /// </summary>
    /// <param name="source"></param>
    /// <param name="e"></param>
    protected void Grid_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        if (e.CommandName == k_ActivationCommand)
        {
            // The ID data key must be a boxed long for this cast.
            changeUserActiveStatus((long)(e.Item as Telerik.Web.UI.GridDataItem).GetDataKeyValue("ID"));
            // Rebinding refreshes the row's status icon.
            UsersGrid.Rebind();
        }
        else if (e.CommandName == "Delete")
        {
            // The ID is converted to int through its string form. A failure is only logged, and
            // the grid is rebound either way.
            PriroRia.CxWSBasicRepsonse ws_response = m_DataGate.DeleteUser(ApplicationSessionID, int.Parse((e.Item as Telerik.Web.UI.GridDataItem).GetDataKeyValue("ID").ToString()));
            if (!ws_response.IsSuccesfull)
            {
                CxLogger.LogError(string.Format("DeleteUser failed: {0}", ws_response.ErrorMessage));
            }
            UsersGrid.Rebind();
        }
    }

    /// <summary>
    /// gets the image url using control status
    /// </summary>
    /// <param name="i_IsActive"></param>
    /// <returns></returns>
    protected string getUserActiveImageUrl(bool i_IsActive)
    {
        // Inactive users get the UserUnActive icon.
        if (!i_IsActive)
        {
            return k_UserNotActiveImageUrl;
        }
        return k_UserActiveImageUrl;
    }

    /// <summary>
    /// gets messsage to ask confirmation for execute command
    /// </summary>
    /// <param name="i_IsActive"></param>
    /// <param name="i_UserName"></param>
    /// <returns></returns>
    protected string getUserActivateMessage(bool i_IsActive, string i_UserName)
    {
        // An inactive user gets the activate message, an active one the deactivate message. Both
        // parts are JavaScript-encoded so quotes cannot break the single-quoted literal, and the
        // handler returns ConfirmWindow's result along with the event when one exists.
        return string.Format(
            "return ConfirmWindow('{0} {1}?',event?event:null);",
            System.Web.HttpUtility.JavaScriptStringEncode(!i_IsActive ? GetTermFromResource("ACTIVATE_USER_CONFIRMATION_MESSAGE") : GetTermFromResource("DEACTIVATE_USER_CONFIRMATION_MESSAGE")),
            System.Web.HttpUtility.JavaScriptStringEncode(i_UserName));
    }

    /// <summary>
    /// gets the image tooltip using control status
    /// </summary>
    /// <param name="i_IsActive"></param>
    /// <returns></returns>
    protected string getUserActiveImageTooltip(bool i_IsActive)
    {
        // The tooltip names the action a click performs: deactivate for active users, activate
        // otherwise.
        if (i_IsActive)
        {
            return GetTermFromResource("DEACTIVATE_USER_TOOLTIP");
        }
        return GetTermFromResource("ACTIVATE_USER_TOOLTIP");

    }

    /// <summary>
    /// button Update click handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // The user is reloaded so the form can be compared with stored values.
        PriroRia.UserData currentUserData = m_Helper.GetUserData(m_SelectedUserID);
        if (currentUserData != null)
        {
            PriroRia.Group[] selectedGroups = getSelectedGroups();
            // Licensing is checked only when the role changed, against the teams now checked and
            // the new role.
            if (!currentUserData.RoleData.ID.Equals(ddlRole.SelectedValue, StringComparison.OrdinalIgnoreCase)
                && !isLicenseAvailable(selectedGroups, new PriroRia.Role() { ID = ddlRole.SelectedValue }))
            {
                // Without a license the client window is shown and the method returns before
                // anything is saved, which also skips the final Rebind.
                string js = string.Format("LicenseNotAvailWin(\"{0}\");", GetTermFromResource("NO_LICENSE_AVAILABLE"));
                ScriptManager.RegisterClientScriptBlock(this, GetType(), k_ConfirmWindowScriptKey, js, true);
                return;
            }
            // userDataIsUpdated also copies the form values into currentUserData, so it must run
            // before UpdateUserData.
            bool userDataWasChanged = userDataIsUpdated(currentUserData);

            if (userDataWasChanged)
            {
                PriroRia.CxWSBasicRepsonse ws_response = m_DataGate.UpdateUserData(ApplicationSessionID, currentUserData);
                if (!ws_response.IsSuccesfull)
                {
                    CxLogger.LogError(string.Format("UpdateUserData failed: {0}", ws_response.ErrorMessage));
                }
            }

            // Team changes are skipped when editing the signed-in user's own account, for which
            // fillUserDetailsForm also sends disableTree=1.
            Boolean cantUpdateUserWithPortalUser = false;
            if (currentUserData.UserName.Equals(PortalUser.Username, StringComparison.OrdinalIgnoreCase))
            {
                cantUpdateUserWithPortalUser = true;
            }
            // see if groups are changed
            if (groupsIsUpdated(selectedGroups, currentUserData.GroupList) && !(currentUserData.UserName.Equals(k_PreInstalledUser,StringComparison.OrdinalIgnoreCase)) && !cantUpdateUserWithPortalUser)
            {
                // Reached only when the teams differ and the user is neither the pre-installed
                // account nor the signed-in user.
                List<PriroRia.Group> newGroups = new List<PriroRia.Group>();
                List<PriroRia.Group> deletedGroups = new List<PriroRia.Group>();

                // find new groups
                bool found;
                // Collects into newGroups each original group whose ID has no case-insensitive
                // match in the selection.
                foreach (PriroRia.Group orginal in currentUserData.GroupList)
                {
                    found = true;
                    foreach (PriroRia.Group selected in selectedGroups)
                    {
                        if (orginal.ID.Equals(selected.ID, StringComparison.OrdinalIgnoreCase))
                        {
                            found = false;
                            break;
                        }
                    }
                    if (found)
                    {
                        newGroups.Add(orginal);
                    }
                }

                // find deleted groups
                foreach (PriroRia.Group selected in selectedGroups)
                {
                    // Collects into deletedGroups each selected group whose ID has no
                    // case-insensitive match in the original list.
                    bool newGroup = true;
                    foreach (PriroRia.Group orginal in currentUserData.GroupList)
                    {
                        if (orginal.ID.Equals(selected.ID, StringComparison.OrdinalIgnoreCase))
                        {
                            newGroup = false;
                            break;
                        }
                    }
                    if (newGroup)
                    {
                        deletedGroups.Add(selected);
                    }
                }

                // Both lists and the user's current role go in one call.
                PriroRia.CxWSBasicRepsonse ws_response = m_DataGate.UpdateUserGroups(ApplicationSessionID, currentUserData.ID, newGroups.ToArray(), deletedGroups.ToArray(), currentUserData.RoleData);
                if (!ws_response.IsSuccesfull)
                {
                    CxLogger.LogError(string.Format("UpdateUserGroups failed: {0}", ws_response.ErrorMessage));
                }
            }
        }
        // Runs even when no user was loaded; the rebind leads to PreRender, which refills the
        // form.
        UsersGrid.Rebind();
    }

    /// <summary>
    /// handle the validation of teams selection
    /// </summary>
    /// <param name="source"></param>
    /// <param name="args"></param>
    protected void cvTeams_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
    {
        // Valid only when at least one team is checked anywhere in the tree.
        args.IsValid = (getSelectedGroups().Length > 0);
    }


    /// <summary>
    /// set status filter to grid
    /// </summary>
    /// <param name="o"></param>
    /// <param name="e"></param>
    protected void FilterCombo_SelectedIndexChanged(object o,Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
    {
        try
        {
            string filter;
            // "All" sets the expression to "NoFilter".
            if (e.Value == "All")
            {
                filter = "NoFilter";
            }
            else
            {
                // Single quotes are doubled inside the literal; the value "True" gives ([IsActive]
                // = 'True').
                filter = "([IsActive] = '" + e.Value.Replace("'", "''") + "')";
            }
            UsersGrid.MasterTableView.FilterExpression = filter;
            UsersGrid.MasterTableView.Rebind();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// button Details click handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUserDetail_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Builds the delete confirmation script; UsersGrid_PreRender passes the row's email as the
    /// shown name, and both parts are JavaScript-encoded.
    /// </summary>
    private string getUserDeleteMessage(string i_UserName)
    {
        return string.Format(
            "return ConfirmWindow('{0} {1}?',event?event:null);",System.Web.HttpUtility.JavaScriptStringEncode(GetTermFromResource("DELETE_USER_CONFIRMATION_MESSAGE")),
            System.Web.HttpUtility.JavaScriptStringEncode(i_UserName));

    }

    #endregion

    #region Grid methods
    
    /// <summary>
    /// activates or deactivates all or selected records 
    /// </summary>
    private void changeUserActiveStatus(long i_UserID)
    {
        // The current state is loaded so the new state sent is its inverse.
        PriroRia.UserData currentUserData = m_Helper.GetUserData(i_UserID);

        if (currentUserData != null)
        {
            // The ID is narrowed to int for the service call.
            PriroRia.CxWSBasicRepsonse ws_response = m_DataGate.SetUserActivationState(ApplicationSessionID, (int)i_UserID, !currentUserData.IsActive);
            if (!ws_response.IsSuccesfull)
            {
                CxLogger.LogError(string.Format("SetUserActivationState failed: {0}", ws_response.ErrorMessage));
            }
            else
            {
                // Flips the local object only after the service reports success.
                currentUserData.IsActive = !currentUserData.IsActive;
            }
        }
    }

    /// <summary>
    /// Select matching row for current User
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void UsersGrid_PreRender(object sender, EventArgs e)
    {
        // Only the first row whose ID equals the selected ID is marked.
        bool isElementFound = false;
        foreach (Telerik.Web.UI.GridDataItem Datarow in (sender as CxControls.CxGrid).Items)
        {
            if (!isElementFound && (long)Datarow.GetDataKeyValue("ID") == m_SelectedUserID)
            {
                Datarow.Selected = true;
                isElementFound = true;
            }
            System.Web.UI.HtmlControls.HtmlImage img_Delete = Datarow.FindControl("imgDelete") as System.Web.UI.HtmlControls.HtmlImage;
            if (img_Delete != null)
            {
                // DataItem is set only when the grid was bound in this request, so the confirm
                // script and the hiding step run only then; the tooltip is set on every pass.
                if (Datarow.DataItem != null && Datarow.DataItem is DataRowView)
                {
                    if ((Datarow.DataItem as DataRowView).Row["UserName"].ToString().Equals(PortalUser.Username, StringComparison.OrdinalIgnoreCase))
                    {
                        // The delete icon is hidden on the signed-in user's own row.
                        img_Delete.Visible = false;
                    }
                    (Datarow.FindControl("lbDelete") as System.Web.UI.WebControls.LinkButton).OnClientClick = getUserDeleteMessage((Datarow.DataItem as DataRowView).Row["Email"].ToString());
                }
                img_Delete.Attributes["title"] = GetTermFromResource("DELETE_USER_TOOLTIP");
            }
        }
        // The details form is shown only when the selected user is on the current grid page.
        fillUserDetailsForm(isElementFound);
    } 
    #endregion
}
