/*
 * Serves a page that lists service providers in one grid. For the provider whose ID sits in a
 * hidden field, it also shows that provider's companies, teams and users in three tabbed grids,
 * plus an editable details form. Page_Load stops any request from a user lacking either of two
 * permissions, customInitPage wires toolbar buttons and grid events, and bindlabels fills all
 * visible text from resource terms. During rendering, SPsGrid_PreRender looks for the row that
 * matches the hidden-field ID; it then either fills the form and rebinds the three detail grids,
 * or hides the details and clears the selection. The detail grids share one data-source,
 * pre-render and item-command handler that branch on the sending grid, and each change goes
 * through m_DataGate with the application session ID.
 */
using CxControls;
using PriroRia;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

/// <summary>
/// IRequiresSessionState gives the page read and write access to session state; the chosen provider
/// is carried between requests in hdnSelectedSP, because page fields are rebuilt for every request.
/// </summary>
public class SpManagement : CxPortalPage, IRequiresSessionState
{
    #region [—] Fields [—]

    /// <summary>
    /// The new modifier hides an inherited member of the same name; this and the three constants
    /// below give each add button a distinct Value, while all four toolbars share one client click
    /// handler.
    /// </summary>
    protected new const string k_AddSPValue = "ADD_SP";
    protected const string k_AddCompanyValue = "ADD_COMPANY";
    protected const string k_AddUserValue = "ADD_USER";
    protected const string k_AddTeamValue = "ADD_TEAM";
    protected const string k_AddUser2TeamValue = "ADD_USER_2_TEAM";
    /// <summary>
    /// Command name that Grid_ItemCommand matches for SPUsers rows; it has to equal the command the
    /// row control raises.
    /// </summary>
    private const string k_SetUserAsSpManagerCommand = "SetUserAsSPManager";
    /// <summary>
    /// All four add buttons use the same icon path.
    /// </summary>
    private const string k_CreateNewSPImage = "Images/ico/add.png";
    private const string k_CreateNewCompanyImage = "Images/ico/add.png";
    private const string k_CreateNewUserImage = "Images/ico/add.png";
    private const string k_CreateNewTeamImage = "Images/ico/add.png";
    #endregion

    #region [—] Controls [—]

    protected RadScriptBlock radScrBlck1;
    protected RadAjaxLoadingPanel pnlLoading;
    protected RadAjaxManager PageAjaxManager;
    protected HtmlGenericControl lblScreenTitle;
    protected CxGrid SPsGrid;
    protected HiddenField hdnSelectedSP;
    protected Button btnSPDetails;
    protected RadTabStrip SPsTabs;
    protected CxGrid SPCompanies;
    protected RadPageView pvSPCompanies;
    protected CxGrid SPTeams;
    protected RadPageView pvSPTeams;
    protected CxGrid SPUsers;
    protected RadPageView pvSPUsers;
    protected HtmlGenericControl lblSPName;
    protected TextBox txtSPName;
    protected RegularExpressionValidator reSPName;
    protected CustomValidator cvSPName;
    protected RequiredFieldValidator rqfSPName;
    protected HtmlGenericControl lblSPManagers;
    protected RadNumericTextBox txtSPManagersNum;
    protected HtmlGenericControl availSPManagers;
    protected HtmlGenericControl lblAvail;
    protected HtmlGenericControl lblCompanyManagers;
    protected RadNumericTextBox txtCompanyManagers;
    protected HtmlGenericControl availCompanyManagers;
    protected HtmlGenericControl lblAvail3;
    protected HtmlGenericControl lblReviewers;
    protected RadNumericTextBox txtReviewersNum;
    protected HtmlGenericControl availReviewers;
    protected HtmlGenericControl lblAvail2;
    protected HtmlGenericControl lblScanners;
    protected RadNumericTextBox txtScannersNum;
    protected HtmlGenericControl availScanners;
    protected HtmlGenericControl lblAvail1;
    protected RadButton btnUpdate;
    protected RadButton btnCancel;
    protected RadPageView pvSPDetails;
    protected RadMultiPage mpSPDetails;
    protected Panel pnlDetails;
    protected HtmlGenericControl lblNoRecord;
    protected HtmlGenericControl pnlNoRecord;
    protected Panel pnlWrapper;
    #endregion

