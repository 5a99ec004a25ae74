/*
 * Lists scans in a Telerik grid, narrowed to one project when the query string carries a numeric
 * projectid, and shows details for the row whose ID is held in a hidden field. customInitPage
 * wires the grid events. NeedDataSource reads the table cached in m_DataSource, and ItemCreated
 * fills the scan-type filter and the CSV text. PreRender selects the matching row, builds each
 * row's report links and calls showDetails, which fetches the scan's properties, draws two charts
 * and loads the comment. Delete and comment update go through m_DataGate with the session ID and
 * then rebind; delete also clears the cache so the table is fetched again.
 */
#region Imports

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using PriroRia;
using System.Collections.Generic;
using Telerik.Charting;
using Telerik.Charting.Styles;
using System.Drawing;
using CxControls;

#endregion

public partial class Scans : CxPortalPage
{
    #region Fields
    /// <summary>
    /// Source of the raw scan table; it is read only by the lazy m_DataSource getter.
    /// </summary>
    private CxScansScreenDataHelper helper = new CxScansScreenDataHelper();





    #endregion


    #region Properties
    /// <summary>
    /// Table cached for the life of this page instance; it stays null until first read and is reset
    /// to null after a successful delete.
    /// </summary>
    private DataTable m_ScansData;
    private DataTable m_DataSource
    {
        get
        {
            // The table is loaded on first access only, so repeated NeedDataSource calls in one
            // request reuse the same filtered table.
            if (m_ScansData == null)
            {
                m_ScansData = helper.GetScans();
                // Opened from a project of Projects.aspx: that project's scans.
                long projectId;
                // A missing or non-numeric projectid fails TryParse, and all scans are kept.
                if (long.TryParse(Request.QueryString["projectid"], out projectId))
                {
                    // Select returns a DataRow array rather than a live view, so rows can be
                    // removed while iterating; with projectid=7 the expression "<column> <> 7"
                    // matches the other projects' rows, and those are dropped.
                    foreach (DataRow row in m_ScansData.Select(CxScansScreenDataHelper.ScanTableSchema.ProjectIDColumn + " <> " + projectId))
                    {
                        m_ScansData.Rows.Remove(row);
                    }
                }
            }
            return m_ScansData;
        }
    }

    /// <summary>
    /// Selected scan ID, or -1 when the hidden field is empty; a non-empty value that is not
    /// numeric makes long.Parse throw.
    /// </summary>
    private long m_SelectedScanID
    {
        get
        {
            if (hdnSelectedScan.Value != string.Empty)
            {
                return long.Parse(hdnSelectedScan.Value);
            }
            else
            {
                return -1;
            }
        }
    }

    #endregion
    #region Event Handlers
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    #endregion



    #region Public Methods

