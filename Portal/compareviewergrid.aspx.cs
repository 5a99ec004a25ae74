/*
 * Code-behind for a page that lists the results of comparing two scans, whose IDs come from the
 * query string. The grid pulls its rows through NeedDataSource, which asks CxCompareViewerHelper
 * for the compare results of the old and new scan. customInitPage builds a toolbar of state,
 * severity, user and comment actions. Each button's Value is a prefix plus a payload, and the
 * click handler parses it to pick one of the set* methods. Those methods gather the checked rows
 * into ResultStateData records, send them to m_Helper.UpdateResultState and rebind. Hidden fields
 * carry the query ID and the selected path across postbacks, and two static page methods read or
 * save one result's comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Telerik.Web.UI.GridExcelBuilder;
using CxControls;
using System.Web.Services;
using System.Drawing;
using PriroRia;

public partial class CompareViewerGrid : CxViewerBasePage
{
    /// <summary>
    /// Prefixes for toolbar button values: setupToolbar writes prefix + payload and
    /// resultsGridToolbar_ButtonClick strips the prefix with Replace. For example, a value of
    /// "_state_2" yields "2" for setResultState.
    /// </summary>
    protected const string k_SetStateButtonValue = "_state_";
    protected const string k_SetSeverityButtonValue = "_severity_";
    protected const string k_SetUserButtonValue = "_assignedUser_";
    protected const string k_SetEmptyUserButtonValue = "_emptydUser_";
    protected const string k_SetCommentButtonValue = "_cmmt_";
    /// <summary>
    /// Names of grid columns and data keys. PathID and ScanID are read per row with
    /// GetDataKeyValue, and ResultState/ResultSeverity map to the description fields.
    /// </summary>
    private static class CompareResultsGridColumns
    {
        public const string ScanID = "ScanID";
        public const string ResultID = "ResultID";
        public const string PathID = "PathID";
        public const string QueryID = "QueryID";
        public const string QueryName = "QueryName";
        public const string SourceFolder = "SourceFolder";
        public const string SourceFilename = "SourceFilename";
        public const string SourceLine = "SourceLine";
        public const string SourceObject = "SourceObject";
        public const string DestinationFolder = "DestinationFolder";
        public const string DestinationFilename = "DestinationFilename";
        public const string DestinationLine = "DestinationLine";
        public const string DestinationObject = "DestinationObject";
        public const string Comment = "Comment";
        public const string ResultState = "StateDescription";
        public const string ResultSeverity = "SeverityDescription";
        public const string ResultStatus = "ResultStatus";
        public const string CheckBox = "ChkBx";
        public const string AssignedUser = "AssignedUser";
    }
    /// <summary>
    /// Severity icons are shared by the severity filter combo and the severity toolbar buttons, so
    /// both show the same image for a level.
    /// </summary>
    private const string k_SeverityHighIconUrl = "images/Icons/critical16x16.png";
    private const string k_SeverityMediumIconUrl = "images/icons/serious16x16.png";
    private const string k_SeverityLowIconUrl = "images/icons/warning16x16.png";
    private const string k_SeverityInfoIconUrl = "images/icons/information16x16.png";
    private const string k_SeverityComboIconUrl = "images/icons/check.png";
    private const string k_StateComboIconUrl = "images/icons/check.png";
    private const string k_UsersComboIconUrl = "images/icons/check.png";
    private const string k_CommentsIconUrl = "images/Icons/edit.png";
    
    /// <summary>
    /// Largest page size offered in the pager combo; it takes the place of the "all pages" option
    /// that resultsGrid_ItemCreated removes.
    /// </summary>
    private const int k_MaxGridPageSize = 500;

    /// <summary>
    /// Returns -1 when the hidden field is empty or not a valid long. Examples: "" skips TryParse
    /// and keeps -1; "abc" makes TryParse set 0, which is reset to -1; "42" gives 42.
    /// </summary>
    protected long QueryID
    {
        // gets the query ID from the hdnQueryID containing the value
        get
        {
            long queryID = -1;
            if (!String.IsNullOrEmpty(hdnQueryID.Value) && !long.TryParse(hdnQueryID.Value, out queryID))
            {
                queryID = -1;
            }
            return queryID;
        }
    }

    /// <summary>
    /// The selected result's path ID lives in a hidden field, so it survives postbacks. It uses the
    /// same parse rule as QueryID (-1 when empty or invalid), and the setter writes the decimal
    /// string back.
    /// </summary>
    private long m_SelectedPathID
    {
        get
        {
            long pathID = -1;
            if (!String.IsNullOrEmpty(hdnSelectedPathID.Value) && !long.TryParse(hdnSelectedPathID.Value, out pathID))
            {
                pathID = -1;
            }
            return pathID;
        }
        set
        {
            hdnSelectedPathID.Value = value.ToString();
        }
    }

    /// <summary>
    /// Old scan ID from the query string, or -1 when the parameter is missing or not a long.
    /// getResults passes it to the compare call.
    /// </summary>
    private long m_OldScanID
    {
        get
        {
            long scanID = -1;
            if (!String.IsNullOrEmpty(Request.QueryString[CxCompareViewerHelper.OldScanIDQueryStringParameterName]) && !long.TryParse(Request.QueryString[CxCompareViewerHelper.OldScanIDQueryStringParameterName], out scanID))
            {
                scanID = -1;
            }
            return scanID;
        }
    }

    /// <summary>
    /// New scan ID from the query string, with the same -1 rule as m_OldScanID.
    /// </summary>
    private long m_NewScanID
    {
        get
        {
            long scanID = -1;
            if (!String.IsNullOrEmpty(Request.QueryString[CxCompareViewerHelper.NewScanIDQueryStringParameterName]) && !long.TryParse(Request.QueryString[CxCompareViewerHelper.NewScanIDQueryStringParameterName], out scanID))
            {
                scanID = -1;
            }
            return scanID;
        }
    }
    #region Page Events

    /// <summary>
    /// Page method called from client script to read one path's comment. It returns an empty string
    /// when the session lacks "cxSessionId", when no path is found, when the comment is empty, or
    /// when the lookup throws; a thrown error is logged first.
    /// </summary>
    [WebMethod]
    public static string GetResultComment(long i_ScanID, long i_PathID)
    {
        if (System.Web.HttpContext.Current.Session["cxSessionId"] == null)
        {
            return string.Empty;
        }

        string comment = string.Empty;
        try
        {
            CxViewerHelper helper = new CxViewerHelper();
            PriroRia.CxWSResultPath data = helper.GetResultPath(i_ScanID, i_PathID);
            if (data != null)
            {
                if (!string.IsNullOrEmpty(data.Comment))
                {
                    comment = data.Comment;
                }
            }
        }
        catch (Exception e)
        {
            CxLogger.LogError(e);
            comment = string.Empty;
        }

        return comment;
    }

    /// <summary>
    /// Page method that saves one path's comment. With no "cxSessionId" in the session it returns
    /// without saving, and exceptions are logged and swallowed, so the caller gets no sign of
    /// failure either way.
    /// </summary>
    [WebMethod]
    public static void SaveResultComment(long i_ScanID, long i_PathID, long i_ProjectID, string i_Comment)
    {
        if (System.Web.HttpContext.Current.Session["cxSessionId"] == null)
        {
            return;
        }

        try
        {
            CxViewerHelper helper = new CxViewerHelper();
            helper.SaveResultCmmt(i_ScanID, i_PathID, i_ProjectID, i_Comment);
            
        }
        catch (Exception ex)
        {
            CxLogger.LogError(ex);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Hooks the client-side click handler "onClientButtonClicking" (runs in the browser before the
    /// postback) and the server grid events, then builds the toolbar, which also registers the
    /// server ButtonClick handler.
    /// </summary>
    protected override void customInitPage()
    {
        // bind events
        this.ResultsGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";
        this.ResultsGrid.NeedDataSource += new GridNeedDataSourceEventHandler(resultsGrid_NeedDataSource);
        this.ResultsGrid.ItemCreated += new GridItemEventHandler(resultsGrid_ItemCreated);
        this.ResultsGrid.PreRender += new EventHandler(resultsGrid_PreRender);

        setupToolbar();
    }

    /// <summary>
    /// Sets localized header texts by column unique name; the checkbox column gets only a tooltip,
    /// for its select-all header.
    /// </summary>
    protected override void bindlabels()
    {
        this.ResultsGrid.Columns.FindByUniqueName("ResultID").HeaderText = this.GetTermFromResource("ID");
        this.ResultsGrid.Columns.FindByUniqueName("SourceFolder").HeaderText = this.GetTermFromResource("SOURCE_FOLDER");
        this.ResultsGrid.Columns.FindByUniqueName("SourceFilename").HeaderText = this.GetTermFromResource("SOURCE_FILENAME");
        this.ResultsGrid.Columns.FindByUniqueName("SourceLine").HeaderText = this.GetTermFromResource("SOURCE_LINE");
        this.ResultsGrid.Columns.FindByUniqueName("SourceObject").HeaderText = this.GetTermFromResource("SOURCE_OBJECT");
        this.ResultsGrid.Columns.FindByUniqueName("DestinationFolder").HeaderText = this.GetTermFromResource("DESTINATION_FOLDER");
        this.ResultsGrid.Columns.FindByUniqueName("DestinationFilename").HeaderText = this.GetTermFromResource("DESTINATION_FILENAME");
        this.ResultsGrid.Columns.FindByUniqueName("DestinationLine").HeaderText = this.GetTermFromResource("DESTINATION_LINE");
        this.ResultsGrid.Columns.FindByUniqueName("DestinationObject").HeaderText = this.GetTermFromResource("DESTINATION_OBJECT");
        this.ResultsGrid.Columns.FindByUniqueName("StateDescription").HeaderText = this.GetTermFromResource("RESULT_STATE");
        this.ResultsGrid.Columns.FindByUniqueName("SeverityDescription").HeaderText = this.GetTermFromResource("RESULT_SEVERITY");
        this.ResultsGrid.Columns.FindByUniqueName("Comment").HeaderText = this.GetTermFromResource("REMARK");
        this.ResultsGrid.Columns.FindByUniqueName("ChkBx").HeaderTooltip = this.GetTermFromResource("SELECT_ALL");
        this.ResultsGrid.Columns.FindByUniqueName("AssignedUser").HeaderText = this.GetTermFromResource("ASSIGNED_USER");
        this.ResultsGrid.Columns.FindByUniqueName("QueryName").HeaderText = this.GetTermFromResource("QUERY_NAME");
        this.ResultsGrid.Columns.FindByUniqueName("ResultStatus").HeaderText = this.GetTermFromResource("RESULT_STATUS");

        // comment dialog
        ltCommentTitle.Text = this.GetTermFromResource("REMARK");
        btnSave.Text = btnSave.ToolTip = this.GetTermFromResource("SAVE");
        btnCancel.Text = btnCancel.ToolTip = this.GetTermFromResource("CANCEL");
    }
    #endregion

    /// <summary>
    /// Cuts comments longer than CxViewerHelper.NumOfRemarkChars2Display and appends "...", except
    /// during PDF export, where the full text is kept. Encoding runs after the cut, so an entity is
    /// never split. For example, with a limit of N, a comment of N+1 characters becomes its first N
    /// characters plus "...". Null or empty input gives an empty string.
    /// </summary>
    protected string BuildRemarksCell(string i_Comment)
    {
        if (!string.IsNullOrEmpty(i_Comment))
        {
            if (i_Comment.Length > CxViewerHelper.NumOfRemarkChars2Display &&
                !this.ResultsGrid.IsPFDExport)
            {
                return System.Web.HttpUtility.HtmlEncode(i_Comment.Substring(0, CxViewerHelper.NumOfRemarkChars2Display) + "...");
            }
            else
            {
                return System.Web.HttpUtility.HtmlEncode(i_Comment);
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Wraps the status text in bold colored markup by compare status: red for New, green for
    /// Fixed, amber for Reoccured. Any other value gets the plain text. If the boxed status cannot
    /// be unboxed to CompareStatusType, the cast throws and the plain text is returned. The colors
    /// match the status filter items in fillDdlFilters.
    /// </summary>
    protected string formatResultStatus(object i_Status, string i_StatusString)
    {
        string statusTxt = string.Empty;
        try
        {
            switch ((PriroRia.CompareStatusType)i_Status)
            {
                case PriroRia.CompareStatusType.New:
                    statusTxt = string.Format("<b style=\"color:red\">{0}</b>", i_StatusString);
                    break;
                case PriroRia.CompareStatusType.Fixed:
                    statusTxt = string.Format("<b style=\"color:green\">{0}</b>", i_StatusString);
                    break;
                case PriroRia.CompareStatusType.Reoccured:
                    statusTxt = string.Format("<b style=\"color:#FBB917\">{0}</b>", i_StatusString);
                    break;
                default:
                    statusTxt = i_StatusString;
                    break;
            }
        }
        catch (Exception)
        {
            statusTxt = i_StatusString;
        }

        return statusTxt;
    }

    #region Grid Events

    /// <summary>
    /// The grid raises this whenever it needs data, such as the first bind, paging or a Rebind, so
    /// each time the results are fetched again from the service.
    /// </summary>
    private void resultsGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        (sender as RadGrid).DataSource = getResults();
    }

    /// <summary>
    /// Handles three kinds of items: filter rows get their combo boxes filled, data rows are
    /// adjusted for CSV export, and pager rows get a changed page-size list.
    /// </summary>
    private void resultsGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridFilteringItem)
        {
            fillDdlFilters(e.Item);
        }
        else if (e.Item is GridDataItem)
        {
            // Only during CSV export, when the row is bound to a CxCompareResult. Otherwise the
            // cell keeps its HTML template output.
            if ((sender as CxGrid).IsCSVExport && ((e.Item as GridDataItem).DataItem != null) &&
                    (((GridDataItem)e.Item).DataItem is CxCompareResult))
            {
                // need to override the Remark in this case, since we need to replace the Remark separator and not to display the HMTL.
                CxCompareResult result = (CxCompareResult)((GridDataItem)e.Item).DataItem;

                (e.Item as GridDataItem)["Comment"].Text = result.Comment.Replace(CxViewerHelper.CommentSeparator, ' ');
                (e.Item as GridDataItem)["ResultStatus"].Text = result.ResultStatusString;
            }
        }
        else if (e.Item is GridPagerItem)
        {
            // remove the 100000 page size option because of performance issues when exporting all results

            RadComboBox pageSizeCB = (RadComboBox)(e.Item.FindControl("PageSizeComboBox"));
            // Hooked on PreRender so width, item text and selection are set after the grid has set
            // up the combo for this request.
            pageSizeCB.PreRender += new EventHandler(pageSizeCombo_PreRender);

            // Drops the all-results page size if the combo holds it.
            RadComboBoxItem allResultsItem = pageSizeCB.FindItemByValue(CxPortalConsts.CX_GRID_ALL_PAGES_SIZE.ToString());
            if (allResultsItem != null)
            {
                pageSizeCB.Items.Remove(allResultsItem);
            }

            // Adds the 500 option only if it is not already there, so repeated item creation does
            // not duplicate it. The ownerTableViewId attribute links the item to this table view's
            // client ID.
            if (pageSizeCB.FindItemByValue(k_MaxGridPageSize.ToString()) == null)
            {
                RadComboBoxItem maxResultsItem = new RadComboBoxItem(k_MaxGridPageSize.ToString(), k_MaxGridPageSize.ToString());
                maxResultsItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                pageSizeCB.Items.Add(maxResultsItem);
            }
        }
    }

    /// <summary>
    /// Narrows the combo, resets the 500 item's text and selects the grid's current page size. Any
    /// failure, such as the 500 item being absent, is swallowed, so the pager still renders.
    /// </summary>
    private void pageSizeCombo_PreRender(object sender, EventArgs e)
    {
        try
        {
            (sender as RadComboBox).Width = Unit.Pixel(50);
            (sender as RadComboBox).FindItemByValue(k_MaxGridPageSize.ToString()).Text = k_MaxGridPageSize.ToString();
            (sender as RadComboBox).SelectedValue = ResultsGrid.PageSize.ToString();
        }
        catch
        {

        }
    }
    #region GridFilter events
    /// <summary>
    /// Fills the state, severity and status filter combos. Each starts with an "ALL" item whose
    /// value is empty. State items come from the cached state list with ResultID as value; severity
    /// items use the numeric severity as value; status items use the numeric CompareStatusType.
    /// </summary>
    private void fillDdlFilters(GridItem i_GridItem)
    {
        GridFilteringItem filterItem = (GridFilteringItem)i_GridItem;
        // fill states
        RadComboBox cmbState = (filterItem.FindControl("cmbStateFilter") as RadComboBox);
        List<PriroRia.ResultState> states = CxPortalCacheManager.Default.GetResultStateList();

        // add 'all'
        RadComboBoxItem allStatesItem = new RadComboBoxItem(GetTermFromResource("ALL"), string.Empty);
        allStatesItem.Font.Bold = true;
        allStatesItem.Font.Size = new FontUnit(8, UnitType.Point);
        allStatesItem.Style["white-space"] = "nowrap";
        cmbState.Items.Add(allStatesItem);

        foreach (PriroRia.ResultState state in states)
        {
            RadComboBoxItem item = new RadComboBoxItem(state.ResultName, state.ResultID.ToString());
            item.Font.Bold = true;
            item.Font.Size = new FontUnit(8, UnitType.Point);
            item.Style["white-space"] = "nowrap";
            cmbState.Items.Add(item);
        }

        // fill SEVERITIES
        RadComboBox cmbSeverity = (filterItem.FindControl("cmbSeverityFilter") as RadComboBox);

        // add 'all'
        allStatesItem = new RadComboBoxItem(GetTermFromResource("ALL"), string.Empty);
        allStatesItem.Font.Bold = true;
        allStatesItem.Font.Size = new FontUnit(8, UnitType.Point);
        allStatesItem.Style["white-space"] = "nowrap";
        cmbSeverity.Items.Add(allStatesItem);

        // Counts down from cxHigh to cxInfo, so the combo lists the highest severity first; this
        // needs cxHigh to be numerically above cxInfo. The default branch labels every value that
        // is not high, medium or low as INFO.
        for (int i = (int)CxWSResultSeverity.cxHigh; i >= (int)CxWSResultSeverity.cxInfo; i--)
        {
            RadComboBoxItem item = new RadComboBoxItem(string.Empty, i.ToString());
            item.Font.Bold = true;
            item.Font.Size = new FontUnit(8, UnitType.Point);
            item.Style["white-space"] = "nowrap";
            switch (i)
            {
                case (int)CxWSResultSeverity.cxHigh:
                    item.Text = GetTermFromResource("HIGH");
                    item.ImageUrl = k_SeverityHighIconUrl;
                    break;
                case (int)CxWSResultSeverity.cxMedium:
                    item.Text = GetTermFromResource("MEDIUM");
                    item.ImageUrl = k_SeverityMediumIconUrl;
                    break;

                case (int)CxWSResultSeverity.cxLow:
                    item.Text = GetTermFromResource("LOW");
                    item.ImageUrl = k_SeverityLowIconUrl;
                    break;

                default:
                    item.Text = GetTermFromResource("INFO");
                    item.ImageUrl = k_SeverityInfoIconUrl;
                    break;
            }
            
            cmbSeverity.Items.Add(item);
        }

        // fill Status
        RadComboBox cmbStatus = (filterItem.FindControl("cmbResultStatus") as RadComboBox);

        // add 'all'
        allStatesItem = new RadComboBoxItem(GetTermFromResource("ALL"), string.Empty);
        allStatesItem.Font.Bold = true;
        allStatesItem.Font.Size = new FontUnit(8, UnitType.Point);
        allStatesItem.Style["white-space"] = "nowrap";
        cmbStatus.Items.Add(allStatesItem);

        //new item
        RadComboBoxItem newItem = new RadComboBoxItem(GetTermFromResource(PriroRia.CompareStatusType.New.ToString()), ((int)PriroRia.CompareStatusType.New).ToString());
        newItem.ForeColor = Color.Red;
        newItem.Font.Bold = true;
        cmbStatus.Items.Add(newItem);

        //fixed
        RadComboBoxItem fixedItem = new RadComboBoxItem(GetTermFromResource(PriroRia.CompareStatusType.Fixed.ToString()), ((int)PriroRia.CompareStatusType.Fixed).ToString());
        fixedItem.ForeColor = Color.Green;
        fixedItem.Font.Bold = true;
        cmbStatus.Items.Add(fixedItem);

        //recurrent
        RadComboBoxItem recItem = new RadComboBoxItem(GetTermFromResource(PriroRia.CompareStatusType.Reoccured.ToString()), ((int)PriroRia.CompareStatusType.Reoccured).ToString());
        recItem.ForeColor = System.Drawing.ColorTranslator.FromHtml("#FBB917");
        recItem.Font.Bold = true;
        cmbStatus.Items.Add(recItem);

    }
    #endregion
    /// <summary>
    /// Creates a new helper on each call and returns the compare list for the two scan IDs from the
    /// query string.
    /// </summary>
    private List<CxCompareResult> getResults()
    {
        CxCompareViewerHelper helper = new CxCompareViewerHelper();
        return helper.GetCompareResults(m_OldScanID, m_NewScanID);
    }
    #endregion

    #region Result Set State Events
    /// <summary>
    /// Picks the action by testing the clicked value's prefix in turn: state, severity, user, empty
    /// user, comment. A value that matches no prefix does nothing.
    /// </summary>
    private void resultsGridToolbar_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (e.Item.Value.Contains(k_SetStateButtonValue))
        {
            string selectedState = e.Item.Value.Replace(k_SetStateButtonValue, string.Empty);
            setResultState(selectedState);
        }
        else
        {
            if (e.Item.Value.Contains(k_SetSeverityButtonValue))
            {
                string selectedSeverity = e.Item.Value.Replace(k_SetSeverityButtonValue, string.Empty);
                setResultSeverity(selectedSeverity);
            }
            else
            {
                if (e.Item.Value.Contains(k_SetUserButtonValue))
                {
                    string selectedUser = e.Item.Value.Replace(k_SetUserButtonValue, string.Empty);
                    setAssignUser(selectedUser);
                 }
                else
                {
                    // The "None" button clears the assignment by passing an empty user name.
                    if (e.Item.Value.Contains(k_SetEmptyUserButtonValue))
                    {
                        string selectedUser = string.Empty;
                        setAssignUser(selectedUser);
                    
                 }
                    else if (e.Item.Value.Contains(k_SetCommentButtonValue))
                    {
                        setMultiComments();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets one remark on every checked row: the text of txtCmmt is sent with the RemarkMask label
    /// type and an empty data field. UpdateResultState is called whenever the grid has rows, even
    /// with an empty list if nothing is checked. The grid is rebound only when at least one row was
    /// checked.
    /// </summary>
    private void setMultiComments()
    {
        bool checkedResult = false;
        if (ResultsGrid.Items.Count > 0)
        {
            List<ResultStateData> results2Update = new List<ResultStateData>();
            foreach (GridDataItem gridItem in ResultsGrid.Items)
            {
                CheckBox chkSel = gridItem.FindControl("chkSel") as CheckBox;
                if (chkSel.Checked)
                {
                    checkedResult = true;
                    // Data key values are unboxed straight to long, so the grid's PathID and
                    // ScanID keys must hold longs or this cast throws.
                    long pathID = (long)gridItem.GetDataKeyValue(CompareResultsGridColumns.PathID);
                    long scanID = (long)gridItem.GetDataKeyValue(CompareResultsGridColumns.ScanID);
                    results2Update.Add(new ResultStateData()
                    {
                        data = string.Empty,
                        PathId = pathID,
                        projectId = this.ProjectID,
                        Remarks = txtCmmt.Text,
                        ResultLabelType = (int)CxWSResultLabelType.RemarkMask,
                        scanId = scanID
                    });
                    
                }
            }
            m_Helper.UpdateResultState(results2Update.ToArray());
            if (checkedResult)
            {
                ResultsGrid.Rebind();
            }
        }
    }

    /// <summary>
    /// Same gather-and-update pattern as setMultiComments, with the State label type. The data
    /// field is the state ID string taken from the button value.
    /// </summary>
    private void setResultState(string i_State)
    {
        bool checkedResult = false;
        if (ResultsGrid.Items.Count > 0)
        {
            List<PriroRia.ResultStateData> results2Update = new List<PriroRia.ResultStateData>();
            foreach (GridDataItem gridItem in ResultsGrid.Items)
            {
                CheckBox chkSel = gridItem.FindControl("chkSel") as CheckBox;
                if (chkSel.Checked)
                {
                    checkedResult = true;
                    long pathID = (long)gridItem.GetDataKeyValue(CompareResultsGridColumns.PathID);
                    long scanID = (long)gridItem.GetDataKeyValue(CompareResultsGridColumns.ScanID);
                    results2Update.Add(new PriroRia.ResultStateData()
                    {
                        data = i_State,
                        PathId = pathID,
                        projectId = this.ProjectID,
                        Remarks = string.Empty,
                        ResultLabelType = (int)CxWSResultLabelType.State,
                        scanId = scanID
                    });
                }
            }
            m_Helper.UpdateResultState(results2Update.ToArray());
            if (checkedResult)
            {
                ResultsGrid.Rebind();
            }
        }
    }

    /// <summary>
    /// Same pattern with the Severity label type. The data field is the numeric severity string
    /// that setupToolbar put in the button value.
    /// </summary>
    private void setResultSeverity(string i_Severity)
    {
        bool checkedResult = false;
        if (ResultsGrid.Items.Count > 0)
        {
            List<PriroRia.ResultStateData> results2Update = new List<PriroRia.ResultStateData>();
            foreach (GridDataItem gridItem in ResultsGrid.Items)
            {
                CheckBox chkSel = gridItem.FindControl("chkSel") as CheckBox;
                if (chkSel.Checked)
                {
                    checkedResult = true;
                    long pathID = (long)gridItem.GetDataKeyValue(CompareResultsGridColumns.PathID);
                    long scanID = (long)gridItem.GetDataKeyValue(CompareResultsGridColumns.ScanID);
                    results2Update.Add(new PriroRia.ResultStateData()
                    {
                        data = i_Severity,
                        PathId = pathID,
                        projectId = this.ProjectID,
                        Remarks = string.Empty,
                        ResultLabelType = (int)CxWSResultLabelType.Severity,
                        scanId = scanID,
                    });
                }
            }
            m_Helper.UpdateResultState(results2Update.ToArray());
            if (checkedResult)
            {
                ResultsGrid.Rebind();
            }
        }
    }

    /// <summary>
    /// Same pattern with the AssignedUser label type. An empty name comes from the "None" button.
    /// </summary>
    private void setAssignUser(string i_UserName)
    {
        bool checkedResult = false;
        if (ResultsGrid.Items.Count > 0)
        {
            List<PriroRia.ResultStateData> results2Update = new List<PriroRia.ResultStateData>();
            foreach (GridDataItem gridItem in ResultsGrid.Items)
            {
                CheckBox chkSel = gridItem.FindControl("chkSel") as CheckBox;
                if (chkSel.Checked)
                {
                    checkedResult = true;
                    long pathID = (long)gridItem.GetDataKeyValue(CompareResultsGridColumns.PathID);
                    long scanID = (long)gridItem.GetDataKeyValue(CompareResultsGridColumns.ScanID);
                    results2Update.Add(new PriroRia.ResultStateData()
                    {
                        data = i_UserName,
                        PathId = pathID,
                        projectId = this.ProjectID,
                        Remarks = string.Empty,
                        ResultLabelType = (int)CxWSResultLabelType.AssignedUser,
                        scanId = scanID,
                    });
                }
            }
            m_Helper.UpdateResultState(results2Update.ToArray());
            if (checkedResult)
            {
                ResultsGrid.Rebind();
            }
        }
    }

    #endregion
    /// <summary>
    /// Gives every row the select tooltip and selects the first row whose bound PathID equals the
    /// stored selection. DataItem is only set on rows bound in this request, so rows without it
    /// cannot match.
    /// </summary>
    private void resultsGrid_PreRender(object sender, EventArgs e)
    {
        bool selected = false;
        foreach (GridDataItem row in ResultsGrid.Items)
        {
            // set tool tip
            row.ToolTip = GetTermFromResource("SELECT_RESULT");

            if (!selected )
            {
                if(row.DataItem != null && row.DataItem is CxCompareResult)
                {
                    if (((CxCompareResult)(row.DataItem)).PathID == m_SelectedPathID)
                    {
                        selected = true;
                        row.Selected = true;
                    }
                }
            }
        }
            // When nothing matched and the first row is bound, selects that row, stores its path
            // ID and registers a startup script. The script calls client-side selectResult for
            // that row after a 200 ms delay.
            if (!selected &&  ResultsGrid.Items.Count > 0 && ResultsGrid.Items[0].DataItem != null)
            {
                ResultsGrid.Items[0].Selected = true;
                m_SelectedPathID = ((CxCompareResult)(ResultsGrid.Items[0].DataItem)).PathID;

                // A new Guid as the script key keeps each registration from being merged with an
                // earlier one. The doubled braces in the format string become literal braces,
                // giving for example "setTimeout(function(){selectResult({ ScanID : 12, PathID : 7
                // })},200);".
                ScriptManager.RegisterStartupScript(this,
                                       this.GetType(),
                                       Guid.NewGuid().ToString(),
                                       string.Format("setTimeout(function(){{selectResult({{ ScanID : {0}, PathID : {1} }})}},200);\n",((CxCompareResult)(ResultsGrid.Items[0].DataItem)).ScanID, ((CxCompareResult)(ResultsGrid.Items[0].DataItem)).PathID),
                                       true);
        }
    }
    /// <summary>
    /// Builds three dropdowns (state, severity, user) and a comments button. Their values use the
    /// k_Set* prefixes, and resultsGridToolbar_ButtonClick decodes them. Items are added in this
    /// order: state, separator, severity, separator, users, comments. For users who are not
    /// scanners, the dropdowns and the dialog's Save button are disabled, while the comments button
    /// stays enabled.
    /// </summary>
    private void setupToolbar()
    {
        RadToolBarDropDown stateSetting = new RadToolBarDropDown(GetTermFromResource("SET_RESULT_STATE"));
        RadToolBarDropDown severitySetting = new RadToolBarDropDown(GetTermFromResource("SET_RESULT_SEVERITY"));
        RadToolBarDropDown usersSetting = new RadToolBarDropDown(GetTermFromResource("ASSIGN_RESULT_TO_USER"));

        stateSetting.ToolTip = GetTermFromResource("SET_RESULT_STATE");
        severitySetting.ToolTip = GetTermFromResource("SET_RESULT_SEVERITY");
        usersSetting.Height = severitySetting.Height = stateSetting.Height = Unit.Pixel(25);

        // state
        List<PriroRia.ResultState> resultStates = m_Helper.GetResultStateList();
        foreach (PriroRia.ResultState state in resultStates)
        {
            RadToolBarButton stateButton = new RadToolBarButton(state.ResultName);
            stateButton.Value = string.Format("{0}{1}", k_SetStateButtonValue, state.ResultID);
            stateSetting.Buttons.Add(stateButton);
        }

        // severity
        for (int i = (int)CxWSResultSeverity.cxHigh; i >= (int)CxWSResultSeverity.cxInfo; i--)
        {
            RadToolBarButton severityButton = new RadToolBarButton();
            switch (i)
            {
                case (int)CxWSResultSeverity.cxHigh:
                    severityButton.Text = GetTermFromResource("HIGH");
                    severityButton.ImageUrl = k_SeverityHighIconUrl;
                    break;

                case (int)CxWSResultSeverity.cxMedium:
                    severityButton.Text = GetTermFromResource("MEDIUM");
                    severityButton.ImageUrl = k_SeverityMediumIconUrl;
                    break;

                case (int)CxWSResultSeverity.cxLow:
                    severityButton.Text = GetTermFromResource("LOW");
                    severityButton.ImageUrl = k_SeverityLowIconUrl;
                    break;
                default:
                    severityButton.Text = GetTermFromResource("INFO");
                    severityButton.ImageUrl = k_SeverityInfoIconUrl;
                    break;
            }

            severityButton.Value = string.Format("{0}{1}", k_SetSeverityButtonValue, i);

           severitySetting.Buttons.Add(severityButton);
        }

        // users
        PriroRia.UserData[] users = m_Helper.GetProjectUsers(this.ProjectID);
        RadToolBarButton emptyUserButton = new RadToolBarButton(GetTermFromResource("NONE"));
        // Formatting with an empty string leaves just the prefix, which the click handler matches
        // as the "None" user.
        emptyUserButton.Value = string.Format("{0}{1}", k_SetEmptyUserButtonValue, string.Empty);
        usersSetting.Buttons.Add(emptyUserButton);
        foreach (PriroRia.UserData user in users)
        {
            RadToolBarButton userButton = new RadToolBarButton(user.UserName);
            userButton.Value = string.Format("{0}{1}", k_SetUserButtonValue, user.UserName);
            usersSetting.Buttons.Add(userButton);
        }

        this.ResultsGrid.Toolbar.Items.Add(stateSetting);
        // The icon is set after the dropdown is added; it still takes effect, since it is rendered
        // later.
        stateSetting.ImageUrl = k_StateComboIconUrl;

        severitySetting.ImageUrl = k_SeverityComboIconUrl;

        usersSetting.ImageUrl = k_UsersComboIconUrl;

        RadToolBarButton separator = new RadToolBarButton();
        separator.IsSeparator = true;
        this.ResultsGrid.Toolbar.Items.Add(separator);

        this.ResultsGrid.Toolbar.Items.Add(severitySetting);

        separator = new RadToolBarButton();
        separator.IsSeparator = true;

        this.ResultsGrid.Toolbar.Items.Add(separator);

        this.ResultsGrid.Toolbar.Items.Add(usersSetting);

        // add 'toolbar button clicked' event
        this.ResultsGrid.Toolbar.ButtonClick += new RadToolBarEventHandler(resultsGridToolbar_ButtonClick);

        // add comments button
        RadToolBarButton comments = new RadToolBarButton();
        comments.Text = GetTermFromResource("COMMENTS");
        comments.ToolTip = GetTermFromResource("COMMENTS");
        comments.Value = k_SetCommentButtonValue;
        comments.ImageUrl = k_CommentsIconUrl;
        this.ResultsGrid.Toolbar.Items.Add(comments);

        if (!PortalUser.IsScanner)
        {
            btnSave.Enabled = false;
            severitySetting.Enabled = false;
            stateSetting.Enabled = false;
            usersSetting.Enabled = false;
        }
    }
}