    #region [—] Members [—]

    private RadToolBarButton m_rtbAddSP;
    private RadToolBarButton m_rtbAddCompany;
    private RadToolBarButton m_rtbAddUser;
    private RadToolBarButton m_rtbNewTeam;
    /// <summary>
    /// Reads provider lists, team data and detail rows; each page object creates its own instance,
    /// so no request shares it with another.
    /// </summary>
    private CxSPScreenDataHelper m_DataHelper = new CxSPScreenDataHelper();
    #endregion

    #region [—] Properties [—]

    /// <summary>
    /// Casts the current context's profile, so the cast throws InvalidCastException if the profile
    /// is of another type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected global_asax ApplicationInstance
    {
        get
        {
            return ((global_asax)(this.Context.ApplicationInstance));
        }
    }
    /// <summary>
    /// Returns the posted hdnSelectedSP value, or an empty string when the field is null or empty,
    /// so callers only need an IsNullOrEmpty test.
    /// </summary>
    private string m_SelectedSPID
    {
        get 
        {
            if (string.IsNullOrEmpty(this.hdnSelectedSP.Value))
            {
                return string.Empty;            
            }
            return this.hdnSelectedSP.Value;
        }
        // The setter ignores the assigned value and always clears the hidden field, so any
        // assignment deselects the provider.
        set { this.hdnSelectedSP.Value = string.Empty; }
    }

    #endregion

    #region [—] Events [—]

    #region [-] Page_Load [-]