    /// <summary>
    /// Applies localized text to labels, grid headers, chart messages, buttons and tabs; the column
    /// lookups depend on the grid's unique names matching the schema constants and the literal
    /// "ACTION", and the tab strip needs at least two tabs.
    /// </summary>
    protected override void bindlabels()
    {
        lblScreenTitle.InnerText = GetTermFromResource("SCANS");
        lblNoRecord.InnerText = GetTermFromResource("NO_RECORD_SELECTED");
        ScansGrid.Columns.FindByUniqueName(CxScansScreenDataHelper.ScanTableSchema.ScanDateColumn).HeaderText = GetTermFromResource("SCAN_DATE");
        ScansGrid.Columns.FindByUniqueName(CxScansScreenDataHelper.ScanTableSchema.ScanFinishDateColumn).HeaderText = GetTermFromResource("SCAN_FINISH");
        ScansGrid.Columns.FindByUniqueName(CxScansScreenDataHelper.ScanTableSchema.ProjectNameColumn).HeaderText = GetTermFromResource("PROJECT_NAME");
        ScansGrid.Columns.FindByUniqueName(CxScansScreenDataHelper.ScanTableSchema.ProjectOwnerColumn).HeaderText = GetTermFromResource("PROJECT_OWNER");
        ScansGrid.Columns.FindByUniqueName(CxScansScreenDataHelper.ScanTableSchema.RiskLevelScoreColumn).HeaderText = GetTermFromResource("RISK_LEVEL_SCORE");
        ScansGrid.Columns.FindByUniqueName("ACTION").HeaderText = GetTermFromResource("ACTION");

        lblScanVulner.InnerText = GetTermFromResource("SCAN_TOP_5_VULNERABILITIES");
        // InnerHtml is used so the non-breaking-space padding renders around the localized text.
        lblScanRisk.InnerHtml = string.Format("&nbsp;&nbsp;{0}&nbsp;&nbsp;", GetTermFromResource("RISK_INDICATOR"));
        // This message shows when a chart has no series, for example when
        // GenerateScanVulerabilityGraph receives an empty array and returns before adding one.
        ScanRiskChart.PlotArea.EmptySeriesMessage.TextBlock.Text = GetTermFromResource("NO_HIGH_OR_MEDIUM_VULNERABILITIES");
        ScanRiskChart.PlotArea.EmptySeriesMessage.TextBlock.Appearance.TextProperties.Color = Color.Green;
        ScanVulnerabilitiesChart.PlotArea.EmptySeriesMessage.TextBlock.Text = GetTermFromResource("NO_HIGH_OR_MEDIUM_VULNERABILITIES");
        ScanVulnerabilitiesChart.PlotArea.EmptySeriesMessage.TextBlock.Appearance.TextProperties.Color = Color.Green;
       
        this.btnUpdate.Text = GetTermFromResource("EDIT");
        this.btnCancel.Text = GetTermFromResource("CANCEL");
        ScanTabStrip.Tabs[0].Text = GetTermFromResource("MONITORING");
        ScanTabStrip.Tabs[1].Text = GetTermFromResource("COMMENTS");
    }

    #endregion

