/*
 * Lists self-registered users who wait for approval and lets the operator approve or delete the
 * rows selected in the grid. The grid gets its rows only from the NeedDataSource handler that
 * customInitPage attaches. Approve sends each selected row's ID and expiration date, with the one
 * role chosen in the combo box. Delete sends only the IDs. Both go through m_DataGate with the
 * session ID, and showResult then shows the answer and rebinds the grid.
 */
using System;
using System.Collections.Generic;
using Telerik.Web.UI;

/// <summary>
/// Users who registered themselves (Registration.aspx) wait here: the selected ones are approved with a role,
/// or deleted. The backend's answer shows in the error label.
/// </summary>
public class ConfirmUsers : CxPortalPage, System.Web.SessionState.IRequiresSessionState
{
    #region Members
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblScreenTitle;
    protected CxControls.CxGrid PendingUsersGrid;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblRole;
    protected Telerik.Web.UI.RadComboBox ddlRole;
    protected Telerik.Web.UI.RadButton btnApprove;
    protected Telerik.Web.UI.RadButton btnDelete;
    protected System.Web.UI.WebControls.Label lblError;
    #endregion

    #region override methods

    protected override void bindlabels()
    {
        lblScreenTitle.InnerHtml = GetTermFromResource("CONFIRM_USERS");
        lblRole.InnerHtml = GetTermFromResource("ROLE") + ":";
        // The combo box must already hold at least two items, the scanner role first and the
        // reviewer role second, or these indexes fail.
        ddlRole.Items[0].Text = GetTermFromResource("SCANNER");
        ddlRole.Items[1].Text = GetTermFromResource("REVIEWER");
        btnApprove.Text = GetTermFromResource("APPROVE");
        btnDelete.Text = GetTermFromResource("Delete");
        // Each unique name here must match a column of the grid, since the result of
        // FindByUniqueName is used without a check.
        PendingUsersGrid.Columns.FindByUniqueName("UserName").HeaderText = GetTermFromResource("USER_NAME");
        PendingUsersGrid.Columns.FindByUniqueName("FullName").HeaderText = GetTermFromResource("FULL_NAME");
        PendingUsersGrid.Columns.FindByUniqueName("CompanyName").HeaderText = GetTermFromResource("COMPANY");
        PendingUsersGrid.Columns.FindByUniqueName("JobTitle").HeaderText = GetTermFromResource("JOB_TITLE");
        PendingUsersGrid.Columns.FindByUniqueName("Phone").HeaderText = GetTermFromResource("PHONE");
        PendingUsersGrid.Columns.FindByUniqueName("Country").HeaderText = GetTermFromResource("COUNTRY");
        PendingUsersGrid.Columns.FindByUniqueName("CreatedDate").HeaderText = GetTermFromResource("REGISTRATION_DATE");
        PendingUsersGrid.Columns.FindByUniqueName("ExpirationDate").HeaderText = GetTermFromResource("EXPIRATION_DATE");
    }

    protected override void customInitPage()
    {
        // Rebind in showResult fires NeedDataSource again, so this handler is also what reloads
        // the grid after an approve or a delete.
        PendingUsersGrid.NeedDataSource += new GridNeedDataSourceEventHandler(PendingUsersGrid_NeedDataSource);
    }

    #endregion

    #region Event handlers

    private void PendingUsersGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        // A new helper each time: one instance keeps the rows of its earlier calls.
        PendingUsersGrid.DataSource = new CxConfirmUsersScreenHelper().GetAllUsers();
    }

    protected void btnApprove_Click(object sender, EventArgs e)
    {
        List<PriroRia.WebClientApprovedUser> users = new List<PriroRia.WebClientApprovedUser>();
        foreach (GridDataItem item in PendingUsersGrid.SelectedItems)
        {
            // Every selected user gets the same role, with its ID taken from SelectedValue and its
            // name from the shown text. ID and ExpirationDate must be data keys of the grid, and
            // the cast needs a DateTime value.
            users.Add(new PriroRia.WebClientApprovedUser
            {
                ID = Convert.ToInt32(item.GetDataKeyValue("ID")),
                RoleData = new PriroRia.Role { ID = ddlRole.SelectedValue, Name = ddlRole.Text },
                ExpirationDate = (DateTime)item.GetDataKeyValue("ExpirationDate")
            });
        }
        // With nothing selected the backend is not called and the grid is not rebound; only the
        // message shows.
        if (users.Count > 0)
        {
            showResult(m_DataGate.ApprovePendingUsers(ApplicationSessionID, users.ToArray()));
        }
        else
        {
            lblError.Text = GetTermFromResource("NO_RECORD_SELECTED");
        }
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        List<int> ids = new List<int>();
        foreach (GridDataItem item in PendingUsersGrid.SelectedItems)
        {
            ids.Add(Convert.ToInt32(item.GetDataKeyValue("ID")));
        }
        if (ids.Count > 0)
        {
            showResult(m_DataGate.DeletePendingUsers(ApplicationSessionID, ids.ToArray()));
        }
        else
        {
            lblError.Text = GetTermFromResource("NO_RECORD_SELECTED");
        }
    }

    #endregion

    #region Private methods

    private void showResult(PriroRia.CxWSBasicRepsonse i_Response)
    {
        // A success clears any earlier message. In both cases the rebind fetches the list again,
        // so the grid shows what the backend now holds.
        lblError.Text = i_Response.IsSuccesfull ? string.Empty : i_Response.ErrorMessage;
        PendingUsersGrid.Rebind();
    }

    #endregion
}