    /// <summary>
    /// Both checks must pass: a user who cannot manage users gets ACCESS_DENIED, and one who can
    /// but cannot view providers gets NOT_ALLOWED_TO_MANAGE_SPs; either throw stops the later
    /// lifecycle, including postback event handlers.
    /// </summary>
    protected void Page_Load(Object sender, EventArgs e)
    {
        //
        // Ensure permisions
        //
        if (!this.PortalUser.IsAllowed2ManageUsers)
        {
            throw new System.Exception(GetTermFromResource("ACCESS_DENIED"));
        }
        if (!this.PortalUser.IsAllowed2ViewSPs)
        {
            throw new System.Exception(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_SPs"));
        }
    }
    #endregion

    #region [-] SPName_ServerValidate [-]
    /// <summary>
    /// Passes when the name box holds any text at all; a name made only of spaces still passes
    /// here, leaving format checks to reSPName.
    /// </summary>
    protected void cvSPName_ServerValidate(object source, ServerValidateEventArgs args)
    {
        args.IsValid = !this.txtSPName.Text.Equals(string.Empty);
    }
    #endregion

    #region [-] customInitPage [-]

    /// <summary>
    /// Creates the four toolbar buttons whose text bindlabels later sets, so this must run before
    /// bindlabels.
    /// </summary>
    protected override void customInitPage()
    {
        // Toolbar
        this.m_rtbAddSP = new RadToolBarButton();
        // m_rtbAddSP is always created so bindlabels can label it, but it goes on the toolbar only
        // for users allowed to manage providers; others never see it.
        this.m_rtbAddSP.Value = SpManagement.k_AddSPValue;
        m_rtbAddSP.ImageUrl = SpManagement.k_CreateNewSPImage;
        if (this.PortalUser.IsAllowed2ManageSPs)
            this.SPsGrid.AddToobarItemAt(this.m_rtbAddSP, 0);
        this.SPsGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";

        // Grid
        this.SPsGrid.NeedDataSource += new GridNeedDataSourceEventHandler(SPsGrid_NeedDataSource);
        // SPsGrid_PreRender runs after the grid has its rows and decides whether the details area
        // is shown at all.
        this.SPsGrid.PreRender += new EventHandler(this.SPsGrid_PreRender);
        this.SPsGrid.ShowGroupPanel = true;

        // Serice Provider Details - Users
        this.SPUsers.NeedDataSource += new GridNeedDataSourceEventHandler(this.SPDetails_NeedDataSource);
        // All three detail grids share SPDetails_NeedDataSource, Grid_ItemCommand and
        // Grid_PreRender, which branch on sender, so adding another detail grid needs a branch in
        // each of them.
        this.SPUsers.ItemCommand += Grid_ItemCommand;
        this.SPUsers.PreRender += Grid_PreRender;
        this.SPUsers.Toolbar.OnClientButtonClicking = "onClientButtonClicking";

        // Service Provider Details - Teams
        this.SPTeams.NeedDataSource += new GridNeedDataSourceEventHandler(this.SPDetails_NeedDataSource);
        this.SPTeams.ItemCommand += Grid_ItemCommand;
        this.SPTeams.PreRender += Grid_PreRender;
        this.SPTeams.Toolbar.OnClientButtonClicking = "onClientButtonClicking";

        // Service Provider Details - Companies
        this.SPCompanies.NeedDataSource += new GridNeedDataSourceEventHandler(this.SPDetails_NeedDataSource);
        this.SPCompanies.PreRender += Grid_PreRender;
        this.SPCompanies.ItemCommand += Grid_ItemCommand;
        this.SPCompanies.Toolbar.OnClientButtonClicking = "onClientButtonClicking";

        // Add creation buttons
        this.m_rtbAddCompany = new RadToolBarButton();
        this.m_rtbAddCompany.Value = SpManagement.k_AddCompanyValue;
        m_rtbAddCompany.ImageUrl = SpManagement.k_CreateNewCompanyImage;
        // The company, user and team add buttons go at index 0 of their toolbars with no
        // permission check, unlike the provider add button.
        this.SPCompanies.AddToobarItemAt(this.m_rtbAddCompany, 0);

        this.m_rtbAddUser = new RadToolBarButton();
        this.m_rtbAddUser.ImageUrl = SpManagement.k_CreateNewUserImage;
        this.m_rtbAddUser.Value = SpManagement.k_AddUserValue;
        this.SPUsers.AddToobarItemAt(this.m_rtbAddUser, 0);

        this.m_rtbNewTeam = new RadToolBarButton();
        this.m_rtbNewTeam.ImageUrl = SpManagement.k_CreateNewTeamImage;
        this.m_rtbNewTeam.Value = SpManagement.k_AddTeamValue;
        this.SPTeams.AddToobarItemAt(this.m_rtbNewTeam, 0);     
    }
    #endregion

    #region [-] btnUpdate_Click [-]
    /// <summary>
    /// Renames only when a provider is selected, the validators passed, and the typed name differs
    /// from the stored group name ignoring case; stored "Alpha" and typed "ALPHA" count as equal,
    /// so no rename call is made.
    /// </summary>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(this.m_SelectedSPID) && Page.IsValid)
        {
            TeamData teamData = this.m_DataHelper.GetTeamData(this.m_SelectedSPID);
            if (!teamData.Team.GroupName.Equals(this.txtSPName.Text, StringComparison.OrdinalIgnoreCase))
            {
                CxWSBasicRepsonse response = this.m_DataGate.RenameTeam(this.ApplicationSessionID, this.m_SelectedSPID, this.txtSPName.Text);
                // A failed rename is only logged. SPsGrid is rebound either way, which reruns
                // SPsGrid_PreRender and refills the form from stored data.
                if (!response.IsSuccesfull)
                {
                    CxLogger.LogError("this.m_DataGate.RenameTeam failed");
                }
                this.SPsGrid.Rebind();
            }           
        }
    }
    #endregion


    #endregion

    #region [—] Private Methods [—]

    #region [-] bindlabels [-]

