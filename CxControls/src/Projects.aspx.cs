/*
 * Shows the projects grid and carries out its two row commands. customInitPage wires the grid
 * events. NeedDataSource fetches rows, and ItemDataBound sets the action link texts and a delete
 * confirmation. ItemCommand sends run-now or delete for the row's project id, shows any backend
 * error, then rebinds so the grid reflects the change.
 */
using System;
using Telerik.Web.UI;

/// <summary>
/// The user's projects (CxProjectsScreenDataHelper): each links to its scans (Scans.aspx), and can be scanned now or
/// deleted. The backend's answer shows in the error label. Signing in lands here.
/// </summary>
public class Projects : CxPortalPage, System.Web.SessionState.IRequiresSessionState
{
    #region Members
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblScreenTitle;
    protected CxControls.CxGrid ProjectsGrid;
    protected System.Web.UI.WebControls.Label lblError;
    #endregion

    #region override methods

    /// <summary>
    /// Each unique name must match a column defined in the grid's markup.
    /// </summary>
    protected override void bindlabels()
    {
        lblScreenTitle.InnerHtml = GetTermFromResource("PROJECTS");
        ProjectsGrid.Columns.FindByUniqueName("ProjectName").HeaderText = GetTermFromResource("PROJECT_NAME");
        ProjectsGrid.Columns.FindByUniqueName("Owner").HeaderText = GetTermFromResource("OWNER");
        ProjectsGrid.Columns.FindByUniqueName("Group").HeaderText = GetTermFromResource("TEAM");
        ProjectsGrid.Columns.FindByUniqueName("Company").HeaderText = GetTermFromResource("COMPANY");
        ProjectsGrid.Columns.FindByUniqueName("ServiceProvider").HeaderText = GetTermFromResource("SERVICE_PROVIDER");
        ProjectsGrid.Columns.FindByUniqueName("Preset").HeaderText = GetTermFromResource("PRESET");
        ProjectsGrid.Columns.FindByUniqueName("TotalScans").HeaderText = GetTermFromResource("TOTAL_SCANS");
        ProjectsGrid.Columns.FindByUniqueName("LastScanned").HeaderText = GetTermFromResource("LAST_SCANNED");
        ProjectsGrid.Columns.FindByUniqueName("ACTION").HeaderText = GetTermFromResource("ACTIONS");
    }

    protected override void customInitPage()
    {
        // Handlers are attached in code, so this must run before the grid binds or raises
        // commands, or those events go unhandled.
        ProjectsGrid.NeedDataSource += new GridNeedDataSourceEventHandler(ProjectsGrid_NeedDataSource);
        ProjectsGrid.ItemCommand += new GridCommandEventHandler(ProjectsGrid_ItemCommand);
        ProjectsGrid.ItemDataBound += new GridItemEventHandler(ProjectsGrid_ItemDataBound);
    }

    #endregion

    #region Event handlers

    private void ProjectsGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        // A new helper each time: one instance keeps the rows of its earlier calls.
        ProjectsGrid.DataSource = new CxProjectsScreenDataHelper().GetProjects();
    }

    private void ProjectsGrid_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            ((System.Web.UI.WebControls.LinkButton)e.Item.FindControl("lbRun")).Text = GetTermFromResource("SCAN_NOW");
            System.Web.UI.WebControls.LinkButton delete = (System.Web.UI.WebControls.LinkButton)e.Item.FindControl("lbDelete");
            delete.Text = GetTermFromResource("Delete");
            // Single quotes in the message are escaped so the JavaScript string literal stays
            // whole: Don't becomes Don\'t. Returning the result lets a false answer stop the
            // postback.
            delete.OnClientClick = "return ConfirmWindow('" + GetTermFromResource("DELETE_PROJECT_CONFIRMATION_MESSAGE").Replace("'", "\\'") + "', event);";
        }
    }

    private void ProjectsGrid_ItemCommand(object sender, GridCommandEventArgs e)
    {
        GridDataItem item = e.Item as GridDataItem;
        // Any other command, and any header or footer item, passes through untouched.
        if (item == null || (e.CommandName != "RunNow" && e.CommandName != RadGrid.DeleteCommandName))
        {
            return;
        }
        // The id comes from the grid's data keys, so ProjectID must be listed there. The unboxing
        // cast throws unless the stored key is a long.
        long projectId = (long)item.GetDataKeyValue(CxProjectsScreenDataHelper.ProjectsTableSchema.ProjectIDColumn);
        PriroRia.CxWSBasicRepsonse response = e.CommandName == "RunNow"
            ? m_DataGate.RunProjectImmediately(ApplicationSessionID, projectId)
            : m_DataGate.DeleteProject(ApplicationSessionID, projectId);
        // Success clears the label, so an old error does not stay beside a later good result.
        lblError.Text = response.IsSuccesfull ? string.Empty : response.ErrorMessage;
        // Rebind raises NeedDataSource again, which builds fresh rows with a new helper.
        ProjectsGrid.Rebind();
    }

    #endregion
}
