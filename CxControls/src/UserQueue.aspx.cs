/*
 * Builds the queue grid from the backend's scan statuses and acts on them. NeedDataSource turns
 * each status into a CxScanEntity, names the status through a resource term, and binds the list as
 * a table. ItemDataBound shows cancel for queued or working scans and postpone for queued ones
 * only. ItemCommand sends either command with the row's run id and rebinds. A startup script
 * reloads the whole page on a timer so statuses refresh without user action.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

/// <summary>
/// The scan queue (GetScansStatuses, one CxScanEntity row per run): a queued or working scan can be canceled, a queued
/// one postponed. The backend's answer shows in the error label; the page reloads every ScansQueueInterval.
/// </summary>
public class UserQueue : CxPortalPage, System.Web.SessionState.IRequiresSessionState
{
    #region Members
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblScreenTitle;
    protected CxControls.CxGrid QueueGrid;
    protected Label lblError;
    #endregion

    #region override methods

    protected override void bindlabels()
    {
        lblScreenTitle.InnerHtml = GetTermFromResource("QUEUE");
        QueueGrid.Columns.FindByUniqueName("ScanName").HeaderText = GetTermFromResource("PROJECT_NAME");
        QueueGrid.Columns.FindByUniqueName("ScanDate").HeaderText = GetTermFromResource("QUEUED_AT");
        QueueGrid.Columns.FindByUniqueName("ScanStatusAsString").HeaderText = GetTermFromResource("STATUS");
        QueueGrid.Columns.FindByUniqueName("ACTION").HeaderText = GetTermFromResource("ACTIONS");
    }

    protected override void customInitPage()
    {
        QueueGrid.NeedDataSource += new GridNeedDataSourceEventHandler(QueueGrid_NeedDataSource);
        QueueGrid.ItemCommand += new GridCommandEventHandler(QueueGrid_ItemCommand);
        QueueGrid.ItemDataBound += new GridItemEventHandler(QueueGrid_ItemDataBound);
        // setTimeout takes milliseconds, so 30000 reloads after 30 seconds. Assigning
        // location.href to itself issues a fresh GET, not a postback.
        ClientScript.RegisterStartupScript(GetType(), "reload", "setTimeout(function(){location.href=location.href;}," + CxPortalSettings.Default.ScansQueueInterval + ");", true);
    }

    #endregion

    #region Event handlers

    private void QueueGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        List<CxScanEntity> scans = new List<CxScanEntity>();
        PriroRia.CxWSResponseScanStatusArray response = m_DataGate.GetScansStatuses(ApplicationSessionID);
        if (response.IsSuccesfull && response.StatusArr != null)
        {
            foreach (PriroRia.CxWSResponseScanStatus status in response.StatusArr)
            {
                // The status is mapped by its number, so both enumerations must share numeric
                // values. A number with no name in CxScanStatus still converts, but ToString then
                // gives digits.
                CxScanStatus scanStatus = (CxScanStatus)(int)status.CurrentStatus;
                // The scheduled time is copied down to whole seconds. The resource key is the
                // status name in upper case, so Queued looks up QUEUED.
                scans.Add(new CxScanEntity
                {
                    ScanID = status.ScanId, ProjectID = status.ProjectId, ScanName = status.ProjectName, RunID = status.RunId,
                    ScanDate = new DateTime(status.TimeScheduled.Year, status.TimeScheduled.Month, status.TimeScheduled.Day,
                        status.TimeScheduled.Hour, status.TimeScheduled.Minute, status.TimeScheduled.Second),
                    ScanStatus = scanStatus, ScanStatusAsString = GetTermFromResource(scanStatus.ToString().ToUpper())
                });
            }
        }
        else
        {
            // Any unsuccessful reply, or a null array, binds the empty list, so the grid empties
            // instead of keeping old rows.
            lblError.Text = response.ErrorMessage;
        }
        // The grid binds to a table, not the list, and ItemDataBound reads ScanStatus from each
        // row's DataRowView.
        QueueGrid.DataSource = GenericToDataTable.ConvertTo(scans);
    }

    private void QueueGrid_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            // The cast expects the converted table to keep ScanStatus as the enum value.
            CxScanStatus status = (CxScanStatus)((System.Data.DataRowView)e.Item.DataItem)["ScanStatus"];
            LinkButton cancel = (LinkButton)e.Item.FindControl("lbCancel"), postpone = (LinkButton)e.Item.FindControl("lbPostpone");
            cancel.Text = GetTermFromResource("CANCEL_SCAN");
            // Any status other than queued or working hides both links.
            cancel.Visible = status == CxScanStatus.Queued || status == CxScanStatus.Working;
            postpone.Text = GetTermFromResource("POSTPONE");
            postpone.Visible = status == CxScanStatus.Queued;
        }
    }

    private void QueueGrid_ItemCommand(object sender, GridCommandEventArgs e)
    {
        GridDataItem item = e.Item as GridDataItem;
        if (item == null || (e.CommandName != "CancelScan" && e.CommandName != "Postpone"))
        {
            return;
        }
        // Commands act on the run id, not the scan id, so RunID must be a data key of the grid and
        // stored as a string.
        string runId = (string)item.GetDataKeyValue("RunID");
        PriroRia.CxWSBasicRepsonse response = e.CommandName == "CancelScan"
            ? m_DataGate.CancelScan(ApplicationSessionID, runId)
            : m_DataGate.PostponeScan(ApplicationSessionID, runId);
        lblError.Text = response.IsSuccesfull ? string.Empty : response.ErrorMessage;
        // Rebind fetches the statuses again so the canceled or postponed scan shows its new state.
        QueueGrid.Rebind();
    }

    #endregion
}
