/*
 * A portal page for users allowed to manage users and credentials: it lists users in one grid and
 * the selected user's projects in a second grid, where checked projects get a new username and
 * password. The selected user's ID lives in the hidden field hdnSelectedUserID, so it travels with
 * every postback. The projects grid loads from that ID, reloading the users grid empties it, and
 * OnPreRender reads it to choose between the details panel and the no-record panel.
 */
using System;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Data.SqlClient;
using PriroRia;


public partial class UserCredentialsManage : CxPortalPage
{
    #region Consts

    private const string k_UpdateCredentialsImageUrl = "Images/icons/Update.gif";
    /// <summary>
    /// Assigned as the Value of the extra toolbar button in customInitPage, so the clicked button
    /// can be told apart from the grid's other toolbar items.
    /// </summary>
    protected const string k_UpdateCredentialsValue = "UPDCRED";
  
    #endregion

    #region Members

        private RadToolBarButton m_tbtnUpdateCredentials = new RadToolBarButton();
        /// <summary>
        /// Supplies both grids' rows and writes the credential updates.
        /// </summary>
        CxUserCredentialScreenDataHelper m_DataHelper = new CxUserCredentialScreenDataHelper();

    #endregion

    #region Properties

        /// <summary>
        /// Backed by the hidden field rather than a plain field, so the selection survives
        /// postbacks. An empty string means no user is selected.
        /// </summary>
        string m_SelectedUserID
        {
            get { return hdnSelectedUserID.Value; }
            set { hdnSelectedUserID.Value = value; }
        }

        #endregion