    /// <summary>
    /// Saves the comment text for the selected scan, then rebinds the grid so the list and details
    /// are redrawn.
    /// </summary>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        m_DataGate.UpdateScanComment(ApplicationSessionID, m_SelectedScanID, txtCmmts.Text);
        ScansGrid.Rebind();
    }

    protected void btnScanDetail_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Maps a score to a CSS bucket by integer division: 47 gives "4", 99 gives "9", and 100 or
    /// more gives "10"; a negative score such as -15 gives "-1".
    /// </summary>
    protected string parseScore2CssValue(int i_RiskLevelScore)
    {
        if (i_RiskLevelScore < 100)
        {
            return (i_RiskLevelScore / 10).ToString();
        }
        else
        {
            return "10";
        }
    }

    /// <summary>
    /// Wraps the score in parentheses: "42" becomes "(42)".
    /// </summary>
    protected string getScanRiskMessage(string i_RiskScore)
    {
        return string.Format("({0})", i_RiskScore);
    }

    /// <summary>
    /// Event handlers are attached in code here rather than in markup; the toolbar string names a
    /// client-side JavaScript function.
    /// </summary>
    protected override void customInitPage()
    {
        this.ScansGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";

        this.ScansGrid.DeleteCommand += new GridCommandEventHandler(ScansGrid_DeleteCommand);
        this.ScansGrid.NeedDataSource += new GridNeedDataSourceEventHandler(ScansGrid_NeedDataSource);
        this.ScansGrid.PreRender += new EventHandler(ScansGrid_PreRender);
        this.ScansGrid.ItemCreated += new GridItemEventHandler(ScansGrid_ItemCreated);
    }

    /// <summary>
    /// Handles three kinds of item: the filter row gets its combo items, the header gets the
    /// scan-type title, and data rows get readable scan-type text during CSV export.
    /// </summary>
    void ScansGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridFilteringItem)
        {
            setupFilters(e.Item as GridFilteringItem);
        }
        else if (e.Item is GridHeaderItem)
        {
            // The IsIncremental column has a header only in CSV export; on screen its header is
            // blank.
            this.ScansGrid.Columns.FindByUniqueName(CxScansScreenDataHelper.ScanTableSchema.IsIncremental).HeaderText = (sender as CxGrid).IsCSVExport  ? GetTermFromResource("SCAN_TYPE") : string.Empty;
        }
        else if (e.Item is GridDataItem)
        {
          if ((sender as CxGrid).IsCSVExport)
          {
              TableCell cell = (e.Item as GridDataItem)[CxScansScreenDataHelper.ScanTableSchema.IsIncremental];
              // The guard skips items that carry no DataRowView, so the cell text is only replaced
              // when row data is present.
              if (e.Item.DataItem != null && e.Item.DataItem is DataRowView)
              {
                  // The unboxing cast throws if the column holds DBNull instead of a bool.
                  bool isIncremental = (bool)(e.Item.DataItem as DataRowView)[CxScansScreenDataHelper.ScanTableSchema.IsIncremental];
                  cell.Text = isIncremental ? GetTermFromResource("INCREMENTAL_SCAN") : GetTermFromResource("FULL_SCAN");
              }
          }            
        }
    }

    /// <summary>
    /// Maps the incremental flag to an image file name; i_Type must be a boxed bool, and a null
    /// argument throws on unboxing.
    /// </summary>
    protected string getScanTypeIcon(object i_Type)
    {
        string to_Return = string.Empty;
        if ((bool)i_Type)
        {
            to_Return = "InrementalScan.png";
        }
        else
        {
            to_Return = "FullScan.png";
        }
        return to_Return;
    }

    /// <summary>
    /// Deletes the scan behind the clicked row; the "ScanID" data key must hold a long for the cast
    /// to succeed.
    /// </summary>
    void ScansGrid_DeleteCommand(object sender, GridCommandEventArgs e)
    {

        long scanID = (long)(e.Item as GridDataItem).GetDataKeyValue("ScanID");

        PriroRia.CxWSBasicRepsonse result = m_DataGate.DeleteScan(ApplicationSessionID, scanID);
        // On failure nothing changes and the grid keeps its rows; on success both the cache and
        // DataSource are cleared, so Rebind raises NeedDataSource and reloads through
        // helper.GetScans.
        if (result.IsSuccesfull)
        {
            m_ScansData = null;
            ScansGrid.DataSource = null;
            ScansGrid.Rebind();
        }

    }

    /// <summary>
    /// Loads the selected scan's properties and fills both charts and the comment box; when the
    /// response is not successful, the charts and comment keep their previous content.
    /// </summary>
    void getScanGraphs()
    {
        if (m_SelectedScanID != -1)
        {
            // The hidden field is parsed again here, as an int, for the GetScanProperties call.
            int scanID = int.Parse(hdnSelectedScan.Value);
            PriroRia.CxWSResponseScanProperties result = m_DataGate.GetScanProperties(ApplicationSessionID, scanID);
            if (result.IsSuccesfull)
            {
                GenerateScanRiskGraph(result.ScanRiskParams);
                GenerateScanVulerabilityGraph(result.Top5Vulnes);
                this.txtCmmts.Text = result.Comment;
            }
        }

    }
    /// <summary>
    /// Runs after binding. It selects the row matching m_SelectedScanID, wires each row's action
    /// images to client-side report calls, and then shows or hides the detail panel.
    /// </summary>
    void ScansGrid_PreRender(object sender, EventArgs e)
    {
        bool isAnyScanSelected = false;
        HtmlGenericControl span;
        HtmlImage image;
        foreach (GridDataItem dataItem in ScansGrid.Items)
        {

            // Only the first matching row is selected; if the selected scan is not among the
            // current items (filtered, paged or deleted), no row is selected and the details stay
            // hidden.
            if (!isAnyScanSelected && ((long)dataItem.GetDataKeyValue(CxScansScreenDataHelper.ScanTableSchema.ScanIDColumn)) == m_SelectedScanID)
            {
                dataItem.Selected = true;
                isAnyScanSelected = true;
            }

            // Only items bound in this request carry a DataRowView; the other items skip the
            // decoration below.
            if (dataItem.DataItem != null)
            {
                // Cells are addressed by position (3 for risk, 4 for actions), so reordering the
                // grid columns changes which controls are found.
                span = dataItem.Cells[3].FindControl("spnScanRisk") as HtmlGenericControl;
                if (span != null)
                {
                    span.InnerHtml = getScanRiskMessage((dataItem.DataItem as DataRowView).Row["RiskLevelScore"].ToString());
                }

                // This block assumes divScanRisk exists whenever spnScanRisk does, because its
                // result is not null-checked before Attributes is set.
                if (span != null)
                {
                    span = dataItem.Cells[3].FindControl("divScanRisk") as HtmlGenericControl;
                    // RiskLevelScore must unbox to int; a score of 47 yields the class
                    // "RiskContainer RiskContainer4".
                    span.Attributes["class"] = string.Format("RiskContainer RiskContainer{0}", parseScore2CssValue((int)(dataItem.DataItem as DataRowView).Row["RiskLevelScore"]));
                }

                image = dataItem.Cells[4].FindControl("imgPdf") as HtmlImage;
                if (image != null)
                {
                    // ScanID and ProjectID are emitted as bare numbers, while the project name is
                    // JavaScript-string encoded because it sits inside single quotes.
                    image.Attributes["onclick"] = string.Format("openReport('PDF',{0},{1},'{2}','{3}')",
                        (dataItem.DataItem as DataRowView).Row["ScanID"].ToString(),
                        (dataItem.DataItem as DataRowView).Row["ProjectID"].ToString(),
                        HttpUtility.JavaScriptStringEncode((dataItem.DataItem as DataRowView).Row["ProjectName"].ToString()),
                        (dataItem.DataItem as DataRowView).Row["ScanDate"].ToString());
                    image.Attributes["title"] = GetTermFromResource("CLICK_2_VIEW_PDF_REPORT");
                }

                image = dataItem.Cells[4].FindControl("imgViewer") as HtmlImage;
                if (image != null)
                {
                    image.Attributes["onclick"] = string.Format("openReport('VIEWER',{0},{1},'{2}','{3}')",
                        (dataItem.DataItem as DataRowView).Row["ScanID"].ToString(),
                        (dataItem.DataItem as DataRowView).Row["ProjectID"].ToString(),
                        HttpUtility.JavaScriptStringEncode((dataItem.DataItem as DataRowView).Row["ProjectName"].ToString()),
                        (dataItem.DataItem as DataRowView).Row["ScanDate"].ToString());
                    image.Attributes["title"] = GetTermFromResource("CLICK_2_OPEN_VIEWER");
                }

                image = dataItem.Cells[4].FindControl("imgSummery") as HtmlImage;
                if (image != null)
                {
                    // openSummery takes its arguments in a different order from openReport: scan
                    // ID, then quoted project name, then project ID.
                    image.Attributes["onclick"] = string.Format("openSummery({0},'{1}',{2})",
                        (dataItem.DataItem as DataRowView).Row["ScanID"].ToString(),
                        HttpUtility.JavaScriptStringEncode((dataItem.DataItem as DataRowView).Row["ProjectName"].ToString()),
                        (dataItem.DataItem as DataRowView).Row["ProjectID"].ToString());
                    image.Attributes["title"] = GetTermFromResource("CLICK_2_OPEN_SUMMARY");
                }

                image = dataItem.Cells[4].FindControl("imgExcel") as HtmlImage;
                if (image != null)
                {
                    // The 'EXCEL' report type is paired with the EXPORT_AS_CSV tooltip.
                    image.Attributes["onclick"] = string.Format("openReport('EXCEL',{0},{1},'{2}','{3}')",
                        (dataItem.DataItem as DataRowView).Row["ScanID"].ToString(),
                        (dataItem.DataItem as DataRowView).Row["ProjectID"].ToString(),
                        HttpUtility.JavaScriptStringEncode((dataItem.DataItem as DataRowView).Row["ProjectName"].ToString()),
                        (dataItem.DataItem as DataRowView).Row["ScanDate"].ToString());
                    image.Attributes["title"] = GetTermFromResource("EXPORT_AS_CSV");
                }

                image = dataItem.Cells[4].FindControl("imgRtf") as HtmlImage;
                if (image != null)
                {
                    image.Attributes["onclick"] = string.Format("openReport('RTF',{0},{1},'{2}','{3}')",
                        (dataItem.DataItem as DataRowView).Row["ScanID"].ToString(),
                        (dataItem.DataItem as DataRowView).Row["ProjectID"].ToString(),
                        HttpUtility.JavaScriptStringEncode((dataItem.DataItem as DataRowView).Row["ProjectName"].ToString()),
                        (dataItem.DataItem as DataRowView).Row["ScanDate"].ToString());
                    image.Attributes["title"] = GetTermFromResource("EXPORT_AS_RTF");
                }

                image = dataItem.Cells[4].FindControl("imgScannedFileExcel") as HtmlImage;
                if (image != null)
                {
                    image.Attributes["onclick"] = string.Format("openReport('SCANNEDFILES',{0},{1},'{2}','{3}')",
                        (dataItem.DataItem as DataRowView).Row["ScanID"].ToString(),
                        (dataItem.DataItem as DataRowView).Row["ProjectID"].ToString(),
                        HttpUtility.JavaScriptStringEncode((dataItem.DataItem as DataRowView).Row["ProjectName"].ToString()),
                        (dataItem.DataItem as DataRowView).Row["ScanDate"].ToString());
                    image.Attributes["title"] = GetTermFromResource("CLICK_2_VIEW_SCANNED_FILES_REPORT");

                }

                image = dataItem.Cells[4].FindControl("imgXml") as HtmlImage;
                if (image != null)
                {
                    image.Attributes["onclick"] = string.Format("openReport('XML',{0},{1},'{2}','{3}')",
                        (dataItem.DataItem as DataRowView).Row["ScanID"].ToString(),
                        (dataItem.DataItem as DataRowView).Row["ProjectID"].ToString(),
                        HttpUtility.JavaScriptStringEncode((dataItem.DataItem as DataRowView).Row["ProjectName"].ToString()),
                        (dataItem.DataItem as DataRowView).Row["ScanDate"].ToString());
                    image.Attributes["title"] = GetTermFromResource("CLICK_2_VIEW_XML_REPORT");

                }

                // The delete image is searched across the whole item rather than in cell 4, and
                // only scanners see it.
                image = dataItem.FindControl("imgDelete") as HtmlImage;
                if (image != null)
                {
                    image.Visible = PortalUser.IsScanner;
                    image.Attributes["title"] = GetTermFromResource("CLICK_2_DELETE_SCAN");
                }
                
            }
        }
        // Called after the loop so the selection result is known; on a page with no rows this
        // hides the details.
        showDetails(isAnyScanSelected);
    }

    /// <summary>
    /// Shows the charts and comment when a scan is selected and otherwise the no-record panel; on
    /// every call it disables the comment box and resets the button text to EDIT.
    /// </summary>
    private void showDetails(bool i_Show)
    {
        if (i_Show)
        {
            getScanGraphs();
        }
        txtCmmts.Attributes["disabled"]= "disabled";
        pnlDetails.Visible = i_Show;
        pnlNoRecord.Visible = !i_Show;
        btnUpdate.Visible = PortalUser.IsScanner;
        btnUpdate.Text = GetTermFromResource("EDIT");
    }

    void ScansGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        ScansGrid.DataSource = m_DataSource;
    }

    /// <summary>
    /// Draws the top vulnerabilities as one stacked-bar series, with one item per entry labelled by
    /// its localized severity.
    /// </summary>
    private void GenerateScanVulerabilityGraph(Vulerability[] vulerabilities)
    {
        ScanVulnerabilitiesChart.RemoveAllSeries();
        // An empty array leaves the chart with no series, so the empty-series message appears; a
        // null array would throw here.
        if (vulerabilities.Length == 0)
            return;
        ChartSeriesItem item = null;
        ScanVulnerabilitiesChart.RemoveAllSeries();
        ChartSeries series = new ChartSeries();
        ScanVulnerabilitiesChart.PlotArea.XAxis.AutoScale = false;

        // Fixed axis from 1 to N in steps of 1, giving exactly one label slot per vulnerability.
        ScanVulnerabilitiesChart.PlotArea.XAxis.AddRange(1, vulerabilities.Length, 1);
       
        // Entries are walked in reverse and placed at slot N-1-i: with N=5, entry 4 lands at slot
        // 0 and entry 0 at slot 4, so the first entry is drawn last.
        for (int i = vulerabilities.Length-1; i >= 0; --i)
        {
            item = new ChartSeriesItem();
            item.Label.TextBlock.Visible = true;
            item.Label.TextBlock.Text = GetTermFromResource(vulerabilities[i].Severity);
            item.YValue = Convert.ToDouble(vulerabilities[i].Count);
            series.Type = Telerik.Charting.ChartSeriesType.StackedBar;
            series.AddItem(item);
            ScanVulnerabilitiesChart.PlotArea.XAxis[vulerabilities.Length - 1 - i].TextBlock.Text = vulerabilities[i].Name;
            // Axis labels are cut to 8 characters.
            ScanVulnerabilitiesChart.PlotArea.XAxis[vulerabilities.Length - 1 - i].TextBlock.Appearance.MaxLength = 8;
            ScanVulnerabilitiesChart.PlotArea.XAxis[vulerabilities.Length - 1 - i].TextBlock.Appearance.TextProperties.Font = new Font(FontFamily.GenericSansSerif ,8);
        }
        ScanVulnerabilitiesChart.AddChartSeries(series);

    }

    /// <summary>
    /// Plots the scan's severity and quantity as a single spline-area point on the risk chart.
    /// </summary>
    private void GenerateScanRiskGraph(PriroRia.ScanRiskLevel scanRiskLevel)
    {
        ChartSeries series = new ChartSeries();
        ChartSeriesItem item = null;
        ScanRiskChart.RemoveAllSeries();
        series.Type = ChartSeriesType.SplineArea;
        item = new ChartSeriesItem();
        item.Label.TextBlock.Visible = false;
        item.Appearance.FillStyle.MainColor = Color.FromArgb(95, 106, 138);
        item.Appearance.FillStyle.FillType = FillType.Solid;
        item.XValue = Convert.ToDouble(scanRiskLevel.Severity);
        // Severity is clamped to the range 1.5 to 97.5 and quantity to 3.5 to 97.5: severity 120
        // becomes 97.5, severity 0 becomes 1.5, and quantity 2 becomes 3.5. The ranges do not
        // overlap, so the order of the clamps does not matter.
        item.XValue = item.XValue >= 97.5 ? 97.5 : item.XValue;
        item.YValue = Convert.ToDouble(scanRiskLevel.Quantity);
        item.YValue = item.YValue >= 97.5 ? 97.5 : item.YValue;
        item.XValue = item.XValue <= 1.5 ? 1.5 : item.XValue;
        item.YValue = item.YValue <= 3.5 ? 3.5 : item.YValue;
        series.AddItem(item);
        ScanRiskChart.AddChartSeries(series);
        ScanRiskChart.PlotArea.YAxis.AxisLabel.TextBlock.Text = GetTermFromResource("QUANTITY");
        ScanRiskChart.PlotArea.XAxis.AxisLabel.TextBlock.Text = GetTermFromResource("SEVERITY");
    }

    /// <summary>
    /// Fills the scan-type filter combo with three entries: "All" with an empty value, then full
    /// and incremental with the values "False" and "True" from bool.ToString. The combo must exist
    /// in the filter row, or Items throws on null.
    /// </summary>
    private void setupFilters(GridFilteringItem i_GridFilteringItem)
    {
        RadComboBox cmbIsIncremental = i_GridFilteringItem.FindControl("cmbScanType") as RadComboBox;
        RadComboBoxItem allItem = new RadComboBoxItem(GetTermFromResource("ALL"), string.Empty);
        allItem.Font.Bold = true;
        allItem.Font.Size = new FontUnit(8, UnitType.Point);
        allItem.Style["white-space"] = "nowrap";
        cmbIsIncremental.Items.Add(allItem);
        allItem = new RadComboBoxItem(GetTermFromResource("FULL_SCAN"), false.ToString());
        allItem.Style["white-space"] = "nowrap";
        cmbIsIncremental.Items.Add(allItem);
        allItem = new RadComboBoxItem(GetTermFromResource("INCREMENTAL_SCAN"), true.ToString());
        allItem.Style["white-space"] = "nowrap";
        cmbIsIncremental.Items.Add(allItem);

    }
}