    /// <summary>
    /// Fills all visible text from resource terms. It uses the buttons made in customInitPage and
    /// finds columns by data field, so the markup must define columns with exactly these data field
    /// names.
    /// </summary>
    protected override void bindlabels()
    {
        this.m_rtbAddSP.Text = this.GetTermFromResource("CREATE_NEW_SP");
        this.m_rtbAddSP.ToolTip = this.GetTermFromResource("CREATE_NEW_SP_TOOLTIP");

        this.lblScreenTitle.InnerText = this.GetTermFromResource("SP_MANAGEMENT");
        this.lblNoRecord.InnerText = this.GetTermFromResource("NO_RECORD_SELECTED");

        this.m_rtbAddUser.Text = this.GetTermFromResource("CREATE_NEW_USER");
        this.m_rtbAddUser.ToolTip = this.GetTermFromResource("CREATE_NEW_USER_TOOLTIP");

        this.m_rtbNewTeam.Text = this.GetTermFromResource("CREATE_NEW_TEAM");
        this.m_rtbNewTeam.ToolTip = this.GetTermFromResource("CREATE_NEW_TEAM_TOOLTIP");

        this.m_rtbAddCompany.Text = this.GetTermFromResource("CREATE_NEW_COMPANY");
        this.m_rtbAddCompany.ToolTip = this.GetTermFromResource("CREATE_NEW_COMPANY_TOOLTIP");

        this.lblSPManagers.InnerText = this.GetTermFromResource("SP_MANAGERS");
        this.lblCompanyManagers.InnerText = this.GetTermFromResource("COMPANY_MANAGERS");     
        this.lblReviewers.InnerText = this.GetTermFromResource("REVIEWERS");
        this.lblScanners.InnerText = this.GetTermFromResource("SCANNERS");

        // Builds the name label as HTML: required-field prefix, a non-breaking space, the name
        // term and the suffix. The terms go in as markup without encoding.
        this.lblSPName.InnerHtml = this.GetTermFromResource("REQUIRED_FIELD_LABEL_PREFIX") + "&nbsp;" + this.GetTermFromResource("SP_NAME") + this.GetTermFromResource("FIELD_LABEL_SUFFIX");

        // The chained assignment gives all four "available" labels the same term.
        this.lblAvail.InnerText = this.lblAvail1.InnerText = this.lblAvail2.InnerText = this.lblAvail3.InnerText = this.GetTermFromResource("AVAILABLE");

        // The custom and regular-expression validators share one message, while the required
        // validator has its own.
        this.cvSPName.ErrorMessage = this.reSPName.ErrorMessage = this.GetTermFromResource("INVALID_SP_NAME");
        this.rqfSPName.ErrorMessage = this.GetTermFromResource("REQUIRED_FIELD");

        this.btnCancel.Text = this.GetTermFromResource("CANCEL");
        this.btnUpdate.Text = this.GetTermFromResource("EDIT");

        this.SPsGrid.Columns.FindByDataField("SPName").HeaderText = this.GetTermFromResource("SP_NAME");
        this.SPsGrid.Columns.FindByDataField("Reviewers").HeaderText = this.GetTermFromResource("REVIEWERS");
        this.SPsGrid.Columns.FindByDataField("Scanners").HeaderText = this.GetTermFromResource("SCANNERS");
        this.SPsGrid.Columns.FindByDataField("SpManagers").HeaderText = this.GetTermFromResource("SP_MANAGERS");
        this.SPsGrid.Columns.FindByDataField("CompanyManagers").HeaderText = this.GetTermFromResource("COMPANY_MANAGERS");

        this.SPUsers.Columns.FindByDataField("Fullname").HeaderText = this.GetTermFromResource("FULL_NAME");
        this.SPUsers.Columns.FindByDataField("Email").HeaderText = this.GetTermFromResource("EMAIL");
        this.SPUsers.Columns.FindByDataField("Role").HeaderText = this.GetTermFromResource("ROLE");

        this.SPTeams.Columns.FindByDataField("TeamName").HeaderText = this.GetTermFromResource("TEAM_NAME");

        this.SPCompanies.Columns.FindByDataField("CompanyName").HeaderText = this.GetTermFromResource("COMPANY_NAME");

        // Tabs are addressed by position, so the strip needs at least four tabs in the order
        // companies, teams, users, details; with fewer, the indexer fails.
        this.SPsTabs.Tabs[0].Text = this.GetTermFromResource("SERVICE_PROVIDER_COMPANIES");
        this.SPsTabs.Tabs[1].Text = this.GetTermFromResource("SERVICE_PROVIDER_TEAMS");
        this.SPsTabs.Tabs[2].Text = this.GetTermFromResource("SERVICE_PROVIDER_USERS");
        this.SPsTabs.Tabs[3].Text = this.GetTermFromResource("SERVICE_PROVIDER_DETAILS");
    }
    #endregion

