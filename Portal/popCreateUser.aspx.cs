/*
 * Serves a popup that creates one portal user. It refuses callers without user-management rights,
 * builds a team tree from hierarchy group nodes cached in session, and fills the role list
 * according to the "type" and "parent" query string values. Without a parent, or with type USER,
 * the caller checks any teams and picks scanner or reviewer. With a parent and a manager type, the
 * tree is locked to that parent node and only manager roles are offered. On submit the form is
 * turned into a UserData and a license is checked before AddNewUser is called. Success closes the
 * popup and refreshes the opener's grid; failure hides the form and shows an error panel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Web.Services;
using PriroRia;
using System.Linq;

public partial class popCreateUser : CxPortalPage
{
    #region Members

    /// <summary>
    /// Put before the labels of fields that have required validators; optional labels get two
    /// non-breaking spaces instead.
    /// </summary>
    protected const string k_RequiredFieldLabelPrefix = "*&nbsp;";
    /// <summary>
    /// Session key for the cached group tree array, so tree expansion callbacks and later postbacks
    /// do not refetch it.
    /// </summary>
    private const string k_NodesSessionKey = "_groups_session_key_createuser";
    private const string k_NodeImageUrl = "~/Images/Icons/team.png";
    /// <summary>
    /// Name of the tree node attribute holding the GroupType name; getSelectedGroups parses it back
    /// with Enum.Parse.
    /// </summary>
    private const string k_TreeNodeTypeAttribute = "type";
    /// <summary>
    /// Name of the tree node attribute holding "True" or "False" for whether the group is a team.
    /// </summary>
    private const string k_TreeNodeTeamAttribute = "isteam";
    /// <summary>
    /// Key for RegisterClientScriptBlock, so the close script is registered at most once per
    /// response.
    /// </summary>
    private const string k_CloseScript = "_closeCreateUser";
    private const string k_UserTypeQueryStringParamName = "type";
    private const string k_ParentNodeQueryStringParamName = "parent";
    
    /// <summary>
    /// Chosen by name through the "type" query string; Enum.Parse is case-sensitive here, and a
    /// numeric string such as "2" also parses, giving SPMNGR.
    /// </summary>
    protected enum UserType
    {
        USER,
        SERVERMNGR,
        SPMNGR,
        COMPANYMNGR
    }
    
    #endregion

    #region Properties

    /// <summary>
    /// Falls back to USER when the parameter is missing or fails to parse; for example
    /// "?type=SPMNGR" gives SPMNGR and "?type=foo" gives USER.
    /// </summary>
    protected UserType m_UserType
    {
        get
        {
            if (string.IsNullOrEmpty(Request.QueryString[k_UserTypeQueryStringParamName]))
            {
                return UserType.USER;
            }

            UserType tmpUserType = UserType.USER;
            try
            {
                tmpUserType = (UserType)Enum.Parse(typeof(UserType), Request.QueryString[k_UserTypeQueryStringParamName]);
            }
            catch
            {
                return UserType.USER;
            }

            return tmpUserType;
        }
    }

    /// <summary>
    /// Normalises the parent id through Guid.ToString, so braces are dropped and hex digits are
    /// lowercased. Missing or malformed input gives an empty string, and callers test for that
    /// empty string to choose between free team selection and a fixed parent.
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
                string tmpParent;
                try
                {
                    tmpParent = new Guid(Request.QueryString[k_ParentNodeQueryStringParamName]).ToString();
                }
                catch
                {
                    tmpParent = string.Empty;
                }
                return tmpParent;
            }
        }
    }

    /// <summary>
    /// On first load this always refetches and overwrites the cache; on postback it refetches only
    /// when the cache is gone. If the service fails, the error is logged and the previous session
    /// value is returned, which can be null.
    /// </summary>
    private HierarchyGroupNode[] m_GroupNodes
    {
        get
        {
            if (!IsPostBack || Session[k_NodesSessionKey] == null)
            {
                // retrieve the group nodes from the web service
                CxWSResponseHierarchyGroupNodes response = m_DataGate.GetHierarchyGroupTree(ApplicationSessionID);
                if (response.IsSuccesfull)
                {
                    Session[k_NodesSessionKey] = response.HierarchyGroupNodes;
                }
                else
                {
                    CxLogger.LogError(string.Format("GetHierarchyGroupTree failed: {0}", response.ErrorMessage));
                }
            }

            return Session[k_NodesSessionKey] as HierarchyGroupNode[];
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Turns off the validators of the user type that is not selected, before base validation runs.
    /// A domain user ("1") needs no password fields, and an application user ("0") needs no domain
    /// user. Any other value leaves every validator enabled.
    /// </summary>
    public override void Validate()
    {
        if (rblUserType.SelectedValue == "1")
        {
            rqfPassword.Enabled = false;
            rqfPwdConfirm.Enabled = false;
            cmpPwd.Enabled = false;
        }
        else if (rblUserType.SelectedValue == "0")
        {
            rqfDomainUser.Enabled = false;
        }

        base.Validate();
    }

    /// <summary>
    /// Throwing stops rendering for callers without the right. Without a parent, the tree is built
    /// two levels deep (roots and their children). With a parent, the depth is effectively
    /// unlimited, so the parent node is found and preselected wherever it sits.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!PortalUser.IsAllowed2ManageUsers)
        {
            throw new Exception("Not allowed to manage users");
        }

        if (!IsPostBack)
        {
            setDefaultValues();
            fillTreeRootLevel(null, m_GroupNodes, string.IsNullOrEmpty(m_ParentID) ? 2 : 1000000);
        }
    }

    /// <summary>
    /// Hooks the radio items to client-side switchUserType; the existing-user iframe is shown only
    /// when a parent is given, and receives that parent and the user type.
    /// </summary>
    protected override void customInitPage()
    {
        rblUserType.Items[0].Attributes["onclick"] = "switchUserType(0)";
        rblUserType.Items[1].Attributes["onclick"] = "switchUserType(1)";
        ifrmExistingUsers.Visible = !string.IsNullOrEmpty(m_ParentID);
        ifrmExistingUsers.Attributes["src"] = string.Format("popAddExistingUser.aspx?parent={0}&type={1}", HttpUtility.HtmlEncode(m_ParentID), m_UserType.ToString());
    }

    /// <summary>
    /// Runs only when every enabled validator passed, including the server-side username check in
    /// IsValidUserName.
    /// </summary>
    protected void btnCreateUser_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            UserData userData = new UserData();
            userData.FirstName = txtFirstName.Text;
            userData.LastName = txtLastName.Text;
            userData.CellPhone = txtCell.Text;
            userData.Phone = txtPhone.Text;
            userData.country = ddlCountry.SelectedValue;
            userData.JobTitle = txtJobTitle.Text;
            userData.Skype = txtSkype.Text;

            // A domain user takes its name from the domain user box, its UPN from a hidden field
            // and an empty password; an application user uses the email as both username and
            // email.
            if (rblUserType.SelectedValue == "1")
            {
                userData.UserName = txtDomainUser.Text;
                userData.UPN = hdnUpn.Value;
                userData.Email = txtEmail.Text;
                userData.Password = string.Empty;
            }
            else
            {
                userData.UserName = userData.Email = txtEmail.Text;
                userData.Password = txtPassword.Text;
            }

            // Whole days from now to the chosen date, truncated: a date three days ahead, read at
            // 15:00 today, gives 2 days 9 hours and so "2". Nothing is set when no date is chosen.
            if (expirationDate.SelectedDate.HasValue)
            {
                TimeSpan diff = expirationDate.SelectedDate.Value - DateTime.Now;
                userData.willExpireAfterDays = diff.Days.ToString();
            }

            userData.RoleData = new PriroRia.Role()
            {
                ID = ddlRole.SelectedValue,
                Name = ddlRole.SelectedItem.Text
            };

            userData.GroupList = getSelectedGroups();

            // The value is the LCID string stored by setDefaultValues.
            userData.UserPreferedLanguageLCID = Convert.ToInt32(ddlLanguage.SelectedValue);

            CxWSBasicRepsonse resp;
            // The license is checked against the chosen groups and role before anything is
            // created; both failure paths hide the form with the "hidden" class and show the
            // no-license panel with the message.
            if (isLicenseAvailable(userData.GroupList, userData.RoleData))
            {
                resp = m_DataGate.AddNewUser(ApplicationSessionID, userData);
                if (resp.IsSuccesfull)
                {
                        // The try/catch keeps the script from failing when the opener has no
                        // RefreshGrid.
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), k_CloseScript, "try{Close(false);parent.RefreshGrid();}catch(e){}", true);
                }
                else
                {
                    CxLogger.LogError(string.Format("GetHierarchyGroupTree failed: {0}", resp.ErrorMessage));
                    // The service message is HTML-encoded before being shown, because the label
                    // renders raw text.
                    lblError.Text = HttpUtility.HtmlEncode(resp.ErrorMessage);
                    pnlMain.CssClass = "hidden";
                    pnlNoLicense.CssClass = string.Empty;
                }
            }
            else
            {
                lblError.Text = GetTermFromResource("NO_LICENSE_AVAILABLE");
                pnlMain.CssClass = "hidden";
                pnlNoLicense.CssClass = string.Empty;
            }
         }
    }

    /// <summary>
    /// Children are looked up in the cached group array by the expanded node's value; expandTree
    /// skips children already present, so repeating the call adds each child only once.
    /// </summary>
    protected void groupsTree_NodeExpand(object sender, RadTreeNodeEventArgs e)
    {
        RadTreeNode Node = e.Node;
        foreach (HierarchyGroupNode groupNode in m_GroupNodes)
        {
            expandTree(Node, m_GroupNodes);
        }
    }

    protected void PageTreeView_NodeCheck(object sender, RadTreeNodeEventArgs e)
    {

    }

    /// <summary>
    /// Required fields get the asterisk prefix. fillRoles runs last so the role items also get
    /// localised text.
    /// </summary>
    protected override void bindlabels()
    {
        lblFName.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("FIRST_NAME") + ":";
        lblLName.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("LAST_NAME") + ":";
        lblPwd.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("PASSWORD") + ":";
        lblJob.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("JOB_TITLE") + ":";
        lblEmail.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("EMAIL") + "&nbsp;/&nbsp;" + GetTermFromResource("USERNAME") + ":";
        lblExpired.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("EXPIRED") + ":";
        lblPhone.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("PHONE") + ":";
        lblCell.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("CELL_PHONE") + ":";
        lblSkype.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("SKYPE") + ":";
        lblCountry.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("COUNTRY") + ":";
        lblGroup.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("TEAM") + ":";
        lblConfPwd.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("CONFIRM_PASSWORD") + ":";
        lblPageTitle.Text = GetTermFromResource("CREATE_USER").ToString();
        lblRole.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("ROLE") + ":";
        lblSelectTeam.InnerHtml = GetTermFromResource("SELECT_TEAM").ToString();
        lblDomUser.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("DOMAIN_USER") + ":";
        imgDomUser.Attributes["title"] = GetTermFromResource("DOMAIN_USER_SEARCH_TOOLTIP");
        imgGroupLookup.Attributes["title"] = GetTermFromResource("GROUP_SEARCH_TOOLTIP");
        lblDomUsers.InnerText = GetTermFromResource("DOMAIN_USERS");
        ltAddUser.Text = GetTermFromResource("ADD_USER");
        lblLanguage.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("LANGUAGE") + ":";


        rqfEmail.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfDomainUser.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfFName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfGroups.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfLName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfPassword.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfPhone.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfPwdConfirm.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfRole.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        revEmail.ErrorMessage = GetTermFromResource("NOT_VALID_EMAIL");
        revPhone.ErrorMessage = GetTermFromResource("NOT_VALID_PHONE");
        revCellPhone.ErrorMessage = GetTermFromResource("NOT_VALID_PHONE");
        cmpPwd.ErrorMessage = GetTermFromResource("PASSWORD_DOES_NOT_MATCH");
        revPassword.ErrorMessage = GetTermFromResource("VALIDPASSWORD");
        casEmail.ErrorMessage = GetTermFromResource("USER_ALREADY_EXIST");

        btnCreateUser.ToolTip = btnCreateUser.Text = GetTermFromResource("CREATE");
        btnOk.ToolTip = btnOk.Text = GetTermFromResource("OK");
        btnCancel2.ToolTip = btnCancel2.Text = btnCancel1.ToolTip = btnCancel1.Text = btnCancel.ToolTip = btnCancel.Text = GetTermFromResource("CANCEL");
        btnNext.Text = btnNext.ToolTip = GetTermFromResource("NEXT");
        rblUserType.Items[0].Text = GetTermFromResource("APPLICATION_USER");
        rblUserType.Items[1].Text = GetTermFromResource("DOMAIN_USER");
        rbSelectType.Items[0].Attributes["title"] = rbSelectType.Items[0].Text = GetTermFromResource("CREATE_NEW_USER");
        rbSelectType.Items[1].Attributes["title"] = rbSelectType.Items[1].Text = GetTermFromResource("ADD_EXISTING_USER");
        btnBack.Text = btnBack.ToolTip = GetTermFromResource("BACK");
        userModeError.InnerText = GetTermFromResource("SELECT_ONE_OPTION");
        ddlCountry.Items[0].Text = GetTermFromResource("SELECT_ONE_DDL");
    
    fillRoles();        
    }

    /// <summary>
    /// Items are added only on first load or when the list is empty; otherwise view state keeps
    /// them. Without a parent, or with type USER, the list is an empty-valued placeholder, scanner
    /// "0" and reviewer "1", and InitialValue is the placeholder text. For manager types,
    /// InitialValue is set to one of the role values, for example "6" for SERVERMNGR.
    /// </summary>
    private void fillRoles()
    {
        if (!IsPostBack || ddlRole.Items.Count == 0)
        {
            if (string.IsNullOrEmpty(m_ParentID) || m_UserType == UserType.USER)
            {
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("SELECT_ONE_DDL"), string.Empty));
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("SCANNER"), "0"));
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("REVIEWER"), "1"));
                rqfRole.InitialValue = GetTermFromResource("SELECT_ONE_DDL");
            }
            else if (!string.IsNullOrEmpty(m_ParentID) && m_UserType == UserType.SERVERMNGR)
            {
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("SERVER_MANAGER"), "5"));
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("SERVER_MANAGER_WITH_AUDIT"), "6"));
                rqfRole.InitialValue = "6";
            }
            else if (!string.IsNullOrEmpty(m_ParentID) && m_UserType == UserType.SPMNGR)
            {
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("SP_MANAGER"), "4"));
                rqfRole.InitialValue = "4";
            }
            else if (!string.IsNullOrEmpty(m_ParentID) && m_UserType == UserType.COMPANYMNGR)
            {
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("COMPANY_MANAGER"), "2"));
                ddlRole.Items.Add(new RadComboBoxItem(GetTermFromResource("COMPANY_MANAGER_WITH_AUDIT"), "3"));
                rqfRole.InitialValue = "2";
            }
        }

        // Runs on every call, so items restored from view state get the 8pt font as well.
        foreach (RadComboBoxItem item in ddlRole.Items)
        {
            item.Font.Size = new FontUnit(8, UnitType.Point);
        }
    }

    /// <summary>
    /// The language list and expiration defaults are set on first load only. The readonly
    /// attributes, radio click handlers and row visibility are reapplied on every call.
    /// </summary>
    private void setDefaultValues()
    {
        if (!IsPostBack)
        {
            // The minimum date is tomorrow, so today or a past date cannot be picked; the default
            // is today plus the configured number of days.
            expirationDate.MinDate = DateTime.Now.AddDays(1);
            expirationDate.SelectedDate = DateTime.Today.AddDays(CxPortalSettings.Default.ExpirationDateDefaultDays);

            CultureInfo lang;
            foreach (SystemLanguage language in CxPortalCacheManager.Default.GetServerLanguageList())
            {
                lang = new CultureInfo(language.languageLCID, false);
                ddlLanguage.Items.Add(new Telerik.Web.UI.RadComboBoxItem(lang.DisplayName, language.languageLCID.ToString()));

                // If several languages are flagged as default, the last one in the list ends up
                // selected.
                if (language.isDefault)
                {
                    ddlLanguage.SelectedValue = language.languageLCID.ToString();
                }
            }
        }
        
        txtGroup.Attributes.Add("readonly", "readonly");
        txtDomainUser.Attributes.Add("readonly", "readonly");

        rbSelectType.Items[0].Attributes["onclick"] = string.Format("$telerik.$('#{0}').hide();", userModeError.ClientID);
        rbSelectType.Items[1].Attributes["onclick"] = rbSelectType.Items[0].Attributes["onclick"];

        // The rows shown must match the selected radio, so a re-rendered page agrees with the
        // choice. "0" shows the password rows, and any other value, including no selection, shows
        // the domain user row.
        if (rblUserType.SelectedValue == "0")
        {
            trDomUser.Style["display"] = "none";
            trPwd1.Style["display"] = string.Empty;
            trPwd.Style["display"] = string.Empty;
        }
        else
        {
            trDomUser.Style["display"] = string.Empty;
            trPwd1.Style["display"] = "none";
            trPwd.Style["display"] = "none";
        }
    }
    
    /// <summary>
    /// Adds i_GroupNodes under i_Root, or at the tree top when i_Root is null, recursing with one
    /// less level until i_Level reaches 0. For example, 2 gives roots plus their direct children.
    /// Deeper levels load later through ServerSideCallBack expansion.
    /// </summary>
    private void fillTreeRootLevel(RadTreeNode i_Root, HierarchyGroupNode[] i_GroupNodes, int i_Level)
    {
        if (i_GroupNodes.Length > 0 && i_Level > 0)
        {
            RadTreeNode newNode;
            foreach (HierarchyGroupNode groupNode in i_GroupNodes)
            {
                newNode = new RadTreeNode(groupNode.GroupName, groupNode.Guid);
                newNode.ImageUrl = k_NodeImageUrl;
                newNode.ExpandMode = TreeNodeExpandMode.ServerSideCallBack;
                // Only team nodes get a checkbox, so only teams can be chosen through
                // fillGroupList.
                newNode.Checkable = groupNode.Type == GroupType.Team;
                // The node matching the parent id is selected. In USER mode it is also checked
                // when it is a team. In manager modes the tree and lookup image are disabled, so
                // that single selected node is what getSelectedGroups returns.
                if (!string.IsNullOrEmpty(m_ParentID) && groupNode.Guid.Equals(m_ParentID, StringComparison.OrdinalIgnoreCase))
                {
                    if (m_UserType == UserType.USER)
                    {
                        newNode.Selected = true;
                        newNode.Checked = groupNode.Type == PriroRia.GroupType.Team;
                    }
                    else
                    {
                        newNode.Selected = true;
                        imgGroupLookup.Visible = false;
                        groupsTree.Enabled = false;
                    }
                    txtGroup.Text = groupNode.GroupName;
                    txtGroup.Width = new Unit(150, UnitType.Pixel);
                }
                newNode.Attributes.Add(k_TreeNodeTeamAttribute, (groupNode.Type == GroupType.Team).ToString());
                newNode.Attributes.Add(k_TreeNodeTypeAttribute, groupNode.Type.ToString());
                // Children are attached to newNode before newNode joins the tree, so each subtree
                // is complete when it is added.
                fillTreeRootLevel(newNode, groupNode.Childs, i_Level - 1);
                newNode.Expanded = true;

                if (i_Root == null)
                {
                    groupsTree.Nodes.Add(newNode);
                }
                else
                {
                    i_Root.Nodes.Add(newNode);
                }
            }
        }
    }

    /// <summary>
    /// Without a parent, or in USER mode, every checked node is collected. Otherwise the one
    /// selected node from fillTreeRootLevel is used, with its type read back from the "type"
    /// attribute. Groups collected from checked nodes have no Type set.
    /// </summary>
    private PriroRia.Group[] getSelectedGroups()
    {
        List<PriroRia.Group> tmpReturnValue = new List<PriroRia.Group>();
        if (string.IsNullOrEmpty(m_ParentID) || m_UserType == UserType.USER)
        {
            fillGroupList(groupsTree.Nodes, tmpReturnValue);
        }
        else
        {
            PriroRia.Group group = new PriroRia.Group();
            group.GroupName = groupsTree.SelectedNode.Text;
            group.Guid = groupsTree.SelectedValue;
            group.Type = (PriroRia.GroupType)Enum.Parse(typeof(GroupType), groupsTree.SelectedNode.Attributes[k_TreeNodeTypeAttribute]);
            tmpReturnValue.Add(group);
        }
        return tmpReturnValue.ToArray();
    }

    /// <summary>
    /// Depth-first; a checked node's descendants are not visited, so teams checked below a checked
    /// team are not added separately.
    /// </summary>
    private void fillGroupList(RadTreeNodeCollection i_Nodes, List<PriroRia.Group> i_GroupsList)
    {
        PriroRia.Group group;
        foreach (RadTreeNode Node in i_Nodes)
        {
            if (Node.Checked)
            {
                group = new PriroRia.Group();
                group.Guid = Node.Value;
                group.GroupName = Node.Text;
                i_GroupsList.Add(group);
            }
            else
            {
                fillGroupList(Node.Nodes, i_GroupsList);
            }
        }

    }

    /// <summary>
    /// Depth-first search of the group hierarchy for the entry whose Guid equals the node's value,
    /// case-insensitively. On a match, children not yet under the node are added and this level
    /// returns. Enclosing recursion levels still go on through their remaining siblings.
    /// </summary>
    private void expandTree(RadTreeNode i_Node, HierarchyGroupNode[] i_Groups)
    {
        RadTreeNode newNode;
        foreach (HierarchyGroupNode GroupNode in i_Groups)
        {
            if (GroupNode.Guid.Equals(i_Node.Value, StringComparison.OrdinalIgnoreCase))
            {
                foreach (HierarchyGroupNode child in GroupNode.Childs)
                {
                    newNode = new RadTreeNode(child.GroupName, child.Guid);
                    // A child counts as present when both its value and its text match,
                    // case-insensitively, which keeps repeated expansions from duplicating nodes.
                    if (i_Node.Nodes.FindNode(delegate(RadTreeNode i_ChildNode)
                                                 {
                                                     return i_ChildNode.Value.Equals(child.Guid, StringComparison.OrdinalIgnoreCase) &&
                                                            i_ChildNode.Text.Equals(child.GroupName, StringComparison.OrdinalIgnoreCase);
                                                 }) == null)
                    {
                        newNode.Attributes.Add(k_TreeNodeTeamAttribute, (child.Type == PriroRia.GroupType.Team).ToString());
                        newNode.Attributes.Add(k_TreeNodeTypeAttribute, child.Type.ToString());
                        newNode.ImageUrl = k_NodeImageUrl;
                        newNode.Checkable = child.Type == PriroRia.GroupType.Team;
                        newNode.ExpandMode = TreeNodeExpandMode.ServerSideCallBack;
                        i_Node.Nodes.Add(newNode);
                    }
                }
                return;
            }
            expandTree(i_Node, GroupNode.Childs);
        }
    }

    /// <summary>
    /// Delegates to CxLicenseHelper with the groups and role about to be sent to AddNewUser.
    /// </summary>
    private bool isLicenseAvailable(PriroRia.Group[] i_Groups, PriroRia.Role role)
    {
        CxLicenseHelper licenseHelper = new CxLicenseHelper();
        return licenseHelper.isLicenseAvailable(i_Groups,role);
            
    }

    /// <summary>
    /// Server-side validator handler that reuses the same check the page method exposes to client
    /// script.
    /// </summary>
    protected void IsValidUserName(Object source, ServerValidateEventArgs args)
    {
        args.IsValid = IsUsernameValid(args.Value);
    }

    /// <summary>
    /// Static and marked WebMethod so page script can call it as a page method; because of that it
    /// creates its own CxDataGate. It returns false when the session has no "cxSessionId" or the
    /// service reports failure; true only means the service call succeeded.
    /// </summary>
    [WebMethod]
    public static bool IsUsernameValid(string i_Username)
    {
        if(HttpContext.Current.Session["cxSessionId"] == null)
            return false;

        CxDataGate cxDataGate = new CxDataGate();
        CxWSBasicRepsonse response = cxDataGate.IsValidUserName(HttpContext.Current.Session["cxSessionId"].ToString(), i_Username);
        if(!response.IsSuccesfull)
            return false;

        return true;
    }

    #endregion
}
