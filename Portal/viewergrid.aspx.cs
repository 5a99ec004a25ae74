/*
 * Serves a results page that lists scan findings in a Telerik RadGrid and lets users edit their
 * state, severity, assigned user and remarks. It also answers static page methods for comment
 * history, path graphs and bulk state changes. customInitPage wires the grid events and builds the
 * toolbar, and NeedDataSource pulls results from m_Helper using the node type kept in hdnQueryType
 * and the ids kept in hidden fields. Each binding is wrapped by SaveGridState and LoadGridState,
 * so checkbox and expand state survive a rebind. Toolbar clicks are routed by marker prefixes in
 * button values to methods that batch the checked rows into ResultStateData records, send them
 * through UpdateResultState and rebind, after which PreRender picks the highlighted row and
 * schedules the client-side selectResult call.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PriroRia;
using CxControls;
using Telerik.Web.UI;
using System.Web.Services;

public partial class ViewerGrid : CxViewerBasePage
{
    #region Constants
    /// <summary>
    /// Toolbar button values are built as one of these markers followed by an argument, such as
    /// "_state_" plus a state id. resultsGridToolbar_ButtonClick finds the marker with Contains and
    /// strips it to recover the argument.
    /// </summary>
    protected const string k_SetStateButtonValue = "_state_";
    protected const string k_SetSeverityButtonValue = "_severity_";
    protected const string k_SetUserButtonValue = "_assignedUser_";
    /// <summary>
    /// Marks the None entry of the user dropdown; its handler assigns an empty user name.
    /// </summary>
    protected const string k_SetEmptyUserButtonValue = "_emptydUser_";
    /// <summary>
    /// The comment button carries this marker alone, with no argument after it.
    /// </summary>
    protected const string k_SetCommentButtonValue = "_cmmt_";
    /// <summary>
    /// The severity icons are shared by the severity filter combo and the set-severity toolbar
    /// dropdown.
    /// </summary>
    private const string k_SeverityHighIconUrl  = "images/Icons/critical16x16.png";
    private const string k_SeverityMediumIconUrl= "images/icons/serious16x16.png";
    private const string k_SeverityLowIconUrl   = "images/icons/warning16x16.png";
    private const string k_SeverityInfoIconUrl  = "images/icons/information16x16.png";
    private const string k_SeverityComboIconUrl = "images/icons/check.png";
    private const string k_StateComboIconUrl = "images/icons/check.png";
    private const string k_UsersComboIconUrl = "images/icons/check.png";
    private const string k_CommentsIconUrl = "images/Icons/edit.png";
    /// <summary>
    /// Page size option appended to the pager combo when it is missing; the all-pages option is
    /// removed in the same step.
    /// </summary>
    private const int k_MaxGridPageSize = 500;

    #endregion

    #region private classes
    /// <summary>
    /// Snapshot of one grid row's checkbox and expand flags, stored in RowsState under the row
    /// index so they can be reapplied after a rebind.
    /// </summary>
    class RowState
    {
        public bool Checked { get; set; }
        public bool Expanded { get; set; }
    }

    /// <summary>
    /// Unique column names used to find grid columns and data cells. ResultState and ResultSeverity
    /// map to the description columns, not to numeric fields.
    /// </summary>
    private static class ResultsGridColumns 
    { 
        public const string ResultID="ResultID", PathID = "PathID", QueryID="QueryID", QueryName="QueryName", 
            SourceFolder="SourceFolder", SourceFilename="SourceFilename", SourceLine="SourceLine", 
            SourceObject="SourceObject",DestinationFolder="DestinationFolder", 
            DestinationFilename="DestinationFilename", DestinationLine="DestinationLine",
            DestinationObject="DestinationObject", Comment="Comment", ResultState="StateDescription", 
            ResultSeverity="SeverityDescription", CheckBox="ChkBx", AssignedUser="AssignedUser", DeepLink = "DeepLink";
    }
    #endregion
    #region properties

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected global_asax ApplicationInstance
    {
        get { return (global_asax)this.Context.ApplicationInstance; }
    }

    /// <summary>
    /// Query id read from the hidden field the client sets. An empty or non-numeric value gives -1,
    /// which the result getters pass on unchanged.
    /// </summary>
    protected long QueryID
    {
        get
        {
            long result = -1;
            if (!string.IsNullOrEmpty(hdnQueryID.Value))
                if (!Int64.TryParse(hdnQueryID.Value, out result))
                    result = -1;
            return result;
        }
    }
    /// <summary>
    /// Path id of the highlighted result, kept in a hidden field so it survives postbacks. The
    /// getter returns -1 for an empty or non-numeric value, and the setter writes the number back
    /// as text.
    /// </summary>
    private long m_SelectedPathID
    {
        get
        {
            long result = -1;
            if (!string.IsNullOrEmpty(hdnSelectedPathID.Value))
                if (!Int64.TryParse(hdnSelectedPathID.Value, out result))
                    result = -1;
            return result;
        }
        set { hdnSelectedPathID.Value = value.ToString(); }
    }
    private string m_DeepLinkUrl;
    /// <summary>
    /// Lazily built link to the main viewer, used for CSV deep links. The request URL is cut to its
    /// path, so the query string is dropped, and every case-insensitive "viewergrid" becomes
    /// "ViewerMain". For example, /Portal/viewergrid.aspx?x=1 becomes /Portal/ViewerMain.aspx.
    /// </summary>
    private string deepLinkUrl
    {
        get
        {
            if (string.IsNullOrEmpty(m_DeepLinkUrl))
                m_DeepLinkUrl = Regex.Replace(this.Request.Url.GetLeftPart(System.UriPartial.Path), @"(([V]|[v])([I]|[i])([E]|[e])([W]|[w])([E]|[e])([R]|[r])([G]|[g])([R]|[r])([I]|[i])([D]|[d]))", "ViewerMain");
            return m_DeepLinkUrl;
        }

    }
    /// <summary>
    /// Filled by SaveGridState before each data binding and read by LoadGridState after it. It is
    /// null until the first binding.
    /// </summary>
    private Dictionary<int, RowState> RowsState { get; set; }
    #endregion

    #region Webmethods
    /// <summary>
    /// Page method returning a path's comment history as HTML table rows, newest entry first.
    /// Without a session id it returns null; when there is no comment, or on any error, it returns
    /// an empty string.
    /// </summary>
    [WebMethod]
    public static string GetResultComment(long i_ScanID, long i_PathID)
    {
        // Check session
        if (HttpContext.Current.Session["cxSessionId"] == null)
        {
            return null;
        }
        string res = string.Empty;
        try
        {
            CxViewerHelper helper = new CxViewerHelper();
            CxWSResultPath resultpath = helper.GetResultPath(i_ScanID, i_PathID);
            if (resultpath != null && !string.IsNullOrEmpty(resultpath.Comment))
            {
                StringBuilder result = new StringBuilder(resultpath.Comment.Length*2);
                // Entries are split on the helper's separator, empty pieces are dropped, and the
                // order is reversed so the last stored entry is rendered first.
                string[] comments = resultpath.Comment.Split(new char[] { CxViewerHelper.CommentSeparator }, StringSplitOptions.RemoveEmptyEntries).Reverse().ToArray();
                for (int i = 0; i < comments.Length; i++)
                {
                    if (!string.IsNullOrEmpty(comments[i]))
                    {
                        // An entry with "]:" after its first character has the text before it
                        // rendered bold. For "[x]: text" the bold part is "[x" and the plain part
                        // is "]: text". Both parts are HTML-encoded before newlines become <br>,
                        // so the inserted tags are not escaped.
                        if (comments[i].IndexOf("]:") > 0)
                        {
                            result.AppendFormat("<tr><td><b>{0}</b>{1}</td></tr>", HttpUtility.HtmlEncode(comments[i].Substring(0, comments[i].IndexOf("]:"))).Replace("\n", "<br>"), HttpUtility.HtmlEncode(comments[i].Substring(comments[i].IndexOf("]:"))).Replace("\n", "<br>"));
                        }
                        else
                        {
                            result.AppendFormat("<tr><td>{0}</td></tr>", HttpUtility.HtmlEncode(comments[i]).Replace("\n", "<br>"));

                        }
                    }
                }
                res = result.ToString();
            }       
        }
        catch (Exception e)
        {
            // Errors are logged, and the client receives an empty string instead of an exception.
            CxLogger.LogError(e);
            res = string.Empty;
        }
        return res;
    }

    /// <summary>
    /// Page method that stores a comment for one path through the helper. Failures are only logged,
    /// so the client gets an empty object either way, and null only when the session is missing.
    /// </summary>
    [WebMethod]
    public static object SaveResultComment(long i_ScanID, long i_PathID, long i_ProjectID, string i_Comment)
    {
        // Check session
        if (HttpContext.Current.Session["cxSessionId"] == null)
        {
            return null;
        }
        try
        {
            CxViewerHelper helper = new CxViewerHelper();
            helper.SaveResultCmmt(i_ScanID, i_PathID, i_ProjectID, i_Comment);
        }
        catch (Exception e)
        {
            CxLogger.LogError(e);
        }
        return new object();
    }

    /// <summary>
    /// Build the graph and returns the result
    /// </summary>
    /// <param name="i_ScanID"></param>
    /// <param name="i_QueryID"></param>
    /// <param name="i_GraphType">ShowAll - Show entire path graph 
    /// ShowEndsOnly - show only the start and end of the path 
    /// ShowKeysOnly - Removed code path statements but presevre code path key nodes and also adding multiple edges between two nodes in the case they were truncated by the ShowKeys algorithm.</param>
    /// <param name="i_MaxNodes">The graph limit "safe limit" to retain performance</param>
    /// <returns></returns>
    [WebMethod]
    public static CxViewerHelper.MxFullGraph BuildGraph(long i_ScanID, long i_QueryID, CxViewerHelper.FullGraphView i_GraphType, int i_MaxNodes, bool i_ShowNotExploitable)
    {
        // Check session
        if (HttpContext.Current.Session["cxSessionId"] == null)
        {
            return null;
        }

        // Graph building is fully delegated. Unlike the comment methods, exceptions here are not
        // caught and reach the caller.
        CxViewerHelper helper = new CxViewerHelper();
        return helper.BuildGraph(i_ScanID, i_QueryID, i_GraphType, i_MaxNodes, i_ShowNotExploitable);
    }

    
    
    /// <summary>
    /// Called from the tree TOC on Ctrl Drag and drop
    /// </summary>
    /// <param name="i_ScanID"></param>
    /// <param name="i_Paths"></param>
    /// <param name="i_State"></param>
    /// <returns></returns>
    [WebMethod()]
    public static object UpdateResultStates(long i_ScanID, long i_ProjectID, int[] i_Paths, int i_State)
    {
        // Check session
        if (HttpContext.Current.Session["cxSessionId"] == null)
        {
            return null;
        }

        // A null or empty path array skips the helper call entirely. In both cases a non-null
        // object is returned once the session check passes.
        if (i_Paths != null && i_Paths.Length > 0)
        {
            CxViewerHelper helper = new CxViewerHelper();
            // Every path id becomes one state label record carrying the same scan, project and
            // state text; the int ids widen to the long PathId.
            helper.UpdateResultState(i_Paths.Select(pathid => new ResultStateData()
            {
                scanId = i_ScanID,
                projectId = i_ProjectID,
                PathId = pathid,
                ResultLabelType = (int)CxWSResultLabelType.State,
                data = i_State.ToString(),
                Remarks = string.Empty
            }).ToArray());
        }
        return new object();
    }


    #endregion
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // The project load result is checked only on the first request. A failure hides the whole
        // form and shows the stored error message instead.
        if (!IsPostBack && !ProjectData.IsSuccesfull)
        {
            form1.Visible = false;
            this.diverror.InnerText = ProjectData.ErrorMessage;
            this.diverror.Visible = true;
        }

    }

    /// <summary>
    /// Attaches the grid event handlers and then builds the toolbar. setupToolbar also subscribes
    /// the toolbar ButtonClick handler.
    /// </summary>
    protected override void customInitPage()
    {

        // Names the client-side function the toolbar calls before a button posts back.
        ResultsGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";
        ResultsGrid.NeedDataSource += new GridNeedDataSourceEventHandler(resultsGrid_NeedDataSource);
        ResultsGrid.DataBinding += new EventHandler(ResultsGrid_DataBinding);
        ResultsGrid.DataBound += new EventHandler(ResultsGrid_DataBound);
        ResultsGrid.ItemCreated += new GridItemEventHandler(resultsGrid_ItemCreated);
        ResultsGrid.ItemDataBound += new GridItemEventHandler(ResultsGrid_ItemDataBound);
        ResultsGrid.PreRender += new EventHandler(resultsGrid_PreRender);
        

        setupToolbar();
        
    }

    /// <summary>
    /// Replaces column headers, tab titles, dialog captions and graph toolbar captions with
    /// localised terms from the resource lookup.
    /// </summary>
    protected override void bindlabels()
    {
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.ResultID).HeaderText = GetTermFromResource("ID");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.SourceFolder).HeaderText = GetTermFromResource("SOURCE_FOLDER");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.SourceFilename).HeaderText = GetTermFromResource("SOURCE_FILENAME");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.SourceLine).HeaderText = GetTermFromResource("SOURCE_LINE");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.SourceObject).HeaderText = GetTermFromResource("SOURCE_OBJECT");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.DestinationFolder).HeaderText = GetTermFromResource("DESTINATION_FOLDER");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.DestinationFilename).HeaderText = GetTermFromResource("DESTINATION_FILENAME");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.DestinationLine).HeaderText = GetTermFromResource("DESTINATION_LINE");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.DestinationObject).HeaderText = GetTermFromResource("DESTINATION_OBJECT");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.ResultState).HeaderText = GetTermFromResource("RESULT_STATE");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.ResultSeverity).HeaderText = GetTermFromResource("RESULT_SEVERITY");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.Comment).HeaderText = GetTermFromResource("REMARK");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.CheckBox).HeaderTooltip = GetTermFromResource("SELECT_ALL");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.AssignedUser).HeaderText = GetTermFromResource("ASSIGNED_USER");
        ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.QueryName).HeaderText = GetTermFromResource("QUERY_NAME");

        // Both tabs are addressed by position: tab 0 for results and tab 1 for the graph.
        codeTabs.Tabs[0].Text = GetTermFromResource("RESULTS");
        codeTabs.Tabs[1].Text = GetTermFromResource("GRAPH");

        this.ltCommentTitle.Text = GetTermFromResource("REMARK");

        this.btnSave.Text = btnSave.ToolTip = GetTermFromResource("SAVE");
        // Chained assignments give each button the same term as both text and tooltip.
        this.btnOk2.Text = btnOk2.ToolTip = btnOk1.Text = btnOk1.ToolTip = GetTermFromResource("OK");
        this.btnCancel1.Text = btnCancel1.ToolTip = btnCancel.Text = btnCancel.ToolTip = GetTermFromResource("CANCEL");
        this.ltCommentHistory.Text = GetTermFromResource("COMMENTS_HISTORY");
        this.ltGraphLimitMessage.InnerText = GetTermFromResource("GRAPH_LIMIT_MSG");
        this.ltGraphLimitHeader.Text = GetTermFromResource("INFORMATION");

        (graphToolBar.Items[0].FindControl("btnFull") as RadButton).ToolTip = (graphToolBar.Items[0].FindControl("btnFull") as RadButton).Text = GetTermFromResource("FULL_GRAPH");
        (graphToolBar.Items[0].FindControl("btnKeys") as RadButton).ToolTip = (graphToolBar.Items[0].FindControl("btnKeys") as RadButton).Text = GetTermFromResource("KEY_NODES_GRAPH");
        (graphToolBar.Items[0].FindControl("btnEnds") as RadButton).ToolTip = (graphToolBar.Items[0].FindControl("btnEnds") as RadButton).Text = GetTermFromResource("ENDS_GRAPH");
        (graphToolBar.Items[5].FindControl("btnHighlightPaths") as RadButton).Text = GetTermFromResource("GRAPH_HIGHLIGHT_PATH_TEXT");
        (graphToolBar.Items[6].FindControl("btnShowNotExploitable") as RadButton).Text = GetTermFromResource("GRAPH_SHOW_NOT_EXPOITABLE");
        (graphToolBar.Items[5].FindControl("btnHighlightPaths") as RadButton).ToolTip = GetTermFromResource("GRAPH_HIGHLIGHT_PATH_TEXT_TOOLTIP");
        (graphToolBar.Items[6].FindControl("btnShowNotExploitable") as RadButton).ToolTip = GetTermFromResource("GRAPH_SHOW_NOT_EXPOITABLE_TOOLTIP");
        // Like the button lookups above, graph toolbar items are addressed by position. Item 0
        // holds the three view buttons, items 2 to 4 the zoom buttons, 5 the highlight button and
        // 6 the not-exploitable toggle, so reordering the items in the markup breaks these
        // lookups.
        graphToolBar.Items[2].ToolTip = GetTermFromResource("ZOOM_IN");
        graphToolBar.Items[3].ToolTip = GetTermFromResource("ZOOM_OUT");
        graphToolBar.Items[4].ToolTip = GetTermFromResource("ZOOM_ACTUAL");
    }

    /// <summary>
    /// Truncates comment.
    /// </summary>
    /// <param name="i_Comment"></param>
    /// <returns></returns>
    protected string BuildRemarksCell(string i_Comment)
    {
        // A null or empty comment yields an empty cell. A longer comment is cut to
        // NumOfRemarkChars2Display characters with "..." appended, except in PDF export, where the
        // full text is kept. Encoding happens after the cut, so an entity is never split.
        if (!string.IsNullOrEmpty(i_Comment))
        {
            if (i_Comment.Length > CxViewerHelper.NumOfRemarkChars2Display && !ResultsGrid.IsPFDExport)
                return HttpUtility.HtmlEncode(i_Comment.Substring(0, CxViewerHelper.NumOfRemarkChars2Display) + "...");
            else
                return HttpUtility.HtmlEncode(i_Comment);
        }
        return string.Empty;
    }

    /// <summary>
    /// Override default behavior of groups headers - we need special format string
    /// for saving results queries comboboxes.
    /// </summary>
    /// <param name="GridItem">cuttent groupHeaderItem</param>
    /// <returns></returns>
    #region Overriden behavior
    protected string GroupText(GridItem gi)
    {
        // GroupIndex holds one underscore-separated part per nesting level. For example, "0_2"
        // gives level 2 and selects the second group-by expression.
        int level = gi.GroupIndex.Split('_').Length;
        GridGroupByExpression expr = gi.OwnerTableView.GroupByExpressions[level - 1];
        DataRowView dataitem = gi.DataItem as DataRowView;
        string GroupValue = string.Empty;

        int i = 0;
        // Values of the expression's select fields are formatted with each field's own format
        // string and joined with the grid's configured separator, with none after the last field.
        foreach (GridGroupByField gf in expr.SelectFields)
        {
            GroupValue += string.Format(gf.GetFormatString(), dataitem[gf.FieldAlias]);
            if (i != expr.SelectFields.Count - 1)
                GroupValue += gi.OwnerTableView.OwnerGrid.GroupingSettings.GroupByFieldsSeparator;
            i++;
        }
        return GroupValue;
    }
    #endregion

    #region Grid events

    #region DataBound/Binding
    /// <summary>
    /// Runs after binding and restores the row states captured just before it.
    /// </summary>
    private void ResultsGrid_DataBound(object sender, EventArgs e)
    {
            LoadGridState(sender as RadGrid);
    }

    /// <summary>
    /// Runs before binding, while the old rows still exist, to capture their checkbox and expand
    /// flags.
    /// </summary>
    private void ResultsGrid_DataBinding(object sender, EventArgs e)
    {
        SaveGridState(sender as RadGrid);
    }

    private void ResultsGrid_DataBinding(object sender, string e)
    {
        
    }
    #endregion

    

    /// <summary>
    /// Get data from server, note that this function is only called after a search has been executed.
    /// </summary>
    private void resultsGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        (sender as RadGrid).DataSource = getResults();
    }

    private void ResultsGrid_ItemDataBound(object sender, GridItemEventArgs e)
    {

        // Group header checkboxes get their GroupIndex as a GroupedBy attribute, the same
        // attribute resultsGrid_PreRender sets on data row checkboxes.
        if (e.Item.ItemType == GridItemType.GroupHeader)
        {
            CheckBox chkBx = (CheckBox)e.Item.FindControl("chkSelect");
            chkBx.Attributes["GroupedBy"] = e.Item.GroupIndex;
        }
    }

    /// <summary>
    /// Remove filtering controls AllPages from the result grid, and set tooltip to the filtering controls
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void resultsGrid_ItemCreated(object sender, GridItemEventArgs e)
   {
        // The filter row refills the state and severity combos each time it is created.
        if (e.Item is GridFilteringItem)
        {
            fillDdlFilters(e.Item);
        }
        else if (e.Item is GridHeaderItem)
        {
            // The deep link column has a header only in CSV export; in other views the header is
            // blank.
            ResultsGrid.Columns.FindByUniqueName(ResultsGridColumns.DeepLink).HeaderText = (sender as CxGrid).IsCSVExport ? GetTermFromResource("DEEP_LINK_TITLE") : string.Empty;
        } 
        else if (e.Item is GridDataItem)
        {
            // In CSV export, the comment cell gets the raw comment with separators replaced by
            // spaces. The link cell gets a URL to the main viewer with scan, project and path ids
            // as query parameters.
            if ((sender as CxGrid).IsCSVExport)
            {
                TableCell commentCell = (e.Item as GridDataItem)[ResultsGridColumns.Comment];
                TableCell linkCell = (e.Item as GridDataItem)[ResultsGridColumns.DeepLink];
                // DataItem is set only while an item is being bound from data, so rows recreated
                // from view state skip this step.
                if ((e.Item as GridDataItem).DataItem != null && (e.Item as GridDataItem).DataItem is CxResult)
                {
                    CxResult result = (e.Item as GridDataItem).DataItem as CxResult;
                    commentCell.Text = result.Comment.Replace(CxViewerHelper.CommentSeparator, ' ');
                    linkCell.Text = string.Format("{0}?scanid={1}&projectid={2}&pathid={3}", deepLinkUrl, this.ScanID, this.ProjectID, result.PathID);
                }
            }
        }
       else if (e.Item is GridPagerItem)
        {
            // The pager's page size combo loses the all-pages option and gains the 500 option if
            // it is absent. Its PreRender handler then fixes the combo's width, caption and
            // selection.
            RadComboBox pageSize = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            pageSize.PreRender += new EventHandler(pageSizeCombo_PreRender);
            RadComboBoxItem toRemove = pageSize.FindItemByValue(CxPortalConsts.CX_GRID_ALL_PAGES_SIZE.ToString());
            if (toRemove != null)
            { 
                pageSize.Items.Remove(toRemove);
            }
            if (pageSize.FindItemByValue(k_MaxGridPageSize.ToString()) == null)
            {
                RadComboBoxItem option = new RadComboBoxItem(k_MaxGridPageSize.ToString(), k_MaxGridPageSize.ToString());
                option.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                pageSize.Items.Add(option);
            }
        }
    }

    /// <summary>
    /// Narrows the combo, resets the 500 option's caption and selects the grid's current page size.
    /// Any exception is caught and ignored, so rendering continues.
    /// </summary>
    void pageSizeCombo_PreRender(object sender, EventArgs e)
    {
        try
        {
            (sender as RadComboBox).Width = Unit.Pixel(50);
            (sender as RadComboBox).FindItemByValue(k_MaxGridPageSize.ToString()).Text = k_MaxGridPageSize.ToString();;
            ((RadComboBox)sender).SelectedValue = ResultsGrid.PageSize.ToString();
        }
        catch
        {

        }
    }

    #region event helpers
    /// <summary>
    /// Collects header, group header and both data item types from the master table and maps each
    /// RowIndex to its checkbox and expand flags. Each of these rows must contain a chkSelect
    /// checkbox, and RowIndex values must be distinct, because ToDictionary rejects duplicate keys.
    /// </summary>
    private void SaveGridState(RadGrid grid)
    {
        GridItem[] items = grid.MasterTableView.GetItems(GridItemType.GroupHeader, GridItemType.Header, GridItemType.Item, GridItemType.AlternatingItem);

        RowsState = items.ToDictionary(row => row.RowIndex, row => new RowState()
        {
            Checked = ((CheckBox)row.FindControl("chkSelect")).Checked,
            Expanded = row.Expanded
        });
    }

    /// <summary>
    /// Reapplies saved flags to freshly bound rows that share a RowIndex with a saved one. Rows
    /// without a saved entry keep their defaults, and nothing happens before the first save.
    /// </summary>
    private void LoadGridState(RadGrid grid)
    {
        if (RowsState != null)
        {
            GridItem[] items = grid.MasterTableView.GetItems(GridItemType.GroupHeader, GridItemType.Header, GridItemType.Item, GridItemType.AlternatingItem); ;
            for (int i = 0; i < items.Length; i++)
            {
                GridItem row = items[i];
                RowState state;
                if (RowsState.TryGetValue(row.RowIndex, out state))
                {
                    ((CheckBox)row.FindControl("chkSelect")).Checked = state.Checked;
                    row.Expanded = state.Expanded;
                }
            }
        }
    }

    #endregion
    /// <summary>
    /// Combo items are added on every call. The leading ALL entry has an empty value, and the state
    /// list comes from the portal cache.
    /// </summary>
    private void fillDdlFilters(GridItem i_GridItem)
    {
        GridFilteringItem resultFilteringItem = (GridFilteringItem)i_GridItem;

        RadComboBox ddlStateFIlter = resultFilteringItem.FindControl("cmbStateFilter") as RadComboBox;
        
        List<ResultState> resultStateList = CxPortalCacheManager.Default.GetResultStateList();// Get from CxPortalCacheManager
        RadComboBoxItem item = new RadComboBoxItem(GetTermFromResource("ALL"), string.Empty);
        item.Font.Bold = true;
        item.Font.Size = new FontUnit(8, UnitType.Point);
        item.Style["white-space"] = "nowrap";
        ddlStateFIlter.Items.Add(item);
        foreach (ResultState state in resultStateList)
        {
            item = new RadComboBoxItem(state.ResultName, state.ResultID.ToString());
            item.Font.Bold = true;
            item.Font.Size = new FontUnit(8, UnitType.Point);
            item.Style["white-space"] = "nowrap";
            ddlStateFIlter.Items.Add(item);
        }

        RadComboBox ddlSeverityFIlter = resultFilteringItem.FindControl("cmbSeverityFilter") as RadComboBox;
                
        item = new RadComboBoxItem(GetTermFromResource("ALL"), string.Empty);
        item.Font.Bold = true;
        item.Font.Size = new FontUnit(8, UnitType.Point);
        item.Style["white-space"] = "nowrap";
        ddlSeverityFIlter.Items.Add(item);
        // Severities are listed from cxHigh down to cxInfo, which relies on cxHigh having the
        // largest value in the range. Any value in between without its own case gets the
        // informational text and icon.
        for (int i = (int)CxWSResultSeverity.cxHigh; i >= (int)CxWSResultSeverity.cxInfo; i--)
        {
            item = new RadComboBoxItem(string.Empty, i.ToString());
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
                case (int)CxWSResultSeverity.cxInfo:
                default: // Set informational severity
                    item.Text = GetTermFromResource("INFO");
                    item.ImageUrl = k_SeverityInfoIconUrl;
                    break;
            }
            ddlSeverityFIlter.Items.Add(item);
        }
    }

    #endregion
    #region Get
    /// <summary>
    /// Chooses the helper query by the tree node type in hdnQueryType. An unknown type yields an
    /// empty list rather than null.
    /// </summary>
    private List<CxResult> getResults()
    {
        List<CxResult> results = new List<CxResult>();
        CxViewerHelper.ViewerTreeNodeType queryType = getQueryType();

        switch (queryType)
        {
            case CxViewerHelper.ViewerTreeNodeType.Root:
                results = getResults4Scan();
                break;
            case CxViewerHelper.ViewerTreeNodeType.QueryGroup:
                results = getResults4QueryGroup();
                break;
            case CxViewerHelper.ViewerTreeNodeType.Query:
                results = getResults4Query();
                break;
            case CxViewerHelper.ViewerTreeNodeType.Severity:
                results = getResults4Severity();
                break;
            case CxViewerHelper.ViewerTreeNodeType.Uknown:
            default:
                break;
        }
        return results;
    }

    /// <summary>
    /// Whole-scan results; QueryID is not used here.
    /// </summary>
    private List<CxResult> getResults4Scan()
{
    return m_Helper.GetResultsForScan(ScanID);
}

    /// <summary>
    /// For group, query and severity nodes, QueryID is passed as read from the hidden field, which
    /// is -1 when the field is empty or invalid.
    /// </summary>
    private List<CxResult> getResults4QueryGroup()
{
    return m_Helper.GetResultsForQueryGroup(ScanID, QueryID);
}

    private List<CxResult> getResults4Query()
{
    return m_Helper.GetResultsForQuery(ScanID, QueryID);
}

    private List<CxResult> getResults4Severity()
{
    return m_Helper.GetResultsForSeverity(ScanID, QueryID);
}

    /// <summary>
    /// On the first request the hidden field is forced to Root, so a fresh page lists the whole
    /// scan. Later, the client-set value is parsed as an enum name. Empty or unknown text makes
    /// Enum.Parse throw, which is logged and mapped to Uknown.
    /// </summary>
    private CxViewerHelper.ViewerTreeNodeType getQueryType()
    {
        CxViewerHelper.ViewerTreeNodeType queryType = CxViewerHelper.ViewerTreeNodeType.Uknown;

        if (!IsPostBack) // The firat time will be "Scan"
            hdnQueryType.Value = CxViewerHelper.ViewerTreeNodeType.Root.ToString();

        try
        {
            queryType = (CxViewerHelper.ViewerTreeNodeType)Enum.Parse(typeof(CxViewerHelper.ViewerTreeNodeType), hdnQueryType.Value);
        }
        catch
        {
            CxLogger.LogError(string.Format("Invalid parameter query type : {0}",hdnQueryType.Value));
            queryType = CxViewerHelper.ViewerTreeNodeType.Uknown;
        }
        return queryType;
    }
    #endregion

    #region Toolbar events

    /// <summary>
    /// The markers are tested in order, and the first one found in the value wins. Everything left
    /// after removing the marker is the argument, so "_severity_2" calls setResultSeverity with
    /// "2".
    /// </summary>
    private void resultsGridToolbar_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (e.Item.Value.Contains(k_SetStateButtonValue))
        {
            string newState = e.Item.Value.Replace(k_SetStateButtonValue, string.Empty);
            setResultState(newState);
        }
        else if (e.Item.Value.Contains(k_SetSeverityButtonValue))
        {
            string newSeverity = e.Item.Value.Replace(k_SetSeverityButtonValue, string.Empty);
            setResultSeverity(newSeverity);
        }
        else if (e.Item.Value.Contains(k_SetUserButtonValue))
        {
            string userName = e.Item.Value.Replace(k_SetUserButtonValue, string.Empty);
            setAssignUser(userName);
        }
        else if (e.Item.Value.Contains(k_SetEmptyUserButtonValue))
        {
            string userName = string.Empty;
            setAssignUser(userName);
        }
        else if (e.Item.Value.Contains(k_SetCommentButtonValue))
        {
            setMultiComments();
        }
        
    }

    /// <summary>
    /// Builds a remark record with txtCmmt's text for every checked row on the current page and
    /// sends them in one call. The grid is rebound only when at least one row was checked.
    /// </summary>
    private void setMultiComments()
    {
        bool isThereChkSelect = false;
        if (ResultsGrid.Items.Count > 0)
        {
            List<ResultStateData> itemsData = new List<ResultStateData>();
            CheckBox chkSelect;
            long PathID;
            foreach (GridDataItem item in ResultsGrid.Items)
            {

                chkSelect = (item.FindControl("chkSelect") as CheckBox);
                if (chkSelect.Checked)
                {
                    isThereChkSelect = true;
                    // PathID must be a grid data key holding a long, because the unboxing cast
                    // fails for any other type.
                    PathID = (long)item.GetDataKeyValue(ResultsGridColumns.PathID);
                    
                    itemsData.Add(new ResultStateData
                    {
                        data = string.Empty,
                        PathId = PathID,
                        projectId = ProjectID,
                        Remarks = txtCmmt.Text,
                        ResultLabelType = (int)CxWSResultLabelType.RemarkMask,
                        scanId = ScanID
                    });
                }
            }

            m_Helper.UpdateResultState(itemsData.ToArray());
            if (isThereChkSelect)
                ResultsGrid.Rebind();
        }
    }
    
    /// <summary>
    /// Builds a state record for one row and updates the per-query counter. Cell 5 must parse as
    /// the query id, and cell 15 holds the row's current state text. Moving a row from state "1" to
    /// another state adds one for its query; moving a row into "1" subtracts one. For example, two
    /// rows of query 7 moved from "1" to "2" give falsePositives[7] = 2.
    /// </summary>
    private ResultStateData getNewItemResultState(GridDataItem item, string i_State, Dictionary<int, int> falsePositives)
    {
        long PathID = (long)item.GetDataKeyValue(ResultsGridColumns.PathID);
        ResultStateData newResultStateData = new ResultStateData
        {
            data = i_State,
            PathId = PathID,
            projectId = ProjectID,
            Remarks = string.Empty,
            ResultLabelType = (int)CxWSResultLabelType.State,
            scanId = ScanID
        };
        int QueryID = -1;
        if (int.TryParse(item.Cells[5].Text, out QueryID))
        {
            if (!i_State.Equals("1") && item.Cells[15].Text.Equals("1"))
            {
                if (falsePositives.ContainsKey(QueryID))
                    falsePositives[QueryID]++;
                else
                    falsePositives[QueryID] = 1;
            }
            else if (i_State.Equals("1") && !item.Cells[15].Text.Equals("1"))
            {
                if (falsePositives.ContainsKey(QueryID))
                    falsePositives[QueryID]--;
                else
                    falsePositives[QueryID] = -1;
            }
        }
        return newResultStateData;
    }

    /// <summary>
    /// Applies a state to every checked row on the current page. If no row is checked, the selected
    /// row is used instead; with neither, the helper receives an empty batch.
    /// </summary>
    private void setResultState(string i_State)
    {
        Dictionary<int, int> falsePositives = new Dictionary<int, int>();
        if (ResultsGrid.Items.Count > 0)
        {
            GridDataItem firstSelectedItem = null;
            List<ResultStateData> itemsData = new List<ResultStateData>();
            CheckBox chkSelect;
            foreach (GridDataItem item in ResultsGrid.Items)
            {
                chkSelect = (item.FindControl("chkSelect") as CheckBox);
                if (chkSelect.Checked)
                {
                    itemsData.Add(getNewItemResultState(item, i_State, falsePositives));
                }

                // The loop overwrites this variable on each selected row, so it ends up holding
                // the last one.
                if (item.Selected)
                {
                    firstSelectedItem = item;
                }
            }

            if (itemsData.Count == 0 && firstSelectedItem != null)
            {
                itemsData.Add(getNewItemResultState(firstSelectedItem, i_State, falsePositives));
            }
            
            m_Helper.UpdateResultState(itemsData.ToArray());
            ResultsGrid.Rebind();
            
            // Update the false positive count in the queryTOC tree
            KeyValuePair<int, int> values = falsePositives.FirstOrDefault(fp => fp.Value != 0);
            // FirstOrDefault with a non-zero filter returns the default pair only when every count
            // is zero, so the script is skipped when no query's count changed.
            if (!values.Equals(default(KeyValuePair<int, int>)))
            {
                // Builds a call such as updateFalsePositives([{QueryID : 7 , CountFP : 2 }]); for
                // the query tree, with a comma after every dictionary entry except the last.
                StringBuilder js = new StringBuilder();
                js.Append("updateFalsePositives([");

                int i = 0;
                foreach (KeyValuePair<int, int> kvp in falsePositives)
                {
                    if (kvp.Value != 0)
                        js.AppendFormat("{{QueryID : {0} , CountFP : {1} }}", kvp.Key, kvp.Value);
                    i++;
                    if (i < falsePositives.Count)
                        js.Append(",");
                }
                js.Append("]);");

                // A fresh Guid key keeps this block from being treated as a duplicate of an
                // earlier registration in the same response.
                ScriptManager.RegisterClientScriptBlock(this, GetType(), Guid.NewGuid().ToString(), js.ToString(), true);
                
            }
        }

    }

    /// <summary>
    /// Same record shape as a state change but labelled as severity. Severity changes do not touch
    /// the per-query counts.
    /// </summary>
    private ResultStateData getNewItemResultSeverity(GridDataItem item, string i_Severity)
    {
        long PathID = (long)item.GetDataKeyValue(ResultsGridColumns.PathID);
        return new ResultStateData
        {
            data = i_Severity,
            PathId = PathID,
            projectId = ProjectID,
            Remarks = string.Empty,
            ResultLabelType = (int)CxWSResultLabelType.Severity,
            scanId = ScanID
        };
    }
    /// <summary>
    /// Mirrors setResultState: checked rows first, otherwise the last selected row, then one helper
    /// call and a rebind.
    /// </summary>
    private void setResultSeverity(string i_Severity)
    {
        if (ResultsGrid.Items.Count > 0)
        {
            GridDataItem firstSelectedItem = null;
            List<ResultStateData> itemsData = new List<ResultStateData>();
            CheckBox chkSelect;
            foreach (GridDataItem item in ResultsGrid.Items)
            {
                chkSelect = (item.FindControl("chkSelect") as CheckBox);
                if (chkSelect.Checked)
                {
                    itemsData.Add(getNewItemResultSeverity(item, i_Severity));
                }

                if (item.Selected)
                {
                    firstSelectedItem = item;
                }
            }

            if (itemsData.Count == 0 && firstSelectedItem != null)
            {
                itemsData.Add(getNewItemResultSeverity(firstSelectedItem, i_Severity));
            }
            
            m_Helper.UpdateResultState(itemsData.ToArray());
            ResultsGrid.Rebind();
        }
    }

    /// <summary>
    /// Assigns the given user name to all checked rows, or an empty name for the None entry. The
    /// grid rebinds only if at least one row was checked.
    /// </summary>
    private void setAssignUser(string i_UserName)
    {
        bool isThereChkSelect = false;
        if (ResultsGrid.Items.Count > 0)
        {
            List<ResultStateData> itemsData = new List<ResultStateData>();
            CheckBox chkSelect;
            long PathID;
            foreach (GridDataItem item in ResultsGrid.Items)
            {

                chkSelect = (item.FindControl("chkSelect") as CheckBox);
                if (chkSelect.Checked)
                {
                    isThereChkSelect = true;
                    PathID = (long)item.GetDataKeyValue(ResultsGridColumns.PathID);

                    itemsData.Add(new ResultStateData
                    {
                        data = i_UserName,
                        PathId = PathID,
                        projectId = ProjectID,
                        Remarks = string.Empty,
                        ResultLabelType = (int)CxWSResultLabelType.AssignedUser,
                        scanId = ScanID
                    });
                }
            }

            m_Helper.UpdateResultState(itemsData.ToArray());
            if (isThereChkSelect)
                ResultsGrid.Rebind();
        }
    }
    #endregion

    /// <summary>
    /// Runs on each render. On the first request it may move the grid to the deep-linked path's
    /// page; it then sets per-row attributes and picks the highlighted row.
    /// </summary>
    private void resultsGrid_PreRender(object sender, EventArgs e)
    {
        bool isSelectedPathHightlight = false;
        if (!IsPostBack)
        {
            selectDeepLinkPath();
        }
        // The query name column is shown for every node type except a single query.
        ResultsGrid.Columns.FindByUniqueName("QueryName").Visible = getQueryType() == CxViewerHelper.ViewerTreeNodeType.Query ? false : true;
        CheckBox chkSelect;
        foreach (GridDataItem item in ResultsGrid.Items)
        {
            chkSelect = (CheckBox)(item.FindControl("chkSelect"));
            chkSelect.Attributes["GroupedBy"] = item.GroupIndex;
            item.ToolTip = GetTermFromResource("SELECT_RESULT");
            // Only the first row whose path matches the stored m_SelectedPathID is highlighted.
            // DataItem is null for rows not bound in this request, so those rows are never matched
            // or struck out.
            if (!isSelectedPathHightlight && item.DataItem != null && (item.DataItem as CxResult).PathID == m_SelectedPathID)
            {
                isSelectedPathHightlight = true;
                item.Selected = true;
            }
            if (item.DataItem != null)
                item.Font.Strikeout = (item.DataItem as CxResult).State == 1; // not exploitable
        }

        // On the first request, or when no row was highlighted, the first row may take over. It is
        // selected and its path stored when nothing matched or no path was stored. The client
        // selectResult call then runs after 200 ms with the scan id and the stored path.
        if (!isSelectedPathHightlight || !IsPostBack)
        {
            if (ResultsGrid.Items.Count > 0 && (ResultsGrid.Items[0]).DataItem != null)
            {
                if (!isSelectedPathHightlight || m_SelectedPathID == -1)
                {
                    ResultsGrid.Items[0].Selected = true;
                    m_SelectedPathID = (ResultsGrid.Items[0].DataItem as CxResult).PathID;
                }

                ScriptManager.RegisterStartupScript(this, GetType(), Guid.NewGuid().ToString(), string.Format("setTimeout(function(){{selectResult({{ ScanID : {0}, PathID : {1} }})}},200);\n", ScanID, m_SelectedPathID), true);
            }
        }
    }

    /// <summary>
    /// Finds the deep-linked PathID in the bound list, which must be a List&lt;CxResult&gt;, and
    /// moves the grid to its page. With PageSize 50 and the match at index 120, page = 120 / 50 =
    /// 2. If no result matches, the index ends at the list length and m_SelectedPathID is left as
    /// it was.
    /// </summary>
    private void selectDeepLinkPath()
    {
        // On the first request, a PathID other than -1 marks a deep link.
        if (!IsPostBack && PathID != -1) // This is deep link - select given path
        {
            int pathIndex = 0;
            foreach (CxResult res in ResultsGrid.DataSource as List<CxResult>)
            {
                if (res.PathID == PathID)
                {
                    m_SelectedPathID = PathID;
                    break;
                }
                pathIndex += 1;
            }

            int page = pathIndex / ResultsGrid.PageSize;
            if (ResultsGrid.CurrentPageIndex != page)
            {
                // update grid page
                ResultsGrid.CurrentPageIndex = page;
                // Rebinding after the page change makes the grid show the page that holds the
                // linked row.
                ResultsGrid.Rebind();
            }
        }
    }
    /// <summary>
    /// Creates the state, severity and user dropdowns on the results toolbar and a second state
    /// dropdown on the graph toolbar. Results toolbar buttons carry marker values handled by
    /// resultsGridToolbar_ButtonClick. The graph dropdown values are written as updateStates calls
    /// with the state id.
    /// </summary>
    private void setupToolbar()
    {
        RadToolBarDropDown setStateToolbarDropdown = new RadToolBarDropDown(GetTermFromResource("SET_RESULT_STATE"));
        RadToolBarDropDown setStateUpdateDropdown = new RadToolBarDropDown(GetTermFromResource("SET_RESULT_STATE"));
        RadToolBarDropDown setSeverityToolbarDropdown = new RadToolBarDropDown(GetTermFromResource("SET_RESULT_SEVERITY"));
        RadToolBarDropDown setRemarksToolbarDropDown = new RadToolBarDropDown(GetTermFromResource("ASSIGN_RESULT_TO_USER"));

        setStateUpdateDropdown.ToolTip = setStateToolbarDropdown.ToolTip = GetTermFromResource("SET_RESULT_STATE");
        setSeverityToolbarDropdown.ToolTip = GetTermFromResource("SET_RESULT_SEVERITY");

        setStateUpdateDropdown.Height = setRemarksToolbarDropDown.Height = setSeverityToolbarDropdown.Height = setStateToolbarDropdown.Height = Unit.Pixel(25);
        List<ResultState> resultStateList = m_Helper.GetResultStateList();
        foreach (ResultState state in resultStateList)
        {
            RadToolBarButton button = new RadToolBarButton(state.ResultName);
            // Each state value is the marker plus the numeric state id, for example "_state_"
            // followed by 3.
            button.Value = string.Format("{0}{1}",k_SetStateButtonValue , state.ResultID);
            setStateToolbarDropdown.Buttons.Add(button);
            setStateUpdateDropdown.Buttons.Add(new RadToolBarButton(state.ResultName) { Value = string.Format("updateStates({0})", state.ResultID) });
        }

        // Severity buttons follow the same high-to-info order and fallback to the info case as the
        // severity filter combo.
        for (int i = (int)CxWSResultSeverity.cxHigh; i >= (int)CxWSResultSeverity.cxInfo; i--)
        {
            RadToolBarButton button = new RadToolBarButton();
            switch (i)
            {
                case (int)CxWSResultSeverity.cxHigh:
                    button.Text = GetTermFromResource("HIGH");
                    button.ImageUrl = k_SeverityHighIconUrl;
                    break;
                case (int)CxWSResultSeverity.cxMedium:
                    button.Text = GetTermFromResource("MEDIUM");
                    button.ImageUrl = k_SeverityMediumIconUrl;
                    break;
                case (int)CxWSResultSeverity.cxLow:
                    button.Text = GetTermFromResource("LOW");
                    button.ImageUrl = k_SeverityLowIconUrl;
                    break;
                case (int)CxWSResultSeverity.cxInfo:
                default: // Set informational severity
                    button.Text = GetTermFromResource("INFO");
                    button.ImageUrl = k_SeverityInfoIconUrl;
                    break;
            }
            button.Value = string.Format("{0}{1}", k_SetSeverityButtonValue, i);
            setSeverityToolbarDropdown.Buttons.Add(button);
        }

        // After a None entry that clears the assignment, each project user becomes a button whose
        // value ends with the user name.
        PriroRia.UserData[] usersList = m_Helper.GetProjectUsers(ProjectID);

        RadToolBarButton item = new RadToolBarButton(GetTermFromResource("NONE")) { Value = string.Format("{0}{1}", k_SetEmptyUserButtonValue, string.Empty) };
        setRemarksToolbarDropDown.Buttons.Add(item);
        foreach (PriroRia.UserData user in usersList)
        {
            item = new RadToolBarButton(user.UserName) { Value = string.Format("{0}{1}", k_SetUserButtonValue, user.UserName) };
            setRemarksToolbarDropDown.Buttons.Add(item);
        }

        ResultsGrid.Toolbar.Items.Add(setStateToolbarDropdown);
        setStateUpdateDropdown.ImageUrl = setStateToolbarDropdown.ImageUrl = k_StateComboIconUrl;
        setSeverityToolbarDropdown.ImageUrl = k_SeverityComboIconUrl;
        setRemarksToolbarDropDown.ImageUrl = k_UsersComboIconUrl;

        RadToolBarButton toolbarSeparator = new RadToolBarButton(); toolbarSeparator.IsSeparator = true;
        ResultsGrid.Toolbar.Items.Add(toolbarSeparator);
        ResultsGrid.Toolbar.Items.Add(setSeverityToolbarDropdown);

        toolbarSeparator = new RadToolBarButton(); toolbarSeparator.IsSeparator = true;
        ResultsGrid.Toolbar.Items.Add(toolbarSeparator);
        ResultsGrid.Toolbar.Items.Add(setRemarksToolbarDropDown);

        // Users without the scanner role get the save button and every editing dropdown disabled.
        // The comments button added below stays enabled.
        if (!PortalUser.IsScanner)
        {
            btnSave.Enabled = false;
            setSeverityToolbarDropdown.Enabled = false;
            setStateToolbarDropdown.Enabled = false;
            setStateUpdateDropdown.Enabled = false;

            setRemarksToolbarDropDown.Enabled = false;

        }

        RadToolBarButton cmmtButton = new RadToolBarButton();
        cmmtButton.Text = GetTermFromResource("COMMENTS");
        cmmtButton.ToolTip = GetTermFromResource("COMMENTS");
        cmmtButton.Value = k_SetCommentButtonValue;
        cmmtButton.ImageUrl = k_CommentsIconUrl;
        ResultsGrid.Toolbar.Items.Add(cmmtButton);
        // ButtonClick is subscribed after all items exist; the handler dispatches on the clicked
        // button's value.
        ResultsGrid.Toolbar.ButtonClick += new RadToolBarEventHandler(resultsGridToolbar_ButtonClick);
        graphToolBar.Items.Add(setStateUpdateDropdown);

    }
}
