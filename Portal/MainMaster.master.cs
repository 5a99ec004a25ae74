/*
 * Code-behind for the portal's master page, which fills the shared header and the navigation menu
 * around every content page. OnInit keeps the content page in m_CurrentPage when it is a
 * TelreDorPage, and Page_Load then relies on that field. Page_Load localizes the header links,
 * shows the welcome text or the login link depending on whether PortalUser is set, and builds the
 * RadPanelBar menu from the user's permission flags. After building the menu, it marks the entry
 * whose URL matches the current page and expands that entry's parents. Last, it sets the browser
 * title.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TelreDorPage = CxPortalPage;
using TelreDorResourceManager = CxPortalResourceManager;

public partial class MainMaster : System.Web.UI.MasterPage
{
    #region Variables

    /// <summary>
    /// Set once in OnInit and only read afterwards. It stays null for content pages of another
    /// type, and every later method checks it for null before using PortalUser.
    /// </summary>
    TelreDorPage m_CurrentPage;

    #endregion

    #region Events

    /// <summary>
    /// Resolves the content page early so that Page_Load below can read PortalUser. Pages that are
    /// not a TelreDorPage leave m_CurrentPage null, which hides both the menu and the login box.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        if (Page is TelreDorPage)
        {
            m_CurrentPage = Page as TelreDorPage;
        }

        base.OnInit(e);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        bindlabels();
        showLoginInfoBox();
        loadPanelBar();

        // A master page loads after its content page, so this title replaces any title that the
        // content page set in its own Page_Load.
        Page.Title = TelreDorResourceManager.Instance.GetTermFromResource("APP_TITLE");
    }

    #endregion

    #region Private Methods

    private void bindlabels()
    {
        // The visible text is the localized term followed by a logout icon. The title attribute
        // repeats the term alone, so the tooltip does not include the image markup.
        lblLogout.InnerHtml = String.Format(
            "{0}&nbsp;&nbsp;<img style=\"vertical-align:middle;\" src=\"Images/ico/logout.png\" />", TelreDorResourceManager.Instance.GetTermFromResource
            ("LOGOUT"));
        lblLogout.Attributes["title"] = TelreDorResourceManager.Instance.GetTermFromResource("LOGOUT");

        lnkLogin.InnerText = TelreDorResourceManager.Instance.GetTermFromResource("LOGIN");
        lnkLogin.Attributes["title"] = TelreDorResourceManager.Instance.GetTermFromResource("LOGIN");
        lnkTop.InnerText = TelreDorResourceManager.Instance.GetTermFromResource("TOP");
    }

    private void loadPanelBar()
    {
        // The menu is built only for a TelreDorPage with a signed-in user; otherwise the panel bar
        // stays empty.
        if (m_CurrentPage != null && m_CurrentPage.PortalUser != null)
        {
            // The top-level groups are given an empty URL, so they only expand and collapse.
            // Because of that empty URL, the selection search below never matches a group itself
            // and can only match its children.
            RadPanelItem ProjectsAndScansItem = createMainItem(TelreDorResourceManager.Instance.GetTermFromResource("PROJECTS_AND_SCANS"), String.Empty, "Images/Menu/gtk-find-and-replace.png");
            // When the user is allowed to create projects, the create-project link comes first,
            // before the queue, projects and scans links that every signed-in user gets.
            if (m_CurrentPage.PortalUser.IsAllowed2CreateProject)
            {
                ProjectsAndScansItem.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("CREATE_NEW_PROJECT"), "NewProject.aspx"));
            }

            ProjectsAndScansItem.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("QUEUE"), "UserQueue.aspx"));
            ProjectsAndScansItem.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("PROJECTS"), "Projects.aspx"));
            ProjectsAndScansItem.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("ALL_SCANS"), "Scans.aspx"));

            radPanelBar.Items.Add(ProjectsAndScansItem);

            // Management and its Scan settings group are always added, because queries explorer
            // and presets need no permission. Only the extra entries below are gated.
            RadPanelItem ManagementItem = createMainItem(TelreDorResourceManager.Instance.GetTermFromResource("MANAGEMENT"), String.Empty, "Images/Menu/document-properties.png");

            RadPanelItem ScanAndPresetItem = createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("SCAN_SETTINGS"), String.Empty);
            ManagementItem.Items.Add(ScanAndPresetItem);

            ScanAndPresetItem.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("QUERIES_EXPLORER"), "QueriesExplorer.aspx"));
            ScanAndPresetItem.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("PRESETS"), "Presets.aspx"));

            // Any one of the three flags is enough to show pre- and post-scan actions.
            if (m_CurrentPage.PortalUser.IsAllowed2ManageServer || m_CurrentPage.PortalUser.IsAllowed2ViewCompanies || m_CurrentPage.PortalUser.IsAllowed2ViewSPs)
            {
                ScanAndPresetItem.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("PRE_AND_POST_SCAN_ACTIONS"), "PostScanAction.aspx"));
            }

            if (m_CurrentPage.PortalUser.IsAllowed2ManageServer)
            {

                // The source-control credentials entry goes into the Scan settings group, after
                // pre/post actions, but it uses the same ManageServer check as the Server settings
                // group.
                ScanAndPresetItem.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("SOURCE_CONTROL_ACCESS_MANAGER"), "UserCredentialsManage.aspx"));

                RadPanelItem ServerItem = createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("SERVER_SETTINGS"), String.Empty);
                ManagementItem.Items.Add(ServerItem);

                ServerItem.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("LICENSE_DETAILS"), "LicenseDetails.aspx"));
                // Installation details require both ManageServer, from the enclosing check, and
                // ViewInstallationData.
                if (m_CurrentPage.PortalUser.IsAllowed2ViewInstallationData)
                {
                    ServerItem.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("INSTALLATION_DETAILS"), "ApplicationDetails.aspx"));
                }
                ServerItem.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("GENERAL_SETTINGS"), "ServerManagement.aspx"));
            }

            radPanelBar.Items.Add(ManagementItem);

            // Without ManageUsers the whole Users and teams group is left out. Inside the group,
            // the SP and company entries each need their own view flag.
            if (m_CurrentPage.PortalUser.IsAllowed2ManageUsers)
            {
                RadPanelItem UsersAndTeams = createMainItem(TelreDorResourceManager.Instance.GetTermFromResource("USERS_AND_TEAMS"), String.Empty, "Images/Menu/redhat-system_settings.png");

                RadPanelItem organization = createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("ORGANIZATION"), String.Empty);
                UsersAndTeams.Items.Add(organization);

                organization.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("TREE_VIEW"), "OrganizationManagement.aspx"));
                if (m_CurrentPage.PortalUser.IsAllowed2ViewSPs)
                {
                    organization.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("SP_MANAGEMENT"), "SPManagement.aspx"));
                }
                if (m_CurrentPage.PortalUser.IsAllowed2ViewCompanies)
                {
                    organization.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("COMPANY_MANAGEMENT"), "CompanyManagement.aspx"));
                }
                organization.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("TEAMS_MANAGEMENT"), "TeamsManagement.aspx"));
                organization.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("USERS_MANAGEMENT"), "UserManagement.aspx"));

                UsersAndTeams.Items.Add(createSubItem(TelreDorResourceManager.Instance.GetTermFromResource("CONFIRM_USERS"), "ConfirmUsers.aspx"));

                radPanelBar.Items.Add(UsersAndTeams);
            }

            // Data analysis and My profile are top-level items that have their own URL and no
            // children, so the selection loop can select them directly.
            RadPanelItem PivotTableItem = createMainItem(TelreDorResourceManager.Instance.GetTermFromResource("DATA_ANALYSIS"), "PivotTable.aspx", "Images/Menu/application-certificate.png");
            radPanelBar.Items.Add(PivotTableItem);

            RadPanelItem UserProfileItem = createMainItem(TelreDorResourceManager.Instance.GetTermFromResource("MY_PROFILE"), "UserUpdate.aspx", "Images/Menu/testers_save_32.png");
            radPanelBar.Items.Add(UserProfileItem);

            // This strips everything up to and including the first slash. For example,
            // "~/Projects.aspx" becomes "Projects.aspx". A page in a subfolder keeps its folder,
            // as in "Admin/X.aspx", and so matches no menu URL.
            string page = Page.AppRelativeVirtualPath.Substring(Page.AppRelativeVirtualPath.IndexOf("/") + 1);

            // The project scans page has no menu entry of its own. Instead it selects and opens
            // the Projects and scans group, and the return skips the URL search.
            if (page.Equals("projectscans.aspx", StringComparison.OrdinalIgnoreCase))
            {
                ProjectsAndScansItem.Expanded = true;
                ProjectsAndScansItem.Selected = true;
                return;
            }

            // The search goes three levels deep, which is the deepest nesting built above. Each
            // break leaves only its own loop, so the outer loops keep scanning after a match. For
            // example, for "Presets.aspx" the Management group and its Scan settings child have
            // empty URLs, the Presets entry matches, and Presets is selected while both of its
            // ancestors are expanded.
            foreach (RadPanelItem item in radPanelBar.Items)
            {
                if (item.NavigateUrl.Equals(page, StringComparison.OrdinalIgnoreCase))
                {
                    item.Selected = true;
                    break;
                }
                else
                {
                    foreach (RadPanelItem subItem in item.Items)
                    {
                        if (subItem.NavigateUrl.Equals(page, StringComparison.OrdinalIgnoreCase))
                        {
                            subItem.Selected = true;
                            item.Expanded = true;
                            break;
                        }
                        else
                        {
                            foreach (RadPanelItem subSubItem in subItem.Items)
                            {
                                if (subSubItem.NavigateUrl.Equals(page, StringComparison.OrdinalIgnoreCase))
                                {
                                    subSubItem.Selected = true;
                                    subItem.Expanded = true;
                                    item.Expanded = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Works the same as the two-argument overload below, and also sets an icon through ImageUrl.
    /// </summary>
    private RadPanelItem createSubItem(string i_Text, string i_Url, string i_Image)
    {
        RadPanelItem subItem = new RadPanelItem(i_Text);

        subItem.NavigateUrl = i_Url;
        subItem.ImageUrl = i_Image;

        subItem.CssClass = "subItem";
        subItem.ClickedCssClass = "subItem";

        subItem.SelectedCssClass = "subItemSelected";

        subItem.ToolTip = i_Text;

        return subItem;
    }

    /// <summary>
    /// ClickedCssClass is set to the normal class so that clicking does not change the look. The
    /// selected class applies once the selection loop sets Selected. The tooltip repeats the label
    /// text.
    /// </summary>
    private RadPanelItem createSubItem(string i_Text, string i_Url)
    {
        RadPanelItem subItem = new RadPanelItem(i_Text);

        subItem.NavigateUrl = i_Url;

        subItem.CssClass = "subItem";
        subItem.ClickedCssClass = "subItem";

        subItem.SelectedCssClass = "subItemSelected";

        subItem.ToolTip = i_Text;

        return subItem;
    }

    /// <summary>
    /// Marks the item as a separator. The "&lt;hr/&gt;" text is passed in as the item's label.
    /// </summary>
    private RadPanelItem createSeparator()
    {
        RadPanelItem subItem = new RadPanelItem("<hr/>");
        subItem.IsSeparator = true;

        return subItem;
    }

    /// <summary>
    /// Top-level version of createSubItem. It uses the mainItem classes and sets an icon, which the
    /// menu builder always supplies for its groups.
    /// </summary>
    private RadPanelItem createMainItem(string i_Text, string i_Url, string i_Image)
    {
        RadPanelItem mainItem = new RadPanelItem(i_Text);

        mainItem.NavigateUrl = i_Url;
        mainItem.ImageUrl = i_Image;

        mainItem.CssClass = "mainItem";
        mainItem.ClickedCssClass = "mainItem";

        mainItem.SelectedCssClass = "mainItemSelected";

        mainItem.ToolTip = i_Text;

        return mainItem;
    }

    /// <summary>
    /// Same as the three-argument overload, but without an icon.
    /// </summary>
    private RadPanelItem createMainItem(string i_Text, string i_Url)
    {
        RadPanelItem mainItem = new RadPanelItem(i_Text);

        mainItem.NavigateUrl = i_Url;

        mainItem.CssClass = "mainItem";
        mainItem.ClickedCssClass = "mainItem";

        mainItem.SelectedCssClass = "mainItemSelected";

        mainItem.ToolTip = i_Text;

        return mainItem;
    }

    private void showLoginInfoBox()
    {
        // With no TelreDorPage, neither branch runs and the controls keep their markup visibility.
        if (m_CurrentPage != null)
        {
            // A signed-in user gets the welcome text and the logout link, and the login link is
            // hidden. The else branch does the reverse.
            if (m_CurrentPage.PortalUser != null)
            {
                user.Visible = true;
                lblLogout.Visible = lblWelcome.Visible = true;
                // InnerHtml is written as given, so the first and last names are HTML-encoded
                // before they are placed next to the localized greeting and the icon markup.
                lblWelcome.InnerHtml = String.Format(
                    "{0} {1} {2}<img style=\"vertical-align:middle;\" src=\"Images/ico/user-white.png\" />",
                    TelreDorResourceManager.Instance.GetTermFromResource("WELCOME"),
                    HttpUtility.HtmlEncode(m_CurrentPage.PortalUser.FirstName),
                    HttpUtility.HtmlEncode(m_CurrentPage.PortalUser.LastName));
                lnkLogin.Visible = false;
            }
            else
            {
                user.Visible = false;
                lblLogout.Visible = lblWelcome.Visible = false;
                lnkLogin.Visible = true;
            }
        }
    }

    #endregion
}