    #region Event Handler
    protected void Page_Load(object sender, EventArgs e)
    {
      // The two checks run in this order, so a user lacking both rights sees the user-management
      // message, not the access-denied one.
      if(!PortalUser.IsAllowed2ManageUsers)
      {
        throw new Exception(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_USERS"));
      }
      if(!PortalUser.IsAllowed2ManageCredentials)
      {
        throw new Exception(GetTermFromResource("ACCESS_DENIED"));
      }
    }

    protected override void OnPreRender(EventArgs e)
    {
        // Runs after all postback handlers, so the panels reflect any change they made to the
        // selected ID, such as the clearing in usersGrid_NeedDataSource.
        showDetailsPanel();
        
        base.OnPreRender(e);
    }

    #endregion

    #region Abstract Implementation

        protected override void bindlabels()
        {
            lblPageTitle.InnerText = GetTermFromResource("SOURCE_CONTROL_ACCESS_MANAGER");
            lblNoRecord.InnerText = GetTermFromResource("NO_RECORD_SELECTED");

            lblUserName.InnerText = GetTermFromResource("USERNAME");
            lblPassword.InnerText = GetTermFromResource("PASSWORD");
            btnUpdateCredential.ToolTip = btnUpdateCredential.Text = GetTermFromResource("OK");
            btnCancel.ToolTip = btnCancel.Text = GetTermFromResource("CANCEL");
            lblWndCredentialTitle.InnerText = GetTermFromResource("USER_CREDENTIALS");
            rqfPassword.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
            rqfUsername.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");

            // Column lookups by unique name return null if the grid markup lacks that column, and
            // the HeaderText assignment would then throw.
            UsersGrid.Columns.FindByUniqueName("Username").HeaderText = GetTermFromResource("USER_NAME");

            ProjectsGrid.Columns.FindByUniqueName(CxUserCredentialScreenDataHelper.UsersCredentialProjectsTableSchema.ProjectNameColumn).HeaderText = GetTermFromResource("PROJECT_NAME");
            ProjectsGrid.Columns.FindByUniqueName(CxUserCredentialScreenDataHelper.UsersCredentialProjectsTableSchema.OwnerColumn).HeaderText = GetTermFromResource("OWNER");
            ProjectsGrid.Columns.FindByUniqueName(CxUserCredentialScreenDataHelper.UsersCredentialProjectsTableSchema.GroupColumn).HeaderText = GetTermFromResource("TEAM");
            ProjectsGrid.Columns.FindByUniqueName(CxUserCredentialScreenDataHelper.UsersCredentialProjectsTableSchema.ProjectSourceControlTypeColumn).HeaderText = GetTermFromResource("TYPE");

            m_tbtnUpdateCredentials.ToolTip = m_tbtnUpdateCredentials.Text = GetTermFromResource("UPDATE_CREDENTIALS");
            m_tbtnUpdateCredentials.ImageUrl = k_UpdateCredentialsImageUrl;
        }

        protected override void customInitPage()
        {
            // Both grids load through NeedDataSource, so a Rebind call makes the grid ask these
            // handlers for fresh rows.
            UsersGrid.NeedDataSource += new Telerik.Web.UI.GridNeedDataSourceEventHandler(usersGrid_NeedDataSource);
            ProjectsGrid.NeedDataSource += new Telerik.Web.UI.GridNeedDataSourceEventHandler(projectsGrid_NeedDataSource);

            btnUserDetails.Click += new EventHandler(btnUserDetails_Click);
            btnUpdateCredential.Click += new EventHandler(btnUpdateCredential_Click);
            UsersGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";
            ProjectsGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";
            // The update-credentials button is inserted first in the projects toolbar, before any
            // other item.
            ProjectsGrid.AddToobarItemAt(m_tbtnUpdateCredentials, 0);
            m_tbtnUpdateCredentials.Value = k_UpdateCredentialsValue;
            ProjectsGrid.PreRender += new EventHandler(projectsGrid_PreRender);
            ProjectsGrid.ItemCreated += new GridItemEventHandler(ProjectsGrid_ItemCreated);
        }

        void ProjectsGrid_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridFilteringItem)
            {
                // The combo is filled only while empty, so recreating the filter row does not add
                // the options twice. The empty-string value of the first item stands for no
                // filter.
                RadComboBox rc = e.Item.FindControl("cmbSourceControlTypeFilter") as RadComboBox;
                if (rc != null && rc.Items.Count == 0)
                {
                    rc.Items.Add(new RadComboBoxItem(GetTermFromResource("ALL"),string.Empty));
                    rc.Items.Add(new RadComboBoxItem(CxProjectSourceType.Dynamic.ToString(), CxProjectSourceType.Dynamic.ToString()));
                    rc.Items.Add(new RadComboBoxItem(CxProjectSourceType.Perforce.ToString(), CxProjectSourceType.Perforce.ToString()));
                    rc.Items.Add(new RadComboBoxItem(CxProjectSourceType.TFS.ToString(), CxProjectSourceType.TFS.ToString()));
                    rc.Items.Add(new RadComboBoxItem(CxProjectSourceType.Local.ToString(), CxProjectSourceType.Local.ToString()));
                    foreach (RadComboBoxItem rcc in rc.Items)
                    { 
                        rcc.Font.Bold = true;
                        rcc.Font.Size = new FontUnit(8,UnitType.Point);
                    }
                }
            }
        }

        private void projectsGrid_PreRender(object sender, EventArgs e)
        {
            GridTableView rgcv = (sender as RadGrid).MasterTableView;
            // Takes the first header item, so this expects the master table to render a header
            // row.
            GridHeaderItem rgh = rgcv.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (rgh["Select"].FindControl("selwrapp") as HtmlGenericControl).Attributes["title"] = GetTermFromResource("SELECT_UNSELECT_ALL");
        }

        void btnUpdateCredential_Click(object sender, EventArgs e)
        {
            foreach(GridDataItem item in ProjectsGrid.Items)
            {
                // The data key is unboxed straight to long, so the key column must hold a long
                // value or the cast throws.
                long projectID = (long)item.GetDataKeyValue(CxUserCredentialScreenDataHelper.UsersCredentialProjectsTableSchema.ProjectIDColumn);
                CheckBox chkSel = item.FindControl("chkSel") as CheckBox;
                // Only ticked rows are updated. With three rows and two ticked, two updates are
                // sent, each with the same username and password.
                if (chkSel != null && chkSel.Checked)
                {
                    m_DataHelper.UpdateProjectUserCredentials(projectID, txtUserName.Text, txtPassword.Text);
                }
            }
            // The users grid keeps its rows across a postback: once updated, it asks for the users again (which clears the selection).
            if (Page.IsValid)
            {
                UsersGrid.Rebind();
            }
        }

        void btnUserDetails_Click(object sender, EventArgs e)
        {
            // Reloads the projects grid for whatever user ID the hidden field carried on this
            // postback.
            ProjectsGrid.Rebind();
        }

        private void projectsGrid_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
      {
        (sender as RadGrid).DataSource =
          m_DataHelper.GetUserProjects(m_SelectedUserID);
      }

        void usersGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // Reloading the users grid drops the current selection, so at prerender the no-record
            // panel shows until another user is picked.
            m_SelectedUserID = string.Empty;
            (sender as RadGrid).DataSource =
              m_DataHelper.GetUsersWithCredentialsInProjects();
        }

        private void showDetailsPanel()
        {
            // Any non-empty ID counts as a selection; the ID is not checked against the users grid
            // here.
            bool isUserSelected = !string.IsNullOrEmpty(m_SelectedUserID);
            pnlDetails.Visible = isUserSelected;
            pnlNoRecord.Visible = !isUserSelected;
        }
        #endregion

}
