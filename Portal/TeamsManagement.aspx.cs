/*
 * Lets a user with user-management rights list teams, delete or rename them, and view or remove
 * the users of the selected team. The hidden field hdnSelTeamID holds the selected team across
 * postbacks. Rename, user removal and the users grid all read it. customInitPage wires the grids
 * and toolbar buttons, and TeamsGrid_NeedDataSource loads all teams. TeamsGrid_PreRender then
 * highlights the row matching the hidden field, shows or hides the details panel and rebinds
 * UsersGrid with that team's users. On a first request from the company or service provider page
 * with an id in the query string, that team is selected and the grid moved to its page first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Telerik.Web.UI;

using CxControls;

using PriroRia;


public partial class TeamsManagement : CxPortalPage
{
    #region Constants

    /// <summary>
    /// Values set on the toolbar buttons in customInitPage; k_AddUser2TeamValue is also the
    /// resource key for that button's text in bindlabels.
    /// </summary>
    protected const String k_AddTeamValue = "ADD_TEAM";
    protected const String k_AddUserValue = "ADD_USER";
	protected const String k_AddUser2TeamValue = "ADD_USER_2_TEAM";
    private const string k_CreateNewTeamImage = "Images/ico/add.png";
    private const bool k_AddTags = true;
    private const String k_ConfirmWindowScriptKey = "_ConfirmPopupJSwin";
    private const String k_UpdateButtonModeAttribute = "_updateMode";
    private const String k_NodesSessionKey = "_groups_session_key_";
    private const String k_NodeImageUrl = "~/Images/Icons/team.png";
    private const String k_TreeNodeGuidAttribute = "guid";
    /// <summary>
    /// Query string key read by both redirectedFromManagementPage and selectPassedTeam.
    /// </summary>
    private const String k_TeamIDQueryStringParameter = "id";

    #endregion

    #region Protected properties

    protected RadAjaxLoadingPanel PageLoadingPanel;
    protected RadAjaxManager PageAjaxManager;
    protected HtmlGenericControl lblScreenTitle;
    protected CxGrid TeamsGrid;
    protected Button btnTeamDetail;
    protected HiddenField hdnSelTeamID;
    protected RadTabStrip UserTabStrip;
    protected CxGrid UsersGrid;
    protected RadPageView TeamUsersPageView;
    protected HtmlGenericControl lblTeamName;
    protected TextBox txtTeamName;
    protected RequiredFieldValidator rqfTeamName;
    protected RegularExpressionValidator reTeamName;
    protected RadButton btnUpdate;
    protected RadButton btnCancel;
    protected RadPageView DetailsPageView;
    protected RadMultiPage UserManagmentPage;
    protected Panel pnlDetails;
    protected HtmlGenericControl lblNoRecord;
    protected HtmlGenericControl pnlNoRecord;
    protected Panel pnlWrapper;

    protected DefaultProfile Profile
    {
        get { return this.Context.Profile as DefaultProfile; }
    }

    protected global_asax ApplicationInstance
    {
        get { return (global_asax)Context.ApplicationInstance; }
    }

    #endregion

    #region Private members

    /// <summary>
    /// Supplies the teams table, single-team data, team users and user data that the grids and
    /// handlers read.
    /// </summary>
    private CxTeamsScreenDataHelper m_Helper = new CxTeamsScreenDataHelper();
    private RadToolBarButton m_rtbNewTeam;
	private RadToolBarButton m_rtbAddUser2Team;
    private RadToolBarButton m_rtbAddUser;

	#endregion

	#region Private properties

	/// <summary>
	/// Kept in a hidden field so the selection survives postbacks; an empty value means no team is
	/// selected.
	/// </summary>
	private String m_SelectedTeamID
    {
        get { return hdnSelTeamID.Value; }
        set { hdnSelTeamID.Value = value; }
    }

    #endregion

    #region Event handlers

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Check user is allowed
        if (!PortalUser.IsAllowed2ManageUsers)
        {
            // Runs on every request, postbacks included, so a user without the right never reaches
            // any handler.
            throw new Exception(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_TEAMS"));
        }
    }

    protected override void customInitPage()
    {
        // Set teams grid
        TeamsGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";
        // The grid raises NeedDataSource whenever it needs data, including after each Rebind call
        // below.
        TeamsGrid.NeedDataSource += new GridNeedDataSourceEventHandler(TeamsGrid_NeedDataSource);

        m_rtbNewTeam = new RadToolBarButton();
        m_rtbNewTeam.ImageUrl = k_CreateNewTeamImage;
        m_rtbNewTeam.Value = k_AddTeamValue;
        TeamsGrid.AddToobarItemAt(m_rtbNewTeam, 0);

        TeamsGrid.PreRender += new EventHandler(TeamsGrid_PreRender);
        
        // Set user grid
        UsersGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";

		m_rtbAddUser2Team = new RadToolBarButton();
		m_rtbAddUser2Team.ImageUrl = k_CreateNewTeamImage;
		m_rtbAddUser2Team.Value = k_AddUser2TeamValue;

		m_rtbAddUser = new RadToolBarButton();
        m_rtbAddUser.ImageUrl = k_CreateNewTeamImage;
        m_rtbAddUser.Value = k_AddUserValue;

		// Index order puts the add-to-team button first and the create-user button second.
		UsersGrid.AddToobarItemAt(m_rtbAddUser2Team, 0);
		UsersGrid.AddToobarItemAt(m_rtbAddUser, 1);

		UsersGrid.NeedDataSource += new GridNeedDataSourceEventHandler(UsersGrid_NeedDataSource);
        UsersGrid.PreRender += new EventHandler(UsersGrid_PreRender);
        UsersGrid.ItemCommand += new GridCommandEventHandler(UsersGrid_ItemCommand);
    }

	protected void TeamsGrid_DeleteCommand(object sender, GridCommandEventArgs e)
	{
        // Get team guid
		String teamID = (e.Item as GridDataItem).GetDataKeyValue(CxTeamsScreenDataHelper.TeamsTableSchema.TeamIDColumn).ToString();

        // Delete team
        CxWSBasicRepsonse response = m_DataGate.DeleteTeam(ApplicationSessionID, teamID);

		// A failed delete is only logged; the rebind still runs and simply shows the team again.
		if (!response.IsSuccesfull)
        {
			CxLogger.LogError(string.Format("DeleteTeam failed: {0}", response.ErrorMessage));
		}

		// Rebind the grid
		TeamsGrid.Rebind();
	}

    /// <summary>
    /// Acts only when a team is selected and the page validators passed.
    /// </summary>
    protected void btnUpdate_Click(Object sender, System.EventArgs e)
    {
        if (!String.IsNullOrEmpty(m_SelectedTeamID) && IsValid)
        {
            TeamData selectedTeamData = m_Helper.GetTeamData(m_SelectedTeamID);

            // The comparison ignores case, so changing only letter case, such as "qa" to "QA",
            // never calls RenameTeam.
            if (!selectedTeamData.Team.GroupName.Equals(txtTeamName.Text, StringComparison.OrdinalIgnoreCase))
            {
                // Call to web service to rename the team
                CxWSBasicRepsonse resp = m_DataGate.RenameTeam(ApplicationSessionID, hdnSelTeamID.Value, txtTeamName.Text);

                if (!resp.IsSuccesfull)
                {
                    // The failure is logged and the grid is still rebound, so the old name stays
                    // visible.
                    CxLogger.LogError("this.m_DataGate.RenameTeam failed");
                }

                TeamsGrid.Rebind();
            }
        }
    }
	
	protected void btnTeamDetail_Click (object sender, System.EventArgs e )
	{
	}

	#endregion

	#region Protected methods

    /// <summary>
    /// Dereferences the toolbar buttons created in customInitPage, so it must run after that method
    /// or the fields are null.
    /// </summary>
    protected override void bindlabels()
    {
        lblTeamName.InnerHtml = this.GetTermFromResource("TEAM_NAME");
        this.lblScreenTitle.InnerText = this.GetTermFromResource("TEAMS_MANAGEMENT");
        this.lblNoRecord.InnerText = this.GetTermFromResource("NO_RECORD_SELECTED");
        m_rtbNewTeam.Text = GetTermFromResource("CREATE_NEW_TEAM");
		m_rtbAddUser2Team.Text = this.GetTermFromResource(k_AddUser2TeamValue);
        m_rtbNewTeam.ToolTip = this.GetTermFromResource("CREATE_NEW_TEAM_TOOLTIP");
		m_rtbAddUser2Team.ToolTip = this.GetTermFromResource("ADD_USER_2_TEAM_TOOLTIP");
        m_rtbAddUser.Text = this.GetTermFromResource("CREATE_NEW_USER");
        m_rtbAddUser.ToolTip = this.GetTermFromResource("CREATE_NEW_USER_TOOLTIP");
        btnUpdate.Text = this.GetTermFromResource("EDIT");
        btnCancel.Text = this.GetTermFromResource("CANCEL");
        TeamsGrid.Columns.FindByUniqueName(CxTeamsScreenDataHelper.TeamsTableSchema.TeamNameColumn).HeaderText
            = this.GetTermFromResource("TEAM_NAME");
		TeamsGrid.Columns.FindByUniqueName(CxTeamsScreenDataHelper.TeamsTableSchema.SPColumn).HeaderText
			= this.GetTermFromResource("SERVICE_PROVIDER");
        TeamsGrid.Columns.FindByUniqueName(CxTeamsScreenDataHelper.TeamsTableSchema.CompanyColumn).HeaderText
			= this.GetTermFromResource("COMPANY");
        UsersGrid.Columns.FindByUniqueName("Email").HeaderText
            = this.GetTermFromResource("EMAIL");
        UsersGrid.Columns.FindByUniqueName("Fullname").HeaderText
            = this.GetTermFromResource("FULL_NAME");
        UsersGrid.Columns.FindByUniqueName("Role").HeaderText
            = this.GetTermFromResource("ROLE");
        rqfTeamName.ErrorMessage
            = this.GetTermFromResource("REQUIRED_FIELD");
        reTeamName.ErrorMessage
            = this.GetTermFromResource("INVALID_TEAM_NAME");
        // Tab 0 is the users tab and tab 1 the details tab; the strip must have at least two tabs.
        UserTabStrip.Tabs[0].Text
            = this.GetTermFromResource("TEAM_USERS");
        UserTabStrip.Tabs[1].Text
            = this.GetTermFromResource("TEAM_DETAILS");
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Shows either the details panel or the "no record" panel, never both.
    /// </summary>
    private void fillTeamDetailsForm(bool i_Visible)
    {
        pnlDetails.Visible = i_Visible;
        pnlNoRecord.Visible = !i_Visible;
        
        if (i_Visible)
        {
            TeamData selectedTeamData = m_Helper.GetTeamData(m_SelectedTeamID);
			
            txtTeamName.Text = selectedTeamData.Team.GroupName;
            // Disables the box through an HTML attribute, so it starts read-only each time the
            // form is filled.
            txtTeamName.Attributes["disabled"] = "disabled";
            btnUpdate.Text = GetTermFromResource("EDIT");

			// Rebinding here makes UsersGrid fetch the users of the team just selected.
			UsersGrid.Rebind();
        }
    }

	#endregion

    #region Private event Handlers

    /// <summary>
    /// A redirect selection must be applied before the loop so the loop matches the passed team and
    /// the grid is already on its page.
    /// </summary>
    private void TeamsGrid_PreRender(object sender, System.EventArgs e)
    {
		bool teamSelected = false;

        if (redirectedFromManagementPage())
        {
            selectPassedTeam();
        }

		foreach (GridDataItem dataItem in (sender as CxGrid).Items)
		{
            // Only the first row whose key string equals the selected ID exactly is marked. A
            // selected team on another page leaves teamSelected false, which hides the details.
            if (!teamSelected && dataItem.GetDataKeyValue( CxTeamsScreenDataHelper.TeamsTableSchema.TeamIDColumn).ToString() == m_SelectedTeamID)
            {
                dataItem.Selected = true;
                teamSelected = true;
            }
            
            HtmlImage img = dataItem.FindControl("imgDelete") as HtmlImage;
            if (img != null)
            {
                img.Attributes["title"] = GetTermFromResource("DELETE_TEAM_TOOLTIP");
            }
		}

        // Called on every render, so the details panel always reflects whether the selected team
        // is on the current page.
        fillTeamDetailsForm(teamSelected);
    }

    /// <summary>
    /// Each row must contain the three named controls; the casts are dereferenced without a null
    /// check.
    /// </summary>
    private void UsersGrid_PreRender(object sender, System.EventArgs e)
    {
		foreach (GridDataItem dataItem in UsersGrid.Items)
		{
			(dataItem.FindControl("_imgDel") as HtmlImage).Attributes["title"] = this.GetTermFromResource("REMOVE_USER_FROM_TEAM_TOOLTIP");
			(dataItem.FindControl("_lnkUser") as global::System.Web.UI.HtmlControls.HtmlAnchor).HRef += dataItem.GetDataKeyValue("UserID").ToString();
			(dataItem.FindControl("_imgUser") as HtmlImage).Attributes["title"] = this.GetTermFromResource("GOTO_USER_DETAILS_TOOLTIP");
		}
    }

    private void UsersGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        (sender as CxGrid).DataSource = m_Helper.GetTeamUsers(m_SelectedTeamID);
    }
	
	private void TeamsGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        (sender as CxGrid).DataSource = m_Helper.GetAllTeams();
    }

    /// <summary>
    /// True only on a first, non-postback request that has a referrer and a non-empty id parameter.
    /// The referrer path must also contain one of the two page names, in any case; for example
    /// "/Portal/companymanagement.aspx" matches.
    /// </summary>
    private bool redirectedFromManagementPage()
    {
        // If first time in page and was redirected with a valid team id from the companies / SP manage page
        if (!this.IsPostBack
            && Request.UrlReferrer != null
            && !String.IsNullOrEmpty(Request.QueryString[k_TeamIDQueryStringParameter]))
        {
            if (Request.UrlReferrer.AbsolutePath.IndexOf("CompanyManagement.aspx", StringComparison.OrdinalIgnoreCase) > -1
                || Request.UrlReferrer.AbsolutePath.IndexOf("SPManagement.aspx", StringComparison.OrdinalIgnoreCase) > -1)
            {
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// Sets the selection from the query string and moves TeamsGrid to the page holding that team.
    /// </summary>
    private void selectPassedTeam()
    {
        // If guid passed in query string parameter then select this team
        if (!String.IsNullOrEmpty(Request.QueryString[k_TeamIDQueryStringParameter]))
        {
            try
            {
                // Parsing as a Guid rejects malformed ids and stores the value in the standard
                // hyphenated form.
                m_SelectedTeamID = new Guid(Request.QueryString[k_TeamIDQueryStringParameter]).ToString();
            }
            catch
            {
                // An unparsable id is logged, the selection is cleared and no paging happens.
                CxLogger.LogError(String.Format("Invalid team id {0}", Request.QueryString[k_TeamIDQueryStringParameter]));
                
                m_SelectedTeamID = String.Empty;
                
                return;
            }
        }
        else
        {
            m_SelectedTeamID = String.Empty;

            return;
        }

        // To select a team first calculate at which page is the row located
        DataTable teamsTable = TeamsGrid.DataSource as DataTable;
        // Rows are counted in team-name order, so i becomes the team's zero-based position by
        // name.
        teamsTable.DefaultView.Sort = CxTeamsScreenDataHelper.TeamsTableSchema.TeamNameColumn;
        
        int i = 0;
        
        foreach (DataRowView rowView in teamsTable.DefaultView)
        {
            if (rowView[CxTeamsScreenDataHelper.TeamsTableSchema.TeamIDColumn].ToString().Equals(m_SelectedTeamID, StringComparison.OrdinalIgnoreCase))
            {
                break;
            }
            
            i++;
        }
        
        int pageSize = TeamsGrid.PageSize;
        
        // Integer division gives the zero-based page; with a page size of 10, position 23 gives
        // page 2, the third page.
        int newPageNum = i / pageSize;
        
        // Move to that page
        if (TeamsGrid.CurrentPageIndex != newPageNum)
        {
            TeamsGrid.CurrentPageIndex = newPageNum;
            TeamsGrid.Rebind();
        }
    }

	/// <summary>
	/// Handles the row's remove action by taking the selected team out of that user's group list.
	/// </summary>
	private void UsersGrid_ItemCommand(object sender, GridCommandEventArgs e)
	{
		if (e.CommandName == "Delete")
		{

			String userID = (e.Item as GridDataItem).GetDataKeyValue("UserID").ToString();

			// The data key is parsed as a long; a non-numeric key would throw here.
			UserData existingUserData = m_Helper.GetUserData(long.Parse(userID));

			List<Group> existingGroupList = new List<Group>(existingUserData.GroupList);

			// Matches the group whose Guid equals the selected team ID, ignoring case.
			Group deletedGroup = existingGroupList.Find(i_Group => i_Group.Guid.Equals(hdnSelTeamID.Value, StringComparison.OrdinalIgnoreCase));

			// A separate copy is edited so the user's original list stays unchanged while the new
			// one is built.
			List<Group> newGroupList = new List<Group>(existingUserData.GroupList);
			
			newGroupList.Remove(deletedGroup);

			// Sends the removed group, the remaining groups and the user's unchanged role data in
			// one update.
			CxWSBasicRepsonse result = m_DataGate.UpdateUserGroups(ApplicationSessionID, long.Parse(userID), new Group[] { deletedGroup }, newGroupList.ToArray(), existingUserData.RoleData);

			if (!result.IsSuccesfull)
			{
				// A failed update is only logged; the rebind still runs and shows the user again.
				CxLogger.LogError(string.Format("UpdateUserGroups failed: {0}", result.ErrorMessage));
			}

			UsersGrid.Rebind();
		}
	}

	#endregion
}
