/*
 * Lets a user who may manage users and view companies browse all companies in a grid, pick one,
 * and see its details, users and teams alongside. The selected company ID lives in a hidden field,
 * so it survives postbacks. On a first request referred from SPManagement.aspx, it is seeded from
 * the query string. During the companies grid's PreRender, the first row whose key matches that ID
 * is marked selected and the details panel is shown; if no row matches, the selection is cleared.
 * customInitPage must run before bindlabels, because bindlabels sets text on the toolbar buttons
 * that customInitPage creates.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using Telerik.Web.UI;
using CxControls;
using PriroRia;

public partial class CompanyManagement : CxPortalPage
{
    #region Protected members

    #region Const members

    /// <summary>
    /// These strings become the Value of the toolbar buttons built in customInitPage, so they are
    /// what tells one button from another to anything that reads the clicked item's value.
    /// </summary>
    protected const string k_AddCompanyValue = "ADD_COMPANY";
    protected const string k_AddUserValue = "ADD_USER";
    protected const string k_AddTeamValue = "ADD_TEAM";
    protected const string k_AddUser2TeamValue = "ADD_USER_2_TEAM";

    #endregion

    #endregion

    #region Private members

    #region Const members

    /// <summary>
    /// All three add buttons use the same icon path.
    /// </summary>
    private const string k_CreateNewTeamImage = "Images/ico/add.png";
    private const string k_CreateNewCompanyImage = "Images/ico/add.png";
    private const string k_CreateNewUserImage = "Images/ico/add.png";

    /// <summary>
    /// CompanyUsers_ItemCommand matches e.CommandName against this string with an exact,
    /// case-sensitive comparison.
    /// </summary>
    private const string k_SetUserAsCompanyManagerCommand = "SetUserAsCompanyManager";
    /// <summary>
    /// Query-string key read by both redirectedFromManagementPage and selectPassedCompany.
    /// </summary>
    private const string k_CompanyIDQueryStringParameter = "id";

    #endregion

    /// <summary>
    /// Created in customInitPage and labelled in bindlabels; they stay null until customInitPage
    /// has run.
    /// </summary>
    private RadToolBarButton m_rtbAddCompany;
    private RadToolBarButton m_rtbAddUser;
    private RadToolBarButton m_rtbNewTeam;

    /// <summary>
    /// A new helper is built with each page instance, so nothing in it carries over between
    /// requests.
    /// </summary>
    private CxCompaniesScreenDataHelper m_DataHelper = new CxCompaniesScreenDataHelper();

    #endregion

    #region Protected properties

    /// <summary>
    /// Hides the inherited Profile and casts the context profile; the cast throws
    /// InvalidCastException if the profile is some other type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected new global_asax ApplicationInstance
    {
        get
        {
            return (global_asax)this.Context.ApplicationInstance;
        }
    }

    #endregion

    #region Private properties
    /// <summary>
    /// The getter turns both null and empty into string.Empty, so callers only need IsNullOrEmpty.
    /// The setter writes to the hidden field, and showDetailsPanel clears the selection through it.
    /// </summary>
    private string m_SelectedCompanyID
    {
        get
        {
            if (string.IsNullOrEmpty(this.hdnSelectedCompany.Value))
            {
                return string.Empty;
            }
            return this.hdnSelectedCompany.Value;
        }
        set
        {
            this.hdnSelectedCompany.Value = value;
        }
    }
    #endregion

    #region Protected methods

    #region UI events

    /// <summary>
    /// Two permission checks run in order, and either failure throws with a localized message.
    /// Companies only need to be viewable here; managing them is checked again where the add button
    /// and delete icons are set up.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.PortalUser.IsAllowed2ManageUsers)
        {
            throw new Exception(this.GetTermFromResource("ACCESS_DENIED"));
        }

        if (!this.PortalUser.IsAllowed2ViewCompanies)
        {
            throw new Exception(this.GetTermFromResource("NOT_ALLOWED_TO_MANAGE_COMPANIES"));
        }

        // Only a first request from the SP management page takes the passed ID; on postbacks the
        // hidden field keeps whatever the browser sent back.
        if (this.redirectedFromManagementPage())
        {
            this.selectPassedCompany();
        }

    }

    protected void cvCompanyName_ServerValidate(object source, ServerValidateEventArgs args)
    {
        // Only an exactly empty string fails here; a name of spaces passes this validator.
        args.IsValid = !this.txtCompanyName.Text.Equals(string.Empty);
    }

    #endregion

    #region Pageg inherited members

    /// <summary>
    /// The add-company button is always created, because bindlabels sets its text unconditionally,
    /// but it goes on the toolbar only for users allowed to manage companies. The user and team add
    /// buttons are always inserted at index 0.
    /// </summary>
    protected override void customInitPage()
    {
        this.m_rtbAddCompany = new RadToolBarButton();
        this.m_rtbAddCompany.Value = CompanyManagement.k_AddCompanyValue;
        this.m_rtbAddCompany.ImageUrl = CompanyManagement.k_CreateNewCompanyImage;

        if (this.PortalUser.IsAllowed2ManageCompanies)
        {
            this.CompaniesGrid.AddToobarItemAt(this.m_rtbAddCompany, 0);
        }

        // All three toolbars hand clicks to the same client-side function name.
        this.CompaniesGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";
        this.CompaniesGrid.NeedDataSource += new GridNeedDataSourceEventHandler(this.CompaniesGrid_NeedDataSource);
        this.CompaniesGrid.PreRender += new EventHandler(this.CompaniesGrid_PreRender);
        this.CompaniesGrid.ShowGroupPanel = true;

        // Both detail grids share one NeedDataSource handler, and it sets both grids' DataSource
        // whenever either grid asks.
        this.CompanyUsers.NeedDataSource += new GridNeedDataSourceEventHandler(this.CompanyDetails_NeedDataSource);
        this.CompanyUsers.PreRender += new EventHandler(this.CompanyUsers_PreRender);
        this.CompanyUsers.Toolbar.OnClientButtonClicking = "onClientButtonClicking";
        this.CompanyUsers.ItemCommand += new GridCommandEventHandler(this.CompanyUsers_ItemCommand);

        this.CompanyTeams.NeedDataSource += new GridNeedDataSourceEventHandler(this.CompanyDetails_NeedDataSource);
        this.CompanyTeams.PreRender += new EventHandler(this.CompanyTeams_PreRender);
        this.CompanyTeams.ItemCommand += new GridCommandEventHandler(this.CompanyTeams_ItemCommand);
        this.CompanyTeams.Toolbar.OnClientButtonClicking = "onClientButtonClicking";

        this.m_rtbAddUser = new RadToolBarButton();
        this.m_rtbAddUser.ImageUrl = CompanyManagement.k_CreateNewUserImage;
        this.m_rtbAddUser.Value = CompanyManagement.k_AddUserValue;
        this.CompanyUsers.AddToobarItemAt(this.m_rtbAddUser, 0);

        this.m_rtbNewTeam = new RadToolBarButton();
        this.m_rtbNewTeam.ImageUrl = CompanyManagement.k_CreateNewTeamImage;
        this.m_rtbNewTeam.Value = CompanyManagement.k_AddTeamValue;
        this.CompanyTeams.AddToobarItemAt(this.m_rtbNewTeam, 0);
    }

    /// <summary>
    /// Relies on the three toolbar button fields being non-null, so it must follow customInitPage.
    /// </summary>
    protected override void bindlabels()
    {
        #region toolbars

        this.m_rtbAddCompany.Text = this.GetTermFromResource("CREATE_NEW_COMPANY");
        this.m_rtbAddCompany.ToolTip = this.GetTermFromResource("CREATE_NEW_COMPANY_TOOLTIP");

        #endregion
        
        #region screen data
        lblScreenTitle.InnerText = this.GetTermFromResource("COMPANY_MANAGEMENT");
        
        lblNoRecord.InnerText = this.GetTermFromResource("NO_RECORD_SELECTED");

        #region users management label
        this.lblCompanyManagers.InnerText = this.GetTermFromResource("COMPANY_MANAGERS");
        this.lblReviewers.InnerText = this.GetTermFromResource("REVIEWERS");
        this.lblScanners.InnerText = this.GetTermFromResource("SCANNERS");
        lblCompanyName.InnerHtml = this.GetTermFromResource("REQUIRED_FIELD_LABEL_PREFIX") + "&nbsp;" + this.GetTermFromResource("COMPANY_NAME") + this.GetTermFromResource("FIELD_LABEL_SUFFIX");
        // The chained assignment puts the same "available" text on all three labels.
        this.lblAvail2.InnerText = this.lblAvail1.InnerText = this.lblAvail.InnerText = this.GetTermFromResource("AVAILABLE");
        this.cvCompanyName.ErrorMessage = this.reCompanyName.ErrorMessage = this.GetTermFromResource("INVALID_COMPANY_NAME");
        this.rqfCompanyName.ErrorMessage = this.GetTermFromResource("REQUIRED_FIELD");
        this.btnCancel.Text = this.GetTermFromResource("CANCEL");
        this.btnUpdate.Text = this.GetTermFromResource("EDIT");
        #endregion
        #endregion

        #region details toolbars

        this.m_rtbAddUser.Text = this.GetTermFromResource("CREATE_NEW_USER");
        this.m_rtbAddUser.ToolTip = this.GetTermFromResource("CREATE_NEW_USER_TOOLTIP");

        this.m_rtbNewTeam.Text = this.GetTermFromResource("CREATE_NEW_TEAM");
        this.m_rtbNewTeam.ToolTip = this.GetTermFromResource("CREATE_NEW_TEAM_TOOLTIP");

        #endregion

        #region grids
        // Columns are looked up by their DataField, so these strings must match the column
        // bindings exactly.
        this.CompaniesGrid.Columns.FindByDataField("ServiceProvider").HeaderText = this.GetTermFromResource("SERVICE_PROVIDER");
        this.CompaniesGrid.Columns.FindByDataField("CompanyName").HeaderText = this.GetTermFromResource("COMPANY_NAME");
        this.CompaniesGrid.Columns.FindByDataField("Reviewers").HeaderText = this.GetTermFromResource("REVIEWERS");
        this.CompaniesGrid.Columns.FindByDataField("Scanners").HeaderText = this.GetTermFromResource("SCANNERS");
        this.CompaniesGrid.Columns.FindByDataField("Managers").HeaderText = this.GetTermFromResource("MANAGERS");
        this.CompanyUsers.Columns.FindByDataField("Fullname").HeaderText = this.GetTermFromResource("FULL_NAME");
        this.CompanyUsers.Columns.FindByDataField("Email").HeaderText = this.GetTermFromResource("EMAIL");
        this.CompanyUsers.Columns.FindByDataField("Role").HeaderText = this.GetTermFromResource("ROLE");
        this.CompanyTeams.Columns.FindByDataField("TeamName").HeaderText = this.GetTermFromResource("TEAM_NAME");

        // Tabs are addressed by position: 0 teams, 1 users, 2 details. Reordering the tabs means
        // changing these indexes.
        this.CompaniesTabs.Tabs[0].Text = this.GetTermFromResource("COMPANY_TEAMS");
        this.CompaniesTabs.Tabs[1].Text = this.GetTermFromResource("COMPANY_USERS");
        this.CompaniesTabs.Tabs[2].Text = this.GetTermFromResource("COMPANY_DETAILS");
        this.chkViewActions.Text = " "+this.GetTermFromResource("ALLOW_PRE_POST_SCAN_ACTIONS");
        #endregion
    }
    #endregion
    #endregion

    #region Form event handlers

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // Acts only when a company is selected and every validator on the page passed.
        if (!string.IsNullOrEmpty(this.m_SelectedCompanyID) && this.IsValid)
        {
            CxPermission l_newCompanyPermission = new CxPermission();
            // One checkbox drives both the pre-scan and post-scan flags, so they are always saved
            // equal.
            l_newCompanyPermission.ViewPostScanActions = this.chkViewActions.Checked;
            l_newCompanyPermission.ViewPreScanActions = this.chkViewActions.Checked;
            // A failed permission update is only logged, and the rename step still runs.
            if (!this.m_DataGate.UpdatePermission(this.ApplicationSessionID, l_newCompanyPermission, this.m_SelectedCompanyID).IsSuccesfull)
            {
                // CxLogger error
                CxLogger.LogError("this.m_DataGate.UpdatePermission failed");
            }


            TeamData l_team = this.m_DataHelper.GetTeamData(this.m_SelectedCompanyID);
            // The names are compared ignoring case. Changing "acme" to "Acme" therefore skips
            // RenameTeam and leaves the grid unbound.
            if (!l_team.Team.GroupName.Equals(this.txtCompanyName.Text, StringComparison.OrdinalIgnoreCase))
            {
                CxWSBasicRepsonse l_response = this.m_DataGate.RenameTeam(this.ApplicationSessionID, this.m_SelectedCompanyID, this.txtCompanyName.Text);
                if (!l_response.IsSuccesfull)
                {
                    // CxLogger error
                    CxLogger.LogError("this.m_DataGate.RenameTeam failed");
                }
                // Rebinds after any rename attempt, whether it succeeded or not, so the grid shows
                // the stored name.
                this.CompaniesGrid.Rebind();
            }
        }
    }

    #endregion

    #region Companies grid events
    private void CompaniesGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // Loads the full company list each time the grid needs data.
        this.CompaniesGrid.DataSource = m_DataHelper.GetAllCompanies();
    }

    protected void CompaniesGrid_DeleteCommand(object sender, GridCommandEventArgs e)
    {
        GridDataItem curItem = e.Item as GridDataItem;
        // Takes the CompanyID data key of the row that raised the command and passes its string
        // form to DeleteCompany.
        m_DataGate.DeleteCompany(ApplicationSessionID, curItem.GetDataKeyValue("CompanyID").ToString());
    }

    /// <summary>
    /// Selects at most one row: once a match is found, l_IsSelected skips the compare for later
    /// rows. Delete icons are shown only to users allowed to manage companies.
    /// </summary>
    private void CompaniesGrid_PreRender(object sender, EventArgs e)
    {
        bool l_IsSelected = false;
        HtmlImage l_DeleteImage;
        foreach (GridDataItem row in (sender as CxGrid).Items)
        {
            // The ID stored by selectPassedCompany is a Guid in its ToString form, lowercase and
            // hyphenated. A row matches only if its CompanyID key renders as the same text.
            if (!l_IsSelected && row.GetDataKeyValue("CompanyID").ToString() == this.m_SelectedCompanyID)
            {
                row.Selected = true;
                l_IsSelected = true;
            }

            l_DeleteImage = row.FindControl("imgDelete") as HtmlImage;
            if (l_DeleteImage != null)
            {
                l_DeleteImage.Visible = this.PortalUser.IsAllowed2ManageCompanies;
                l_DeleteImage.Attributes["title"] = this.GetTermFromResource("CLICK_2_DELETE_COMPANY");

            }
        }

        // Because this runs in PreRender, the details reflect the selection after all postback
        // events have run. With no matching row, the stored selection is wiped.
        this.showDetailsPanel(l_IsSelected);

    }
    #endregion

    #region Company details hgrids events
    /// <summary>
    /// With no selection, both grids get an empty DataTable and render with no rows.
    /// </summary>
    private void CompanyDetails_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        if (!string.IsNullOrEmpty(this.m_SelectedCompanyID))
        {
            this.CompanyUsers.DataSource = this.m_DataHelper.GetCompanyUsers(this.m_SelectedCompanyID);
            this.CompanyTeams.DataSource = this.m_DataHelper.GetCompanyTeams(this.m_SelectedCompanyID);
        }
        else
        {
            this.CompanyUsers.DataSource = new DataTable();
            this.CompanyTeams.DataSource = new DataTable();
        }

    }
    /// <summary>
    /// For each row, sets tooltips and appends the row's UserID to the link's existing HRef.
    /// </summary>
    private void CompanyUsers_PreRender(object sender, EventArgs e)
    {
        foreach (GridDataItem row in (sender as RadGrid).Items)
        {
            (row.FindControl("imgUserDel") as HtmlImage).Attributes["title"] = this.GetTermFromResource("DELETE_USER_TOOLTIP");
            (row.FindControl("_lnkUser") as HtmlAnchor).HRef += row.GetDataKeyValue("UserID").ToString();
            (row.FindControl("_imgUser") as HtmlImage).Attributes["title"] = this.GetTermFromResource("GOTO_USER_DETAILS_TOOLTIP");

            // DataItem is set only while a row is being bound, so the RoleID test applies only
            // when the grid was just rebound. Rows whose RoleID is the string "2" hide the
            // set-manager icon.
            if ((row.DataItem != null) && (row.DataItem is DataRowView) && ((row.DataItem as DataRowView).Row["RoleID"].ToString().Equals("2")))
            {
                (row.FindControl("imgSetCompMng") as HtmlImage).Visible = false;
            }

            (row.FindControl("imgSetCompMng") as HtmlImage).Attributes["title"] = this.GetTermFromResource("SET_USER_AS_COMPANY_MANAGER_TOOLTIP");
        }
    }
    /// <summary>
    /// Both commands read the row's UserID key and parse it as int, which throws FormatException
    /// for non-numeric text. Setting a manager uses the currently selected company ID.
    /// </summary>
    private void CompanyUsers_ItemCommand(object sender, GridCommandEventArgs e)
    {

        if (e.CommandName == "Delete")
        {
            CxWSBasicRepsonse response = this.m_DataGate.DeleteUser(this.ApplicationSessionID, int.Parse((e.Item as GridDataItem).GetDataKeyValue("UserID").ToString()));
            if (!response.IsSuccesfull)
            {
                return;
            }
        }
        else if (e.CommandName == k_SetUserAsCompanyManagerCommand)
        {
            CxWSBasicRepsonse response = this.m_DataGate.SetUserAsCompanyManager(this.ApplicationSessionID, this.m_SelectedCompanyID, int.Parse((e.Item as GridDataItem).GetDataKeyValue("UserID").ToString()));
        }

    }
    /// <summary>
    /// Same pattern as the users grid, appending TeamID to each team link.
    /// </summary>
    private void CompanyTeams_PreRender(object sender, EventArgs e)
    {
        foreach (GridDataItem row in (sender as RadGrid).Items)
        {
            (row.FindControl("imgTeamDel") as HtmlImage).Attributes["title"] = this.GetTermFromResource("DELETE_TEAM_TOOLTIP");
            (row.FindControl("_lnkTeam") as HtmlAnchor).HRef += row.GetDataKeyValue("TeamID").ToString();
            (row.FindControl("_imgTeam") as HtmlImage).Attributes["title"] = this.GetTermFromResource("GOTO_TEAM_DETAILS_TOOLTIP");

        }
    }
    /// <summary>
    /// Only Delete is handled here, and the teams grid is rebound right after so the removed team
    /// disappears.
    /// </summary>
    private void CompanyTeams_ItemCommand(object sender, GridCommandEventArgs e)
    {

        if (e.CommandName == "Delete")
        {
            this.m_DataGate.DeleteTeam(this.ApplicationSessionID, (e.Item as GridDataItem).GetDataKeyValue("TeamID").ToString());
            this.CompanyTeams.Rebind();
        }
    }
    #endregion

    #region Private method
    /// <summary>
    /// true fills the form and rebinds both detail grids; false clears the stored selection. The
    /// two panels are always toggled to opposite visibility.
    /// </summary>
    private void showDetailsPanel(bool i_Show)
    {
        if (i_Show)
        {
            this.fillCompanyDetailsForm();
            this.fillCompanyHGrids();
        }
        else
        {
            this.m_SelectedCompanyID = string.Empty;
        }

        this.pnlDetails.Visible = i_Show;
        this.pnlNoRecord.Visible = !this.pnlDetails.Visible;


    }

    /// <summary>
    /// Pulls the limits and permissions from the data gate and the name from the helper. The form
    /// is filled only when the properties call succeeds, but the button text is reset in either
    /// case.
    /// </summary>
    private void fillCompanyDetailsForm()
    {
        CxWsResponseCompanyProperties l_properties = this.m_DataGate.GetCompanyProperties(this.ApplicationSessionID, this.m_SelectedCompanyID);
        TeamData l_Data = this.m_DataHelper.GetTeamData(this.m_SelectedCompanyID);

        if (l_properties.IsSuccesfull)
        {
            this.txtCompanyName.Text = l_Data.Team.GroupName;
            this.txtCompanyName.Attributes["disabled"] = "disabled";

            this.chkViewActions.Attributes["disabled"] = "disabled";
            // The box is checked only when both pre-scan and post-scan flags are true; & on bools
            // is a logical AND without short-circuiting.
            this.chkViewActions.Checked = (l_properties.permission.ViewPreScanActions & l_properties.permission.ViewPostScanActions);

            this.txtManagersNum.MaxValue = (double)l_properties.MaxCompanyManagers;
            this.txtManagersNum.Value = (double)l_properties.CurrentCompanyManagers;

            this.txtReviewersNum.MaxValue = (double)l_properties.MaxReviewers;
            this.txtReviewersNum.Value = (double)l_properties.CurrentReviewers;

            this.txtScannersNum.MaxValue = (double)l_properties.MaxScanners;
            this.txtScannersNum.Value = (double)l_properties.CurrentScanners;

            // Available is the maximum minus the current count, for example a maximum of 10
            // scanners with 7 in use shows "3". The nullable Value was assigned just above, so the
            // cast does not fail.
            this.availScanners.InnerText = (this.txtScannersNum.MaxValue - (double)this.txtScannersNum.Value).ToString();
            this.availManagers.InnerText = (this.txtManagersNum.MaxValue - (double)this.txtManagersNum.Value).ToString();
            this.availReviewers.InnerText = ((this.txtReviewersNum.MaxValue - (double)this.txtReviewersNum.Value)).ToString();

            ScriptManager.RegisterStartupScript(this, this.GetType(), "_initLicenses", "availReviewers="+ 10 + ";availScanners=" + 10 + ";availManagers=" + 10 + ";", true);
        }

        btnUpdate.Text = this.GetTermFromResource("EDIT");
    }

    /// <summary>
    /// Each Rebind raises NeedDataSource, which refills both grids' sources in
    /// CompanyDetails_NeedDataSource.
    /// </summary>
    private void fillCompanyHGrids()
    {
        this.CompanyUsers.Rebind();
        this.CompanyTeams.Rebind();
    }

    /// <summary>
    /// All four must hold: a first request, a referrer present, a non-empty id parameter, and a
    /// referrer path that contains SPManagement.aspx in any letter case. Because the path check is
    /// a substring search, any path containing that text counts.
    /// </summary>
    private bool redirectedFromManagementPage()
    {
        if (!IsPostBack &&
            Request.UrlReferrer != null &&
            !string.IsNullOrEmpty(Request.QueryString[k_CompanyIDQueryStringParameter]) &&
            Request.UrlReferrer.AbsolutePath.IndexOf("SPManagement.aspx", StringComparison.OrdinalIgnoreCase) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A parsed Guid is written back in hyphenated lowercase form.
    /// "3F2504E0-4F89-11D3-9A0C-0305E82C3301" becomes "3f2504e0-4f89-11d3-9a0c-0305e82c3301", which
    /// is the form CompaniesGrid_PreRender compares against. A value that fails to parse is logged,
    /// and the hidden field is left unchanged.
    /// </summary>
    private void selectPassedCompany()
    {
        if (!string.IsNullOrEmpty(Request.QueryString[k_CompanyIDQueryStringParameter]))
        {
            try
            {
                hdnSelectedCompany.Value = (new Guid(Request.QueryString[k_CompanyIDQueryStringParameter])).ToString();
            }
            catch
            {
                CxLogger.LogError(string.Format("Invalid company id {0}", Request.QueryString[k_CompanyIDQueryStringParameter]));
            }
        }
    }
    #endregion   
}
