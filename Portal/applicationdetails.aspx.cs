/*
 * Runs a portal page with two grids: one shows installed system components fetched from the data
 * gate, and one shows engine servers listed and deleted through a CxEngineServersDataHelper.
 * Page_Load throws for users lacking either the view-installation or the manage-server permission.
 * customInitPage wires both grids' data-source events and builds the toolbar button, and
 * bindlabels later sets that button's text, so customInitPage must run first. In the engines
 * grid's pre-render, the row whose Id matches the hidden field is selected and its Name and Uri
 * are copied into fields. Each row's delete and edit links also get their client scripts there.
 */
using PriroRia;
using Telerik.Web.UI;
using System;
using System.Linq;
using System.Collections.Generic;
using CxControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class ApplicationDetails : CxPortalPage
{
    /// <summary>
    /// Value given to the create-engine-server toolbar button; the engines toolbar's client handler
    /// onClientButtonClicking sees clicks on it.
    /// </summary>
    protected const string k_AddSourceAction = "ADD_POST_SCAN_ACTION";
    protected const string k_RequiredFieldLabelPrefix = "*&nbsp;";

    private const string k_CreateNewEngineServerImage = "Images/ico/add.png";

    /// <summary>
    /// One helper instance serves both listing and deleting engine servers for this page.
    /// </summary>
    private CxEngineServersDataHelper m_Helper = new CxEngineServersDataHelper();
    /// <summary>
    /// These hold the name and URI of the selected engine server row. They are filled during grid
    /// pre-render and stay blank when no row matches.
    /// </summary>
    private string uri;
    private string name;
    /// <summary>
    /// Null until customInitPage creates it.
    /// </summary>
    private RadToolBarButton m_rtbNewEngineServer;

    #region Properties
    /// <summary>
    /// Gives the hidden field's value, with a null value also turned into an empty string.
    /// </summary>
    private string Id
    {
        get
        {
            if (string.IsNullOrEmpty(hdnId.Value))
            {
                return "";
            }
            return hdnId.Value;
        }
    }
    private string Name
    {
        get { return name; }
        set { name = value; }
    }
    private string Uri
    {
        get { return uri; }
        set { uri = value; }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // Both permissions are required, and lacking either one aborts the request with the
        // localized denial text.
        if (!PortalUser.IsAllowed2ViewInstallationData || !PortalUser.IsAllowed2ManageServer)
        {
            throw new Exception(GetTermFromResource("ACCESS_DENIED"));
        }
    }

    protected override void bindlabels()
    {
        lblPageTitle.InnerText = GetTermFromResource("INSTALLATION_DETAILS");
        this.AppGrid.Columns.FindByUniqueName("Hotfix").HeaderText = GetTermFromResource("HOTFIX");     
        this.AppGrid.Columns.FindByUniqueName("InstllationPath").HeaderText = GetTermFromResource("INSTALLATION_PATH");
        this.AppGrid.Columns.FindByUniqueName("IsInstalled").HeaderText = GetTermFromResource("INSTALLED");    
        this.AppGrid.Columns.FindByUniqueName("Name").HeaderText = GetTermFromResource("NAME");    
        this.AppGrid.Columns.FindByUniqueName("Version").HeaderText = GetTermFromResource("VERSION");    
        this.EniginesGrid.Columns.FindByUniqueName("Name").HeaderText = GetTermFromResource("SERVER_NAME");        
        this.EniginesGrid.Columns.FindByUniqueName("Uri").HeaderText = GetTermFromResource("SERVER_URI");
        this.EniginesGrid.Columns.FindByUniqueName("MaxScans").HeaderText = GetTermFromResource("MAX_SCANS");
        this.EniginesGrid.Columns.FindByUniqueName("Action").HeaderText = GetTermFromResource("ACTIONS");
        // Dereferences the button built in customInitPage, so this throws if labels are bound
        // before that runs.
        m_rtbNewEngineServer.Text = GetTermFromResource("CREATE_NEW_ENGINE_SERVER");
        m_rtbNewEngineServer.ToolTip = GetTermFromResource("CREATE_NEW_ENGINE_SERVER");
        ltGeneral.Text = GetTermFromResource("SYSTEM_COMPONENTS");
        ltEngines.Text = GetTermFromResource("ENGINES_SERVERS");
        
    }

    protected override void customInitPage()
    {
        this.AppGrid.NeedDataSource += new GridNeedDataSourceEventHandler(appGrid_NeedDataSource);
        EniginesGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";
        m_rtbNewEngineServer = new RadToolBarButton();
        m_rtbNewEngineServer.ImageUrl = k_CreateNewEngineServerImage;
        m_rtbNewEngineServer.Value = k_AddSourceAction;
        // Inserted at index 0 so the create button comes first on the toolbar.
        EniginesGrid.AddToobarItemAt(m_rtbNewEngineServer, 0);

        EniginesGrid.NeedDataSource += new GridNeedDataSourceEventHandler(EniginesGrid_NeedDataSource);

        this.EniginesGrid.PreRender += new EventHandler(EniginesGrid_PreRender);
    }
    #region Events

    protected void Grid_ItemCommand(object sender, GridCommandEventArgs e)
    {
        if (e.CommandName == "Delete")
        {
            // The data key is turned into a string and parsed, so a key that is not a valid long
            // throws here.
            long id = long.Parse((e.Item as GridDataItem).GetDataKeyValue("Id").ToString());
            CxWSBasicRepsonse response = m_Helper.DeleteEngineServer(id);
            if (!response.IsSuccesfull)
            {
                // present the error message
                ShowClientError(response.ErrorMessage, response.ErrorMessage);
            }
            // rebind the grid
            EniginesGrid.Rebind();
        }
    }
    protected void IsValidUri(object source, ServerValidateEventArgs args)
    {
        args.IsValid = System.Uri.IsWellFormedUriString(args.Value, UriKind.Absolute);
    }


    #region Engine Server Events

    private void appGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        CxWSResponseInstallationSettings response = m_DataGate.GetInstallationSettings(ApplicationSessionID);
        // A failed call and an empty result both bind an empty list, so the grid always gets a
        // non-null source; only the failure is logged.
        if (response.IsSuccesfull)
        {
            if (response.InstallationSettingsList != null &&
                response.InstallationSettingsList.Length > 0)
            {
                AppGrid.DataSource = response.InstallationSettingsList.ToList();
            }
            else
            {
                AppGrid.DataSource = new List<InstallationSetting>();
            }
        }
        else
        {
            AppGrid.DataSource = new List<InstallationSetting>();
            CxLogger.LogError(string.Format("GetInstallationSettings failed {0}", response.ErrorMessage));
        }

    }

    /// <summary>
    /// Fetched on every rebind, including the one after a delete.
    /// </summary>
    void EniginesGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        (sender as CxGrid).DataSource = m_Helper.GetAllEngineServers();
    } 

    void EniginesGrid_PreRender(object sender, EventArgs e)
    {
        // Reset first so both stay blank when no row matches the hidden Id.
        Name = "";
        Uri = "";
        bool SetToSelect = false;

        foreach (GridDataItem item in (sender as CxGrid).Items)
        {
            // SetToSelect stops matching after the first hit. The hidden value is converted with
            // Convert.ToInt64, so "12" selects the row whose key is 12L; the cast requires the key
            // to be boxed as a long.
            if (!string.IsNullOrEmpty(Id) && !SetToSelect && ((long)item.GetDataKeyValue("Id")) == Convert.ToInt64(Id))
            {
                Name = (string)item.GetDataKeyValue("Name");
                Uri = (string)item.GetDataKeyValue("Uri");
                item.Selected = true;
                SetToSelect = true;
            }
           
            HtmlImage imgDelete = item.FindControl("imgDelete") as HtmlImage;
            if (imgDelete != null)
            {
                // The script is set only when the row carries a DataRowView data item; otherwise
                // the link keeps its existing OnClientClick, while the tooltip below is set either
                // way.
                if (item.DataItem != null && item.DataItem is System.Data.DataRowView)
                {
                    (item.FindControl("lbDelete") as LinkButton).OnClientClick = getDeleteMessage(
                        (item.DataItem as System.Data.DataRowView).Row["Name"].ToString());
                }

                imgDelete.Attributes["title"] = GetTermFromResource("DELETE_ENGINE_ACTION_TOOLTIP");
            }

            HtmlImage imgEdit = item.FindControl("imgEdit") as HtmlImage;
            if (imgEdit != null)
            {
                // Same condition as the delete link: the edit script is attached only for rows
                // bound from a DataRowView.
                if (item.DataItem != null && item.DataItem is System.Data.DataRowView)
                {
                    (item.FindControl("lbEdit") as LinkButton).OnClientClick = getEditScript(
                        (item.DataItem as System.Data.DataRowView).Row["Id"].ToString());
                }

                imgEdit.Attributes["title"] = GetTermFromResource("EDIT_ENGINE");
            }
        }
    }

    #endregion
    #endregion

    /// <summary>
    /// The id is inserted unquoted as a number, e.g. "7" gives openEditWindow(event,7);.
    /// </summary>
    private string getEditScript(string id)
    {
        return string.Format("openEditWindow(event,{0});", id);
    }

    /// <summary>
    /// The leading return lets ConfirmWindow's result decide whether the link's postback goes
    /// ahead, and event?event:null passes null where no event object exists.
    /// </summary>
    private string getDeleteMessage(string serverName)
    {
        // The server name is wrapped in escaped single quotes inside a single-quoted script
        // string, e.g. name A gives 'message \'A\'?'. The name is encoded as a script string
        // before insertion.
        return string.Format("return ConfirmWindow('{0} {1}{2}{1}?',event?event:null);",
            GetTermFromResource("DELETE_ENGINE_CONFIRMATION_MESSAGE"),
            @"\'", System.Web.HttpUtility.JavaScriptStringEncode(serverName));
    }
}
