/*
 * Asks a data-gate service to start building a report for one scan, then lets the browser poll
 * until the report is ready and shows a link to it. The scan id, project id, name, date and report
 * type are read again from the query string on each access, so every step works on the same
 * request values. On the first request `Page_Load` starts generation and registers a client timer
 * that calls `checkScanStatus` every two seconds. `btnRefresh_Click` runs on a later postback and
 * queries the status. Once the report is ready, `reportIsReady` stops the timer and shows the
 * link.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;


public partial class GenerateScanReport : CxPortalPage
{

    /// <summary>
    /// Each member is matched by name, ignoring case, against the "type" query value in
    /// `m_ReportType`.
    /// </summary>
    protected enum ScanReportEnum
    {
        Excel,
        Xml,
        Viewer,
        Pdf,
        ScannedFiles,
        Rtf
    }

    private long m_ScanID
    {
        get
        {
            // Gives -1 when "scanid" is missing or not a valid long, so "scanid=abc" yields -1,
            // which is passed on to the data gate unchanged.
            long res = -1;
            if ((Request.QueryString["scanid"] == null) || (!long.TryParse(Request.QueryString["scanid"], out res)))
                res = -1;
            return res;
        }
    }

    private long m_ProjectID
    {
        get
        {
            // Gives -1 on a missing or invalid "projectid"; the value is used only in the viewer
            // link.
            long res = -1;
            if ((Request.QueryString["projectid"] == null) || (!long.TryParse(Request.QueryString["projectid"], out res)))
                res = -1;
            return res;
        }
    }

    protected string m_ProjectName
    {
        get
        {
            // Gives "Report" when the parameter is absent; an empty value encodes to an empty
            // string and becomes "report" in lower case.
            string res = "Report";
            if (Request.QueryString["projectname"] != null)
            {
                res = HttpUtility.HtmlEncode(Request.QueryString["projectname"]);

                if (String.IsNullOrEmpty(res))
                    res = "report";
            }
            return res;
        }
    }

    protected string m_ScanDate
    {
        get
        {
            // Uses the current time when "scandate" is missing or unparsable, and formats the
            // result with the page culture's date-time format.
            DateTime res = DateTime.Now;
            if ((Request.QueryString["scandate"] == null) || (!DateTime.TryParse(Request.QueryString["scandate"], out res)))
                res = DateTime.Now;
            return res.ToString(PageCulture.DateTimeFormat);
        }
    }

    protected ScanReportEnum m_ReportType
    {
        get
        {
            // Any missing or unknown type, such as "csv", falls through to Xml; "PDF" maps to Pdf
            // because case is ignored.
            string type = Request.QueryString["type"] != null ? Request.QueryString["type"] : string.Empty;
            if (type.Equals(ScanReportEnum.Viewer.ToString(), StringComparison.OrdinalIgnoreCase))
                return ScanReportEnum.Viewer;
            else if (type.Equals(ScanReportEnum.Pdf.ToString(), StringComparison.OrdinalIgnoreCase))
                return ScanReportEnum.Pdf;
            else if (type.Equals(ScanReportEnum.Excel.ToString(), StringComparison.OrdinalIgnoreCase))
                return ScanReportEnum.Excel;
            else if (type.Equals(ScanReportEnum.ScannedFiles.ToString(), StringComparison.OrdinalIgnoreCase))
                return ScanReportEnum.ScannedFiles;
            else if (type.Equals(ScanReportEnum.Rtf.ToString(), StringComparison.OrdinalIgnoreCase))
                return ScanReportEnum.Rtf;
            else
                return ScanReportEnum.Xml;
        }
    }

    /// <summary>
    /// Bind the labels in the server side
    /// </summary>
    protected override void bindlabels()
    {
        btnCancel.ToolTip = btnCancel.Text = CxPortalResourceManager.Instance.GetTermFromResource("CANCEL");
        btnOk.ToolTip = btnOk.Text = CxPortalResourceManager.Instance.GetTermFromResource("OK");
    }

    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // Generation is requested only on the first load, so postbacks from the status check do
        // not start another report.
        if (!IsPostBack)
        {
            PriroRia.CxWSBasicRepsonse scanResponse = generateReport();
            if ((scanResponse == null) || (!scanResponse.IsSuccesfull))
                showError();
            else
                startJavaScriptTimer();
        }
    }

    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        PriroRia.CXWSResponseScanReportStatus resp = getScanReportStatus();
        if ((resp != null) && resp.IsSuccesfull && resp.scanReportReady)
            reportIsReady();
    }

    #endregion

    #region Private Methods

    private void startJavaScriptTimer()
    {
        // The interval id is kept in the global `timer` so that `reportIsReady` can clear it
        // later.
        ScriptManager.RegisterClientScriptBlock(this, GetType(), "_JSTimer", "timer = setInterval(checkScanStatus, 2000);", true);
    }

    private void showError()
    {
    }

    private PriroRia.CxWSBasicRepsonse generateReport()
    {
        PriroRia.CxWSBasicRepsonse res = null;
        // Viewer and Xml both build the XML report; they differ only in the link that
        // `reportIsReady` produces.
        switch (m_ReportType)
        { 
            case ScanReportEnum.Viewer:
            case ScanReportEnum.Xml:
                res = m_DataGate.CreateScanXMLReport(ApplicationSessionID, m_ScanID);
                break;
            case ScanReportEnum.Excel:
                res = m_DataGate.CreateScanExcelReport(ApplicationSessionID, m_ScanID);
                break;
            case ScanReportEnum.Pdf:
                res = m_DataGate.CreateScanPDFReport(ApplicationSessionID, m_ScanID);
                break;
            case ScanReportEnum.ScannedFiles:
                res = m_DataGate.CreateScannedFilesReport(ApplicationSessionID, m_ScanID);
                break;
            case ScanReportEnum.Rtf:
                res = m_DataGate.CreateScanRTFReport(ApplicationSessionID, m_ScanID);
                break;
        }
        return res;
    }

    private PriroRia.CXWSResponseScanReportStatus getScanReportStatus()
    {
        PriroRia.CXWSResponseScanReportStatus res = null;
        // The cases mirror `generateReport`, so the status query is for the same kind of report
        // that was requested.
        switch (m_ReportType)
        {
            case ScanReportEnum.Viewer:
            case ScanReportEnum.Xml:
                res = m_DataGate.GetScanXMLReportStatus(ApplicationSessionID, m_ScanID);
                break;
            case ScanReportEnum.Excel:
                res = m_DataGate.GetScanExcelReportStatus(ApplicationSessionID, m_ScanID);
                break;
            case ScanReportEnum.Pdf:
                res = m_DataGate.GetScanPDFReportStatus(ApplicationSessionID, m_ScanID);
                break;
            case ScanReportEnum.ScannedFiles:
                res = m_DataGate.GetScannedFilesReportStatus(ApplicationSessionID, m_ScanID);
                break;
            case ScanReportEnum.Rtf:
                res = m_DataGate.GetScanRTFReportStatus(ApplicationSessionID, m_ScanID);
                break;
        }
        return res;
    }

    private void reportIsReady()
    {
        // Stops the polling started in `startJavaScriptTimer`.
        ScriptManager.RegisterClientScriptBlock(this, GetType(), "_JSTimerClear", "clearInterval(timer);", true);
        if (m_ReportType != ScanReportEnum.Viewer)
        {
            // The type name is lowered, so Pdf gives "type=pdf"; `ProjectName` carries the
            // HTML-encoded value.
            lnk2report.HRef = string.Format("ShowReport.aspx?type={0}&scanId={1}&ProjectName={2}", m_ReportType.ToString().ToLower(), m_ScanID, m_ProjectName);
            lnk2report.InnerText = GetTermFromResource("DOWNLOAD_REPORT");
        }
        else
        {
            // Formatting `true` writes "True" into `IsAllowedToIgnorePath`.
            lnk2report.HRef = string.Format("ViewerMain.aspx?scanId={0}&ProjectName={1}&ProjectID={2}&IsAllowedToIgnorePath={3}", m_ScanID, m_ProjectName, m_ProjectID, true);
            lnk2report.InnerText = GetTermFromResource("OPEN_VIEWER");
        }
        // Shows the link and hides the loading image and the message table.
        lnk2report.Visible = true;
        imgLoad.Visible = false;
        tblMsg.Visible = false;
    }
    #endregion
}