    #region [-] SPsGrid_NeedDataSource [-]

    /// <summary>
    /// Supplies every provider whenever the grid asks for data, including after each Rebind call.
    /// </summary>
    private void SPsGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        this.SPsGrid.DataSource = this.m_DataHelper.GetAllSPs();
    }
    #endregion

    #region [-] SPsGrid_DeleteCommand [-]

    /// <summary>
    /// Deletes the provider whose SPID data key is on the clicked row; GetDataKeyValue returns it
    /// only if SPID is among the grid's data key names.
    /// </summary>
    protected void SPsGrid_DeleteCommand(object sender, GridCommandEventArgs e)
    {
        CxWSBasicRepsonse response = null;
        string selectedSPID = (e.Item as GridDataItem).GetDataKeyValue("SPID").ToString();
        response = this.m_DataGate.DeleteSP(this.ApplicationSessionID, selectedSPID);
    }
    #endregion

    #region [-] SPsGrid_PreRender [-]

    /// <summary>
    /// Selects at most one row: the first whose SPID equals the stored ID ignoring case. After a
    /// match, the loop keeps running only to set up the delete icon on each row.
    /// </summary>
    private void SPsGrid_PreRender(object sender, EventArgs e)
    {
        bool found = false;

        foreach (GridDataItem gdi in (sender as CxGrid).Items)
        {
            if (!found)
            {
                if (gdi.GetDataKeyValue("SPID").ToString().Equals(this.m_SelectedSPID, StringComparison.OrdinalIgnoreCase))
                {
                    gdi.Selected = true;
                    found = true;
                }
            }

            //
            // Delete Image rendering
            //
            HtmlImage imgDelete = gdi.FindControl("imgDelete") as HtmlImage;
            // The delete icon is visible only to users allowed to manage providers; rows whose
            // template has no imgDelete are skipped.
            if (imgDelete != null)
            {
                imgDelete.Visible = this.PortalUser.IsAllowed2ManageSPs;
                imgDelete.Attributes["title"] = this.GetTermFromResource("CLICK_2_DELETE_SP");
            }
        }


        // When no row matched, because nothing was selected or the selected provider is no longer
        // listed, the details panel is hidden and the selection cleared.
        this.showDetailsPanel(found);
    }

    #endregion

    #region [-] SPDetails_NeedDataSource [-]

    /// <summary>
    /// With a selected ID, loads rows for whichever detail grid raised the event; with none, binds
    /// an empty DataTable so the grid renders with no rows.
    /// </summary>
    private void SPDetails_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        if (!string.IsNullOrEmpty(this.m_SelectedSPID))
        {
            // Users
            if (sender == this.SPUsers)
            {
                this.SPUsers.DataSource = this.m_DataHelper.GetSPUsers(this.m_SelectedSPID);
                return;
            }
            // Teams
            if (sender == this.SPTeams)
            {
                this.SPTeams.DataSource = this.m_DataHelper.GetSPTeams(this.m_SelectedSPID);
                return;
            }
            // Companies
            if (sender == this.SPCompanies)
            {
                this.SPCompanies.DataSource = this.m_DataHelper.GetSPCompanies(this.m_SelectedSPID);
                return;
            }
        }
        else
        {
            (sender as CxGrid).DataSource = new DataTable();
        }

    }
    #endregion

    #region [-] Grid Pre_Render [-]
    /// <summary>
    /// Per row, sets tooltips on the action icons and appends the row's ID to the link's HRef, so
    /// the markup's href works as a prefix: a prefix ending in "id=" with UserID 42 gives "id=42".
    /// FindControl results are used without null checks, so each row template must contain these
    /// controls.
    /// </summary>
    private void Grid_PreRender(object sender, EventArgs e)
    {
        if (sender == this.SPUsers)
        {
            // Service Provider user details
            foreach (GridDataItem dataItem in (sender as RadGrid).Items)
            {
                (dataItem.FindControl("imgUserDel") as System.Web.UI.HtmlControls.HtmlImage).Attributes["title"] = GetTermFromResource("DELETE_USER_TOOLTIP");
                (dataItem.FindControl("_lnkUser") as System.Web.UI.HtmlControls.HtmlAnchor).HRef += dataItem.GetDataKeyValue("UserID").ToString();
                (dataItem.FindControl("_imgUser") as System.Web.UI.HtmlControls.HtmlImage).Attributes["title"] = GetTermFromResource("GOTO_USER_DETAILS_TOOLTIP");
                (dataItem.FindControl("imgSetCompMng") as System.Web.UI.HtmlControls.HtmlImage).Attributes["title"] = this.GetTermFromResource("SET_USER_AS_SP_MANAGER_TOOLTIP");
            }
        }
        else if (sender == this.SPTeams)
        {
            // Service Provider team details
            foreach (GridDataItem dataItem in (sender as RadGrid).Items)
            {
                (dataItem.FindControl("imgTeamDel") as System.Web.UI.HtmlControls.HtmlImage).Attributes["title"] = GetTermFromResource("DELETE_TEAM_TOOLTIP");
                (dataItem.FindControl("_lnkTeam") as System.Web.UI.HtmlControls.HtmlAnchor).HRef += dataItem.GetDataKeyValue("TeamID").ToString();
                (dataItem.FindControl("_imgTeam") as System.Web.UI.HtmlControls.HtmlImage).Attributes["title"] = GetTermFromResource("GOTO_TEAM_DETAILS_TOOLTIP");
            }
        }
        else if (sender == this.SPCompanies)
        {
            // Service Provider company details
            foreach (GridDataItem dataItem in (sender as RadGrid).Items)
            {
                (dataItem.FindControl("imgCompDel") as System.Web.UI.HtmlControls.HtmlImage).Attributes["title"] = this.GetTermFromResource("CLICK_2_DELETE_COMPANY");
                (dataItem.FindControl("_imgComp") as System.Web.UI.HtmlControls.HtmlImage).Attributes["title"] = this.GetTermFromResource("GOTO_COMPANT_DETAILS_TOOLTIP");
                (dataItem.FindControl("_lnkComp") as System.Web.UI.HtmlControls.HtmlAnchor).HRef += dataItem.GetDataKeyValue("CompanyID").ToString();
            }
        }
    }
    #endregion 

    #region [-] Grid_Itemcommand [-]
    /// <summary>
    /// Dispatches row commands by sending grid; each data-gate call passes ApplicationSessionID and
    /// the key read from the clicked row.
    /// </summary>
    private void Grid_ItemCommand(object sender, GridCommandEventArgs e)
    {
        if (sender == this.SPUsers)
        {
            if (e.CommandName == "Delete")
            {
                // UserID is parsed as int, so a key that is not a valid int throws FormatException
                // or OverflowException.
                CxWSBasicRepsonse response = this.m_DataGate.DeleteUser(this.ApplicationSessionID, int.Parse((e.Item as GridDataItem).GetDataKeyValue("UserID").ToString()));
            }
            else if (e.CommandName == k_SetUserAsSpManagerCommand)
            {
                // Makes the row's user a manager of the selected provider; the ID goes through
                // int.Parse before widening to long, so it stays limited to int range.
                CxWSBasicRepsonse response = this.m_DataGate.SetUserAsServiceProviderManager(this.ApplicationSessionID, this.m_SelectedSPID, Convert.ToInt64(int.Parse((e.Item as GridDataItem).GetDataKeyValue("UserID").ToString())));
            }
        }
        else if (sender == this.SPTeams)
        {
            if (e.CommandName == "Delete")
            {
                CxWSBasicRepsonse response = this.m_DataGate.DeleteTeam(this.ApplicationSessionID, (e.Item as GridDataItem).GetDataKeyValue("TeamID").ToString());
                // Rebinding reruns SPDetails_NeedDataSource, so the deleted team drops out of the
                // list.
                this.SPTeams.Rebind();
            }
        }
        else if (sender == this.SPCompanies)
        {
            if (e.CommandName == "Delete")
            {
                CxWSBasicRepsonse response = this.m_DataGate.DeleteCompany(this.ApplicationSessionID, (e.Item as GridDataItem).GetDataKeyValue("CompanyID").ToString());
                this.SPTeams.Rebind();
            }
        }
    }

    #endregion


    #region [-] showDetailsPanel [-]

    /// <summary>
    /// Called from SPsGrid_PreRender. When shown, it fills the form and then rebinds the three
    /// detail grids, which reload with the current ID; exactly one of the details and no-record
    /// panels ends up visible.
    /// </summary>
    private void showDetailsPanel(bool i_Show)
    {
        if (i_Show)
        {
            this.fillSPDetailsForm();

            this.fillSPHGrids();
        }
        else
        {
            // Clears hdnSelectedSP, so the next postback starts with no provider selected.
            this.m_SelectedSPID = string.Empty;
        }

        this.pnlDetails.Visible = i_Show;
        this.pnlNoRecord.Visible = !i_Show;
    }
    #endregion

    #region [-] fillSPDetailsForm [-]
    /// <summary>
    /// Reads the provider's team data for the name, then sets fixed counts with a limit of 10 on
    /// each numeric box. Each "available" label shows limit minus count: scanners 10 - 4 = 6, SP
    /// managers 10 - 2 = 8.
    /// </summary>
    private void fillSPDetailsForm()
    {
        TeamData teamData = this.m_DataHelper.GetTeamData(this.m_SelectedSPID);

        // Fill Details fields
        this.txtSPName.Text = teamData.Team.GroupName;
        this.txtSPManagersNum.Value = 2;
        this.txtSPManagersNum.MaxValue = 10;

        this.txtReviewersNum.Value = 3;
        this.txtReviewersNum.MaxValue = 10;

        this.txtScannersNum.Value = 4;
        this.txtScannersNum.MaxValue = 10;
        
        this.txtCompanyManagers.Value = 5;
        this.txtCompanyManagers.MaxValue = 10;


        // Value is nullable, so the difference is null when a box has no value, and ?? 0 shows 0
        // in that case.
        this.availScanners.InnerText = ((this.txtScannersNum.MaxValue - this.txtScannersNum.Value) ?? 0).ToString();
        this.availSPManagers.InnerText = ((this.txtSPManagersNum.MaxValue - this.txtSPManagersNum.Value) ?? 0).ToString();
        this.availCompanyManagers.InnerText = ((this.txtCompanyManagers.MaxValue - this.txtCompanyManagers.Value) ?? 0).ToString();
        this.availReviewers.InnerText = ((this.txtReviewersNum.MaxValue - this.txtReviewersNum.Value) ?? 0).ToString();
        // Registers a startup script under the key _initLicenses that sets four client variables
        // and calls enableForm(false) after 100 ms; registration by type and key adds it at most
        // once per response.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "_initLicenses", string.Format("availReviewers={0};availScanners={1};availSPManagers={2};availCompanyManagers={3};setTimeout('enableForm(false)',100)", 10, 10, 10, 20), true);


        // Sets the button label to the EDIT term again each time the form is filled.
        this.btnUpdate.Text = GetTermFromResource("EDIT");
    }
    #endregion

    #region [-] fillSPHGrids [-]
    /// <summary>
    /// Each Rebind makes its grid ask for data again through SPDetails_NeedDataSource, which picks
    /// up the current selection.
    /// </summary>
    private void fillSPHGrids()
    {
        this.SPUsers.Rebind();
        this.SPTeams.Rebind();
        this.SPCompanies.Rebind();
    }
    #endregion
    #endregion

}
