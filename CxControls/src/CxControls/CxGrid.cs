/*
 * Extends RadGrid with fixed defaults, a two-part command toolbar, a page size remembered per page
 * in a cookie, a reduced set of column filters and styled PDF, Excel and CSV exports. The
 * constructor sets paging, scrolling, grouping and export settings, builds the toolbar buttons and
 * restores the page size from the cookie. OnInit then sets each column's filter function and HTML
 * encoding. An export command makes OnItemCommand hide the listed columns and set one export flag,
 * which OnItemCreated reads to style or fill each row as it is built. At PreRender the grid writes
 * its groupby and filter attributes and registers the client scripts used by the toolbar buttons
 * and the grid-created event.
 */
using System;
using Telerik.Web.UI;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Globalization;

namespace CxControls
{
    /// <summary>
    /// CxGrid generic grid container.
    /// </summary>
    public class CxGrid : RadGrid
    {
        #region Consts

        /// <summary>
        /// The Group by attribuate name.
        /// </summary>
        private const string k_GridGroupByAttributeName    = "groupby";

        /// <summary>
        /// The Filter attribute name.
        /// </summary>
        private const string k_GridFilterAttributeName     = "filter";

        /// <summary>
        /// The PDF Icon.
        /// </summary>
        private const string k_PdfIcon                     = "images/ico/pdf.png";

        /// <summary>
        /// The Refresh icon.
        /// </summary>
        private const string k_RefreshIcon                 = "images/ico/Refresh.png";

        /// <summary>
        /// The Group by icon.
        /// </summary>
        private const string k_GroupByIcon                 = "images/ico/group.png";

        /// <summary>
        /// The Csv Icon.
        /// </summary>
        private const string k_CsvIcon                     = "images/ico/xls.png";

        /// <summary>
        /// The Word Icon.
        /// </summary>
        private const string k_WordIcon                    = "images/ico/doc.png";

        /// <summary>
        /// The Filters icon.
        /// </summary>
        private const string k_FiltersIcon                 = "images/ico/funnel.png";

        /// <summary>
        /// The Right button css class.
        /// </summary>
        private const string k_RightButtonCssClass         = "rightButton";

        /// <summary>
        /// The on grid created JS function name.
        /// </summary>
        private const string k_OnGridCreatedJSFunctionName = "OnCxGridCreated";

        /// <summary>
        /// The on grid created JS function script.
        /// </summary>
        private const string k_OnGridCreatedJSFunctionScript =
            "function OnCxGridCreated(sender, eventArgs) {\r\n" +
            // hide the GroupPanel if need.
            "            if($get(sender.get_id()+'_GroupPanel')){\r\n"+
            "                if($get(sender.get_id()).getAttribute('groupby') == '0') {\r\n" +
            "                    $get(sender.get_id()+'_GroupPanel').style.display='none';\r\n" +
            "                }\r\n" +
            "            }\r\n" +
            "        }";

        /// <summary>
        /// The filters button script key.
        /// </summary>
        private const string k_FiltersButtonScriptKey = "_cx_grid_filters_btn";

        /// <summary>
        /// The group by button script key.
        /// </summary>
        private const string k_GroupByButtonScriptKey = "_cx_grid_grpby_btn";

        /// <summary>
        /// The group by button script.
        /// </summary>
        private const string k_GroupByButtonScript =
        "        function groupByClick(e, i_Sender, i_GridID) {\r\n" +
        "            e.cancelBubble = true; if (e.stopPropagation) e.stopPropagation();\r\n" +
        "            if (i_Sender.getAttribute(\"gb\") == 1 || i_Sender.getAttribute(\"gb\") == null) {\r\n" +
        "                i_Sender.setAttribute(\"gb\", 0);\r\n" +
        // show grouping panel.
        "                if($get(i_GridID+'_GroupPanel')) {\r\n" +
        "                  $get(i_GridID+'_GroupPanel').style.display='block';\r\n" +
        "                }\r\n" +
        "            }\r\n" +
        "            else {\r\n" +
        "                i_Sender.setAttribute(\"gb\", 1);\r\n" +
        // hide grouping panel.
        "                if($get(i_GridID+'_GroupPanel')) {\r\n" +
        "                    $get(i_GridID+'_GroupPanel').style.display='none';\r\n" +
        "                }\r\n" +
        "            }\r\n" +
        "            return false;\r\n" +
        "        }\r\n" +
        "        ";

        /// <summary>
        /// The filters button script.
        /// </summary>
        private const string k_FiltersButtonScript =
        "        function filtersClick(e, i_Sender, i_GridID) {\r\n" +
        "            e.cancelBubble = true; if (e.stopPropagation) e.stopPropagation();\r\n" +
        "            var grid = $find(i_GridID);\r\n" +
        "            var masterView = grid.get_masterTableView();\r\n" +
        "            if (masterView.get_isFilterItemVisible()) {\r\n" +
        "                masterView.hideFilterItem();\r\n" +
        "            }\r\n" +
        "            else {\r\n" +
        "                masterView.showFilterItem();\r\n" +
        "            }\r\n" +          
        "            return false;\r\n" +
        "        }\r\n" +
        "        ";

        /// <summary>
        /// The logo image URL.
        /// </summary>
        private const string k_LogoImageUrl = "images/Logo/Logo.jpg";

        #endregion // Consts

        #region Members

        /// <summary>
        /// A value indicating whether is pdf export is on.
        /// </summary>
        private bool m_IsExport2Pdf;

        /// <summary>
        /// A value indicating whether is excel export is on.
        /// </summary>
        private bool m_IsExport2Excel;

        /// <summary>
        /// A value indicating whether is csv export is on.
        /// </summary>
        private bool m_IsExport2Csv;

        /// <summary>
        /// The RightToolbar.
        /// </summary>
        private RadToolBar      m_RightToolbar  = new RadToolBar();

        /// <summary>
        /// The LeftToolbar.
        /// </summary>
        private RadToolBar      m_LeftToolbar   = new RadToolBar();

        /// <summary>
        /// The pdf export button.
        /// </summary>
        private RadToolBarButton m_BtnPdf       = new RadToolBarButton();

        /// <summary>
        /// The Refresh data button.
        /// </summary>
        private RadToolBarButton m_BtnRefresh   = new RadToolBarButton();

        /// <summary>
        /// The Csv export button.
        /// </summary>
        private RadToolBarButton m_BtnCsv       = new RadToolBarButton();

        /// <summary>
        /// The filters expand button.
        /// </summary>
        private RadToolBarButton m_BtnFilters   = new RadToolBarButton();

        /// <summary>
        /// The group by expand button.
        /// </summary>
        private RadToolBarButton m_BtnGroupBy   = new RadToolBarButton();

        /// <summary>
        /// The separator
        /// </summary>
        private RadToolBarButton m_BtnSeparator = new RadToolBarButton();

        #endregion // Members

        #region Ctor

        /// <summary>
        /// CxGrid.
        /// </summary>
        public CxGrid() : base()
        {
            // All defaults, toolbar buttons and the cookie-restored page size are applied here in
            // the constructor, so properties assigned afterwards, for example from markup, replace
            // these defaults.
            initGrid();
        }

        #endregion // Ctor

        #region Properties

        /// <summary>
        /// A comma separated columns names list for columns
        /// that should not appear in the exported results (pdf,excel etc..).
        /// </summary>
        public string ExportHiddenColumnsList { get; set; }

        /// <summary>
        /// Gets the toolbar.
        /// </summary>
        /// <value>The toolbar.</value>
        public RadToolBar Toolbar
        {
            get
            {
                // Returns the left toolbar, the one AddToobarItem fills;
                // CxToolbarCommandItemTemplate adds it to the grid only when it holds at least one
                // item.
                return m_LeftToolbar;
            }
        } // Toolbar

        /// <summary>
        /// Gets the right toolbar.
        /// </summary>
        /// <value>The right toolbar.</value>
        public RadToolBar RightToolbar
        {
            get
            {
                // The right toolbar holds the built-in PDF, CSV, separator, filters, group-by and
                // refresh buttons added in initToolBar, and the command item template always
                // renders it, floated right.
                return m_RightToolbar;
            }
        } // RightToolbar

        /// <summary>
        /// Gets a value indicating whether this instance is PDF export.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is PDF export; otherwise, <c>false</c>.
        /// </value>
        public bool IsPFDExport
        {
            get
            {
                // True only after OnItemCommand has handled a PDF export command on this instance;
                // OnItemCreated then applies the PDF row styling.
                return m_IsExport2Pdf;
            }
        } // IsPDFExport
        public bool IsExcellExport
        {
            get
            {
                // Set by setupExcelExport on an Excel export command; while it is true,
                // OnItemCreated applies the Excel styling and skips the PDF and CSV branches.
                return m_IsExport2Excel;
            }
        } 
        public bool IsCSVExport
        {
            get
            {
                // Set by setupCsvExport on a CSV export command; OnItemCreated then copies raw
                // field values into template-column cells.
                return m_IsExport2Csv;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether hide PDF button.
        /// </summary>
        public bool HidePDFButton { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether hide CSV button.
        /// </summary>
        public bool HideCSVButton { get; set; }

        /// <summary>
        /// Gets the page size cookie name. We want extract a grid page size values.
        /// remember last time user selected page size for this grid instance on the
        /// current relative path .
        /// </summary>
        /// <value>The name of the page size cookie.</value>
        private string m_PageSizeCookieName
        {
            get
            {
                // The name is the fixed prefix followed by Page.ToString() of the current handler,
                // which is the page type name unless overridden, so all grids on one page share a
                // single remembered size.
                return string.Format("CxGridPageSize4{0}", (HttpContext.Current.Handler as System.Web.UI.Page).ToString());
            }
        }

        #endregion // Properties

        #region Public

        /// <summary>
        /// Adds the left toobar item.
        /// </summary>
        /// <param name="i_Button">The Button.</param>
        public void AddToobarItem(RadToolBarButton i_Button)
        {
            // Appends to the left toolbar; the command item template adds that toolbar to the grid
            // only if it has items when the template is instantiated.
            m_LeftToolbar.Items.Add(i_Button);
        } // AddToobarItem

        /// <summary>
        /// Adds the toobar item at.
        /// </summary>
        /// <param name="i_Button">The Button.</param>
        /// <param name="i_Index">The Index.</param>
        public void AddToobarItemAt(RadToolBarButton i_Button, int i_Index)
        {
            // Inserts at i_Index, shifting the item already there and those after it one place to
            // the right.
            m_LeftToolbar.Items.Insert(i_Index, i_Button);
        } // AddToobarItemAt

        #endregion // Public

        #region Protected

        /// <summary>
        /// Raises the <see cref="E:Init"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            // The base init runs first; the filter setup and HTML encoding below then work on the
            // Columns collection as it stands at this point.
            base.OnInit(e);

            // Sets each column's filter function by data type, then trims the shared filter menu
            // down to six functions.
            applyFiltersLogic();

            // Turns on HTML encoding for every bound column so that cell text is rendered encoded.
            enableHtmlEncode();
        } // OnInit

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.WebControls.DataGrid.ItemCreated"/> event and performs HTML encoding.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Web.UI.WebControls.DataGridItemEventArgs"/> instance containing the event data.</param>
        protected override void OnItemCreated(GridItemEventArgs e)
        {
            // pager: combobox exteneded by a relative item.
            
            if (e.Item is GridPagerItem)
            {
                // The pager's page-size combo is found by its ID PageSizeComboBox.
                RadComboBox pageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
                // The PreRender handler later fixes the combo width at 50 pixels and sets the All
                // entry's label again.
                pageSizeComboBox.PreRender += new EventHandler(pageSizeCombo_PreRender);
                
                // Each size in CX_GRID_PAGES_SIZE that the combo does not already list is appended
                // in configured order, after the sizes the pager already offers.
                foreach (int val in CxPortalConsts.CX_GRID_PAGES_SIZE)
                {
                    // Looking the size up by value keeps a size from being listed twice.
                    if (null == pageSizeComboBox.FindItemByValue(val.ToString()))
                    {
                        if (CxPortalConsts.CX_GRID_ALL_PAGES_SIZE == val)
                        {
                            // The All entry shows a localized label as its text, while its value
                            // stays the numeric constant.
                            var item = new RadComboBoxItem(CxPortalResourceManager.Instance.GetTermFromResource("ALL"), CxPortalConsts.CX_GRID_ALL_PAGES_SIZE.ToString());
                            // ownerTableViewId carries the client ID of the table view that owns
                            // this pager as an attribute on the All item.
                            item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                            pageSizeComboBox.Items.Add(item);
                        }
                        else
                        {
                            // Other sizes use the number as both text and value, so 50 shows as
                            // "50" with value "50".
                            pageSizeComboBox.Items.Add(new RadComboBoxItem(val.ToString(), val.ToString()));
                        }
                    }
                } // foreach page size
            }

            #region Excel export

            // The export branches are exclusive: Excel is checked first, then PDF, then CSV, and
            // each export command sets at most one flag.
            if (m_IsExport2Excel)
            {
                if (e.Item is GridDataItem)
                {
                    GridItem item = e.Item;

                    // GridDataItem covers both normal and alternating rows; ItemType tells them
                    // apart, giving alternating rows #f2f2f2 and the others #cccccc, both with
                    // 11px Arial text.
                    if (item.ItemType == GridItemType.AlternatingItem)
                        item.Style["Background"] = "#f2f2f2";
                    else
                        item.Style["Background"] = "#cccccc";

                    item.Style["font-size"]   = "11px";
                    item.Style["font-family"] = "Arial";
			    }
			    else if (e.Item is GridHeaderItem)
			    {
				    // Header row: white 14px Arial on a #336699 background, left aligned with 5px
				    // padding.
				    GridHeaderItem headerItem = (GridHeaderItem)e.Item;

				    headerItem.Style["font-size"]   = "14px";
	 			    headerItem.Style["font-family"] = "Arial";
				    headerItem.Style["color"]       = "#ffffff";
				    headerItem.Style["background-color"] = "#336699";
				    headerItem.Style["padding"] = "5px";
				    headerItem.Style["text-align"] = "left";
			    }
			    else if (e.Item is GridFilteringItem)
			    {
				    GridItem item = e.Item;
				    // The filter row is hidden so its input boxes do not appear in the exported
				    // file.
				    item.Style["display"] = "none";
			    }
			    
				// PrepareItemStyle is called for every item created while the Excel flag is set,
				// whatever its type.
				e.Item.PrepareItemStyle();

            }

            #endregion // Excel export

            #region PDF export

            else if (m_IsExport2Pdf)
            {
                if (e.Item is GridDataItem)
                {
                    GridItem item = e.Item;

                    // PDF sets row colours with BackColor and the named colours Ivory and
                    // WhiteSmoke rather than a background style entry.
                    if (item.ItemType == GridItemType.AlternatingItem)
                        item.BackColor = System.Drawing.Color.Ivory;
                    else
                        item.BackColor = System.Drawing.Color.WhiteSmoke;

                    item.Style["font-size"]   = "11px";
                    item.Style["font-family"] = "Arial";
			    }
			    else if (e.Item is GridHeaderItem)
			    {
				    GridHeaderItem headerItem = (GridHeaderItem)e.Item;

				    headerItem.Style["font-size"]   = "14px";
	 			    headerItem.Style["font-family"] = "Arial";
				    headerItem.Style["color"]       = "#ffffff";
				    headerItem.Style["background-color"] = "#336699";
				    headerItem.Style["padding"] = "5px";
				    headerItem.Style["text-align"] = "left";
                    // PDF headers also get an align entry and a white right border, which
                    // separates adjacent header cells.
                    headerItem.Style["align"] = "left";

                    headerItem.Style["border-right"] = "solid 1px #ffffff";
                    
			    }
			    else if (e.Item is GridFilteringItem)
			    {
				    GridItem item = e.Item;
				    // As in the Excel branch, the filter row is hidden in the export.
				    item.Style["display"] = "none";
			    }

                // Called for every item created while the PDF flag is set, as in the Excel branch.
                e.Item.PrepareItemStyle();
		    }

		    #endregion // PDF export
            else
                if (m_IsExport2Csv)
                    if (e.Item is GridDataItem)
                    {
                        // The CSV branch only touches data items; any error while copying values
                        // is logged below and does not stop the row from being created.
                        try
                        {
                            GridDataItem gdi = e.Item as GridDataItem;

                            // Rows whose DataItem is null or is not a DataRowView are left as they
                            // are.
                            if (gdi.DataItem != null && gdi.DataItem is System.Data.DataRowView)
                            {
                                foreach (GridColumn col in Columns)
                                {
                                    // Template columns render controls rather than a bound text
                                    // value; for those that name a DataField, the cell Text is set
                                    // from the row so the CSV gets a plain value.
                                    if (col is GridTemplateColumn &&
                                        !string.IsNullOrEmpty((col as GridTemplateColumn).DataField))
                                    {
                                        // For example, a template column with DataField Status on
                                        // a row whose Status is 3 gets cell text "3"; a DBNull
                                        // value becomes an empty string, and a field missing from
                                        // the row's table throws and is logged.
                                        gdi[col.UniqueName].Text =
                                            (gdi.DataItem as System.Data.DataRowView)[(col as GridTemplateColumn).DataField].ToString();
                                    }
                                }
                            }
                        }
                        catch(Exception ex)
                        {
                            // Only the exception message is logged, and once one column fails the
                            // remaining columns of that row are not filled.
                            CxLogger.LogError(string.Format("ERROR: CxGrid export to csv {0}", ex.Message));
                        }
                    }
		   

            // The base event is raised after the export styling, so ItemCreated handlers on the
            // page already see those styles.
            base.OnItemCreated(e);
        } // OnItemCreated

        /// <summary>
        /// Fires the <see cref="E:System.Web.UI.WebControls.DataGrid.PageSizeChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Web.UI.WebControls.DataGridPageChangedEventArgs"/> that contains the event data.</param>
        protected override void OnPageSizeChanged(GridPageSizeChangedEventArgs e)
        {
            // The page size is remembered only when the browser reports cookie support.
            if (HttpContext.Current.Request.Browser.Cookies)
            {
                try
                {
                    // Stores the new size as text under the per-page cookie name that initGrid
                    // reads back.
                    HttpCookie cookie = new HttpCookie(m_PageSizeCookieName, e.NewPageSize.ToString());
                    // A ten-year expiry keeps the choice across browser sessions.
                    cookie.Expires = DateTime.Now.AddYears(10);
                    // Any failure while creating or adding the cookie is swallowed, and the
                    // page-size change still goes ahead.
                    HttpContext.Current.Response.Cookies.Add(cookie);
                }
                catch (Exception)
                {
                }
            }
            // The base event is raised whether or not the cookie was written.
            base.OnPageSizeChanged(e);
        } // OnPageSizeChanged

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.PreRender" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> object that contains the event data.</param>
        protected override void OnPreRender(EventArgs e)
        {
            // Attributes, button handlers and client scripts are set before the base PreRender
            // runs.
            generateClientSideScript();
            base.OnPreRender(e);
        } // OnPreRender

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.WebControls.DataGrid.ItemCommand"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Web.UI.WebControls.DataGridCommandEventArgs"/> that contains the event data.</param>
        protected override void OnItemCommand(GridCommandEventArgs e)
        {
            // All four export commands share the column hiding; Word export hides columns but sets
            // no flag, so none of the row styling in OnItemCreated applies to it.
            if (e.CommandName == RadGrid.ExportToPdfCommandName ||
                e.CommandName == RadGrid.ExportToCsvCommandName ||
                e.CommandName == RadGrid.ExportToExcelCommandName ||
                e.CommandName == RadGrid.ExportToWordCommandName)
            {
                // Listed columns are set invisible before the command reaches the base handling.
                hideExportColumns();

                if (e.CommandName == RadGrid.ExportToPdfCommandName)
                {
                    // PDF also replaces the command item template with a header that shows the
                    // date and logo.
                    setupPdfExport();
                }
                else if (e.CommandName == RadGrid.ExportToExcelCommandName)
                {
                    setupExcelExport();
                }
                else if (e.CommandName == RadGrid.ExportToCsvCommandName)
                {
                    setupCsvExport();
                }
            }

            // The base handling of the command comes after the flags and hidden columns are in
            // place.
            base.OnItemCommand(e);
        } // OnItemCommand

        /// <summary>
        /// Raises the System.Web.UI.WebControls.BaseDataList.NeedDataSource event.
        /// </summary>
        /// <param name="e">A GridNeedDataSourceEventArgs that contains the event data.</param>
        /// <returns></returns>
        protected override bool OnNeedDataSource(GridNeedDataSourceEventArgs e)
        {
            // Rewrites date equality and less-or-equal filters into whole-day conditions before
            // data is requested; with an empty filter expression nothing changes.
            string filterExpression = MasterTableView.FilterExpression;
            if (!string.IsNullOrEmpty(filterExpression))
            {
                try
                {
                    foreach (GridColumn column in this.MasterTableView.Columns)
                    {
                        // Only DateTime columns that support filtering are changed; all other
                        // columns keep their generated expressions.
                        if (column.SupportsFiltering() && column is GridDateTimeColumn)
                        {
                            if (column.CurrentFilterFunction == GridKnownFunction.EqualTo)
                            {
                                // TryParse overwrites this start value either way, and the rewrite
                                // uses the value only when parsing succeeds.
                                DateTime dateFilter = DateTime.Today.Date;
                                // Parsing uses the current culture; an unparsable filter value
                                // leaves this column's expression as generated.
                                if (DateTime.TryParse(column.CurrentFilterValue, out dateFilter))
                                {
                                    // The column's own generated expression text is the substring
                                    // to replace within the whole filter expression.
                                    string evalExpresion = column.EvaluateFilterExpression();

                                    // EqualTo becomes a range covering the whole day: for a day D,
                                    // from D 0:00:00 to D 23:59:59, since 86399 seconds is one
                                    // second short of 24 hours; both bounds are formatted with the
                                    // invariant culture.
                                    string newExpresionToReplace = string.Format("([{0}] >= '{1}') AND ([{0}] <= '{2}')",
                                        column.UniqueName,
                                        dateFilter.Date.ToString("yyyy-MM-dd H:mm:ss", DateTimeFormatInfo.InvariantInfo),
                                        dateFilter.Date.AddSeconds(86399).ToString("yyyy-MM-dd H:mm:ss", DateTimeFormatInfo.InvariantInfo));

                                    // Replace swaps every occurrence of the column text; if that
                                    // text does not appear verbatim, the expression stays
                                    // unchanged.
                                    filterExpression = filterExpression.Replace(evalExpresion, newExpresionToReplace);
                                }
                            }
                            else
                                if (column.CurrentFilterFunction == GridKnownFunction.LessThanOrEqualTo)
                                {
                                    DateTime dateFilter = DateTime.Today.Date;
                                    if (DateTime.TryParse(column.CurrentFilterValue, out dateFilter))
                                    {
                                        string evalExpresion = column.EvaluateFilterExpression();

                                        // LessThanOrEqualTo is moved to the end of the given day,
                                        // so any time on that day up to 23:59:59 passes the
                                        // filter.
                                        string newExpresionToReplace = string.Format("([{0}] <= '{1}')",
                                                                                     column.UniqueName,
                                                                                     dateFilter.Date.AddSeconds(86399).ToString("yyyy-MM-dd H:mm:ss", DateTimeFormatInfo.InvariantInfo));

                                        filterExpression = filterExpression.Replace(evalExpresion, newExpresionToReplace);
                                    }
                                }
                               
                        }

                        
                    }

                    // The rewritten expression is stored back on the table view, where the data
                    // request and later code read it.
                    MasterTableView.FilterExpression = filterExpression;
                }
                catch
                {
                    // A failure is logged with a fixed message; since the assignment is the last
                    // step in the try, FilterExpression then stays unchanged.
                    CxLogger.LogError("ERROR: CxGrid parse date filter error .");
                }
            }

            // The base data request runs in every case, rewritten or not.
            return base.OnNeedDataSource(e);
        } // OnNeedDataSource

        #endregion // Protected

        #region Private

        /// <summary>
        /// Enables the HTML encode.
        /// </summary>
        private void enableHtmlEncode()
        {
            try
            {
                // Only GridBoundColumn and its subclasses are changed, and any exception during
                // the loop is swallowed.
                foreach (GridColumn column in this.Columns)
                {
                    if(column is GridBoundColumn)
                        ((GridBoundColumn)column).HtmlEncode=true;
                }
            }
            catch
            {
            }
        } // enableHtmlEncode
  
        #region Excel

        /// <summary>
        /// Setups the excel export.
        /// </summary>
        private void setupExcelExport()
        {
            // Only sets the flag; OnItemCreated applies the Excel styling as rows are created.
            m_IsExport2Excel = true;
        } // setupExcelExport

        #endregion // Excel

        #region Excel

        /// <summary>
        /// setupCsvExport
        /// </summary>
        private void setupCsvExport()
        {
            // Only sets the flag; OnItemCreated fills template-column cells with raw values for
            // data rows.
            m_IsExport2Csv = true;
        } // setupCsvExport

        #endregion // Excel

        #region PDF

        /// <summary>
        /// Setups the PDF export.
        /// </summary>
        private void setupPdfExport()
        {
            m_IsExport2Pdf = true;
            // Clearing ExportOnlyData lets the command item be part of the PDF so the header
            // template below appears; the constructor sets it to true for the other exports.
            ExportSettings.ExportOnlyData = false;

            // For this export the toolbar template is swapped for a header that shows the creation
            // date and the logo.
            MasterTableView.CommandItemTemplate = new CxPdfCommandItemTemplate(this);
        } // setupPdfExport

        /// <summary>
        /// Hides the export columns.
        /// </summary>
        private void hideExportColumns()
        {
            // A null or empty list hides nothing.
            if (!string.IsNullOrEmpty(ExportHiddenColumnsList))
            {
                // Entries are split on commas without trimming, so "Name, Date" looks up "Name"
                // and " Date", and the second matches only a unique name that starts with a space.
                string[] columnsNames = ExportHiddenColumnsList.Split(',');

                GridColumn col;
                foreach(string columnName in columnsNames)
                {
                    // Unknown names give no column and are skipped by the null check below.
                    col = Columns.FindByUniqueNameSafe(columnName);
                    if (null != col)
                    {
                        // Only Visible is changed, and the column stays hidden on this instance
                        // after the export.
                        col.Visible = false;
                    }
                }
            }
        } // hideExportColumns

        #endregion // PDF

        #region Filters

        /// <summary>
        /// Setup columns according to column DataType
        /// </summary>
        private void applyFiltersLogic()
        {
            foreach (GridColumn column in Columns)
            {
                // Filtering posts back when a value is entered, applying the current filter
                // function set below without opening the filter menu.
                column.AutoPostBackOnFilter = true;

                /// string
                if (column.DataType == typeof(string))
                {
                    // String columns always use Contains, which replaces any function set earlier.
                    column.CurrentFilterFunction = GridKnownFunction.Contains;
                }

                /// numbers  & DateTimes
                else if (column.DataType == typeof(int) || column.DataType == typeof(long) || column.DataType == typeof(DateTime))
                {
                    // int, long and DateTime columns keep a function already set and fall back to
                    // EqualTo only when none is set; OnNeedDataSource later widens DateTime
                    // EqualTo to a whole day.
                    if (column.CurrentFilterFunction == GridKnownFunction.NoFilter)
                        column.CurrentFilterFunction = GridKnownFunction.EqualTo;
                }

                /// else
                else
                {
                    // Columns of any other data type get NoFilter.
                    column.CurrentFilterFunction = GridKnownFunction.NoFilter;
                }

                // The filter input takes 80% of the column width.
                column.FilterControlWidth = Unit.Percentage(80);
            }

            // The menu is trimmed once, after all columns are set.
            reduceFiltersOptions();
        } // applyFiltersLogic

        #endregion // Filters

        #region Paging

        /// <summary>
        /// Handles the PreRender event of the pageSizeCombo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void pageSizeCombo_PreRender(object sender, EventArgs e)
        {
            // The sender is the pager combo, which by now holds the All entry added in
            // OnItemCreated; any error here, such as that entry being missing, is swallowed.
            try
            {
                (sender as RadComboBox).Width = Unit.Pixel(50);
                (sender as RadComboBox).FindItemByValue(CxPortalConsts.CX_GRID_ALL_PAGES_SIZE.ToString()).Text = CxPortalResourceManager.Instance.GetTermFromResource("ALL");
            }
            catch
            {
            }
        } // pageSizeCombo_PreRender

        #endregion // Paging

        #region Toolbar

        /// <summary>
        /// Generates the client side script.
        /// </summary>
        private void generateClientSideScript()
        {
            // The right toolbar reuses the client click handler name of the left toolbar, so a
            // page that sets it on Toolbar covers both.
            m_RightToolbar.OnClientButtonClicking = m_LeftToolbar.OnClientButtonClicking;
            
            // The filters button toggles the filter row on the client through filtersClick with
            // this grid's client ID; that script stops event bubbling and returns false.
            m_BtnFilters.Attributes["onclick"] = "filtersClick(event,this,'" + this.ClientID + "')";
            // Keys paired with this type let each script block register once per page, even with
            // several grids on it.
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), k_FiltersButtonScriptKey,k_FiltersButtonScript, true);
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), k_GroupByButtonScriptKey,k_GroupByButtonScript, true);

            if (ShowGroupPanel)
            {
                // groupByClick toggles the group panel with a gb attribute on the button: a
                // missing or 1 value shows the panel and stores 0, and a 0 value hides it and
                // stores 1.
                m_BtnGroupBy.Attributes["onclick"] = "groupByClick(event,this,'" + this.ClientID + "')";

                if (MasterTableView != null && MasterTableView.GroupByExpressions != null && MasterTableView.GroupByExpressions.Count > 0)
                {
                    // groupby is "1" when grouping expressions exist; the OnCxGridCreated script
                    // hides the group panel on load only when it reads "0".
                    Attributes.Add(k_GridGroupByAttributeName,"1");
                }
                else
                {
                    Attributes.Add(k_GridGroupByAttributeName, "0");
                }
            }
            else
            {
                // Without a group panel the group-by button is hidden.
                m_BtnGroupBy.Visible = false;
            }

            if (HidePDFButton)
            {
                // HidePDFButton only ever hides the button; it never makes it visible.
                m_BtnPdf.Visible = false;
            }

            if (HideCSVButton)
            {
                // HideCSVButton works the same way for the CSV button.
                m_BtnCsv.Visible = false;
            }

            if (MasterTableView != null && !string.IsNullOrEmpty(MasterTableView.FilterExpression))
            {
                // The filter attribute is "1" while a filter expression is active and "0"
                // otherwise.
                Attributes.Add(k_GridFilterAttributeName, "1");
            }
            else
            {
                Attributes.Add(k_GridFilterAttributeName, "0");
            }

            // Registers OnCxGridCreated, the name initGrid puts in
            // ClientSettings.ClientEvents.OnGridCreated, so both names must match.
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), k_OnGridCreatedJSFunctionName, k_OnGridCreatedJSFunctionScript, true);
        } // generateClientSideScript

        /// <summary>
        /// Reduces the filters options.
        /// </summary>
        private void reduceFiltersOptions()
        {
            // clean current filter options
            GridFilterMenu menu = FilterMenu;

            // Walks the shared filter menu and removes each item whose value is not NoFilter,
            // Contains, EqualTo, GreaterThanOrEqualTo, LessThanOrEqualTo or StartsWith.
            int i = 0;
            while (i < menu.Items.Count)
            {
                if (menu.Items[i].Value.Equals(GridKnownFunction.NoFilter.ToString()) ||
                    menu.Items[i].Value.Equals(GridKnownFunction.Contains.ToString()) ||
                    menu.Items[i].Value.Equals(GridKnownFunction.EqualTo.ToString()) ||
                    menu.Items[i].Value.Equals(GridKnownFunction.GreaterThanOrEqualTo.ToString()) ||
                    menu.Items[i].Value.Equals(GridKnownFunction.LessThanOrEqualTo.ToString()) ||
                    menu.Items[i].Value.Equals(GridKnownFunction.StartsWith.ToString()))
                {
                    // The index advances only when an item is kept; after RemoveAt the next item
                    // moves into slot i. Example: EqualTo, Between, IsNull, StartsWith keeps
                    // EqualTo, removes Between and then IsNull at slot 1, and keeps StartsWith.
                    ++i;
                }
                else
                {
                    menu.Items.RemoveAt(i);
                }
            }
        } // reduceFiltersOptions

        #endregion // Toolbar

        #region InitGrid

        /// <summary>
        /// Inits the grid.
        /// </summary>
        private void initGrid()
        {
            // localize
            Culture = CxPortalResourceManager.Instance.CurrentCulture;

            // The filter row starts collapsed; users open it with the filters button.
            MasterTableView.IsFilterItemExpanded = false;

            // The default page size is 10; the cookie block below may replace it.
            PageSize                = 10;
            AllowPaging             = true;
            AllowSorting            = true;
            Skin                    = "Default";
            ClientSettings.Selecting.AllowRowSelect = true;
            ClientSettings.EnableRowHoverStyle = true;

            ClientSettings.Resizing.AllowResizeToFit = true;
            
            // Scrolling with static headers keeps the header row in place inside a body 280 pixels
            // high.
            ClientSettings.Scrolling.AllowScroll = true;
            ClientSettings.Scrolling.UseStaticHeaders = true;
            ClientSettings.Scrolling.ScrollHeight = Unit.Pixel(280);

            // The group panel is on; the client script hides it on load when no grouping is set.
            ShowGroupPanel                  = true;
            // ExportOnlyData starts true, and only setupPdfExport turns it off.
            ExportSettings.ExportOnlyData   = true;
            // IgnorePaging exports every row, not just the current page.
            ExportSettings.IgnorePaging     = true;
            ExportSettings.OpenInNewWindow  = true;

            setUpPDFExportSettings();

            // Points the client grid-created event at the script registered during PreRender.
            ClientSettings.ClientEvents.OnGridCreated = k_OnGridCreatedJSFunctionName;

            GroupingSettings.CaseSensitive = false;

            // Filtering is enabled on both the grid and its master table view.
            AllowFilteringByColumn = true;
            MasterTableView.AllowFilteringByColumn = true;
            
            // The command item at the top holds both toolbars through this template until a PDF
            // export replaces it.
            MasterTableView.CommandItemDisplay      = GridCommandItemDisplay.Top;
            MasterTableView.CommandItemTemplate     = new CxToolbarCommandItemTemplate(m_LeftToolbar,m_RightToolbar);
            // The empty-grid message is localized once, here in the constructor.
            MasterTableView.NoRecordsTemplate       = new CxNoRecordsTemplate(CxPortalResourceManager.Instance.GetTermFromResource("THERE_ARE_NO_RECORDS"));
            
            // The buttons are built before the skin is copied to both toolbars below.
            initToolBar();

            m_LeftToolbar.Skin  = m_RightToolbar.Skin = Skin;

            // Restores the page size: a parsed cookie value is used only if it is one of the
            // configured sizes, so "7" or "abc" keeps 10; a missing cookie gives the first
            // configured size, and no cookie support keeps 10.
            if (HttpContext.Current.Request.Browser.Cookies)
            {
                if (HttpContext.Current.Request.Cookies[m_PageSizeCookieName] != null)
                {
                    int val = 0;
                    if (Int32.TryParse(
                        HttpContext.Current.Request.Cookies[m_PageSizeCookieName].Value,
                        out val))
                    {
                        foreach (int pgSize in CxPortalConsts.CX_GRID_PAGES_SIZE)
                        {
                            if (val == pgSize)
                            {
                                PageSize = val;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    PageSize = CxPortalConsts.CX_GRID_PAGES_SIZE[0];
                }
            }
        } // initGrid

        /// <summary>
        /// Setups up PDF export settings.
        /// </summary>
        private void setUpPDFExportSettings()
        {
            // PDF output forbids adding, copying or modifying content.
            ExportSettings.Pdf.AllowAdd = false;
            ExportSettings.Pdf.AllowCopy = false;
            ExportSettings.Pdf.AllowModify = false;
            
            // Right, left, bottom and header margins are 5 mm each.
            ExportSettings.Pdf.PageRightMargin      = new Unit(5, UnitType.Mm);
            ExportSettings.Pdf.PageLeftMargin       = new Unit(5, UnitType.Mm);
            ExportSettings.Pdf.PageBottomMargin     = new Unit(5, UnitType.Mm);
            ExportSettings.Pdf.PageHeaderMargin     = new Unit(5, UnitType.Mm);
         
            // A4 portrait, 210 by 297 mm; with a width of 210, CxPdfCommandItemTemplate gives its
            // header table 560 pixels.
            ExportSettings.Pdf.PaperSize = GridPaperSize.A4;
            ExportSettings.Pdf.PageWidth = new Unit(210, UnitType.Mm);
            ExportSettings.Pdf.PageHeight = new Unit(297, UnitType.Mm);
        } // setUpPDFExportSettings

        /// <summary>
        /// Setups the toolbar for the RadGrid.
        /// </summary>
        /// <remarks>Add your custom ToolBar button here.</remarks>
        private void initToolBar()
        {
            // The PDF button is created with Visible set to false.
            m_BtnPdf.ImageUrl = k_PdfIcon;
            // Standard grid command names make these buttons raise the grid's export and rebind
            // commands, which reach OnItemCommand.
            m_BtnPdf.CommandName = RadGrid.ExportToPdfCommandName;
            m_BtnPdf.ToolTip = CxPortalResourceManager.Instance.GetTermFromResource("EXPORT_TO_PDF");
            m_BtnPdf.Value = "PDF";
            m_BtnPdf.Visible = false;

            m_BtnRefresh.ImageUrl = k_RefreshIcon;
            m_BtnRefresh.CommandName = RadGrid.RebindGridCommandName;
            m_BtnRefresh.ToolTip = CxPortalResourceManager.Instance.GetTermFromResource("CLICK_2_REFRESH");
            m_BtnRefresh.Value = "REFRESH";

            m_BtnCsv.ImageUrl = k_CsvIcon;
            m_BtnCsv.CommandName = RadGrid.ExportToCsvCommandName;
            m_BtnCsv.Value = "CSV";
            m_BtnCsv.ToolTip = CxPortalResourceManager.Instance.GetTermFromResource("EXPORT_AS_CSV");

            m_BtnFilters.Text = CxPortalResourceManager.Instance.GetTermFromResource("FILTERS_ROW");
            m_BtnFilters.ImageUrl = k_FiltersIcon;
            m_BtnFilters.ToolTip = CxPortalResourceManager.Instance.GetTermFromResource("SHOW_HIDE_FILTERS_ROW");
            // The filters and group-by buttons have empty command names; they act on the client
            // through the onclick attributes set in generateClientSideScript.
            m_BtnFilters.CommandName = "";
            m_BtnFilters.Value = "FILTERS";

            m_BtnGroupBy.Text = CxPortalResourceManager.Instance.GetTermFromResource("GROUPBY_ROW");
            m_BtnGroupBy.ImageUrl = k_GroupByIcon;
            m_BtnGroupBy.ToolTip = CxPortalResourceManager.Instance.GetTermFromResource("SHOW_HIDE_GROUPBY_ROW");
            m_BtnGroupBy.CommandName = "";
            m_BtnGroupBy.Value = "GROUPBY";

            m_BtnSeparator.IsSeparator = true;

            // Right toolbar order: PDF, CSV, separator, filters, group-by, refresh.
            m_RightToolbar.Items.Add(m_BtnPdf);
            m_RightToolbar.Items.Add(m_BtnCsv);
            m_RightToolbar.Items.Add(m_BtnSeparator);
            m_RightToolbar.Items.Add(m_BtnFilters);
            m_RightToolbar.Items.Add(m_BtnGroupBy);
            m_RightToolbar.Items.Add(m_BtnRefresh);

            m_RightToolbar.ID = "_GridToolbarRight";
            m_LeftToolbar.ID = "_GridToolbarLeft";
            
            // Both toolbars send server-side clicks to toolbar_ButtonClick.
            m_LeftToolbar.ButtonClick += new RadToolBarEventHandler(toolbar_ButtonClick);
            m_RightToolbar.ButtonClick += new RadToolBarEventHandler(toolbar_ButtonClick);
        } // initToolBar

        #endregion // InitGrid

        #region EventHandlers

        /// <summary>
        /// Handles the ButtonClick event of the toolbar control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.RadToolBarEventArgs"/> instance containing the event data.</param>
        private void toolbar_ButtonClick(object sender, RadToolBarEventArgs e)
        {
        } // toolbar_ButtonClick

        #endregion // EventHandlers

        #endregion // Private

        #region Templates

        /// <summary>
        /// CxToolbarCommandItemTemplate.
        /// </summary>
        private class CxToolbarCommandItemTemplate : ITemplate
        {
            #region Members

            /// <summary>
            ///Keeps left toolbar 
            /// </summary>
            private RadToolBar m_LeftToolbar;

            /// <summary>
            ///Keeps right toolbar 
            /// </summary>
            private RadToolBar m_RightToolbar;

            #endregion // Members

            #region Ctor

            /// <summary>
            /// CxToolbarCommandItemTemplate Constructor
            /// </summary>
            /// <param name="i_LeftGridToolbar">The left toolbar.</param>
            /// <param name="i_RightGridToolbar">The right toolbar.</param>
            public CxToolbarCommandItemTemplate(RadToolBar i_LeftGridToolbar, RadToolBar i_RightGridToolbar)
            {
                // Holds the grid's own toolbar instances, so items added to them after
                // construction still appear when the template is instantiated.
                m_RightToolbar = i_RightGridToolbar;
                m_LeftToolbar = i_LeftGridToolbar;
            } // CxToolbarCommandItemTemplate

            #endregion // Ctor

            #region ITemplate Members

            /// <summary>
            /// InstantiateIn
            /// </summary>
            /// <param name="i_Container">The I_ container.</param>
            public void InstantiateIn(Control i_Container)
            {
                // The left toolbar is added only when it has items; the right toolbar is always
                // added.
                if (m_LeftToolbar.Items.Count > 0)
                {
                    i_Container.Controls.Add(m_LeftToolbar);
                }

                HtmlGenericControl divControl = new HtmlGenericControl("div");
                // Floating the wrapper div pushes the right toolbar to the right edge of the
                // command cell.
                divControl.Style["float"] = "right";
                divControl.Controls.Add(m_RightToolbar);

                i_Container.Controls.Add(divControl);

                (i_Container as TableCell).Style["height"] = "30px;";
            } // InstantiateIn

            #endregion // ITemplate Members

        } // CxToolbarCommandItemTemplate

        /// <summary>
        /// CxPdfCommandItemTemplate class.
        /// </summary>
        private class CxPdfCommandItemTemplate : ITemplate
        {
            #region Members

            /// <summary>
            /// The grid control.
            /// </summary>
            private CxGrid m_Grid;

            #endregion // Members

            #region Ctor

            /// <summary>
            /// Initializes a new instance of the <see cref="CxPdfCommandItemTemplate"/> class.
            /// </summary>
            /// <param name="i_Grid">The grid.</param>
            public CxPdfCommandItemTemplate(CxGrid i_Grid)
                : base()
            {
                // Keeps the grid to read its PDF page width and set its border when the template
                // is instantiated.
                m_Grid = i_Grid;
            } // CxPdfCommandItemTemplate

            #endregion // Ctor

            #region ITemplate Members

            /// <summary>
            /// Instantiates the in.
            /// </summary>
            /// <param name="i_Container">The container.</param>
            public void InstantiateIn(Control i_Container)
            {
                // Header width in pixels comes from the PDF page width: 297 gives 810, 210 gives
                // 560, anything else width times 2.72 truncated, so 250 gives 680; only Value is
                // compared, not the unit.
                int tableWidth = 100;
                if (m_Grid.ExportSettings.Pdf.PageWidth.Value == 297)
                {
                    tableWidth = 810;
                }
                else if (m_Grid.ExportSettings.Pdf.PageWidth.Value == 210)
                {
                    tableWidth = 560;
                }
                else
                {
                    tableWidth = (int)(m_Grid.ExportSettings.Pdf.PageWidth.Value * 2.72);
                }

                // A two-cell table: on the left "Created : " with today's long date in the current
                // culture, on the right the logo image.
                String columnTemplate = string.Format(
                    "<table style=\"border-size:0px;border-color:#ffffff;font-family:Arial\" cellpadding=\"0\" cellspacing=\"0\" width=\"{2}\" border=\"0\">" +
                        "<colgroup><col /><col /></colgroup>" +
                        "<tr>" +
                            "<td align=\"left\">Created : {0}</td>" +
                            "<td align=\"right\"><img size='width:100px;' src=\"{1}\"/></td>" +
                        "</tr>" +
                    "</table>",
                    DateTime.Today.ToLongDateString(),
                    k_LogoImageUrl,
                    tableWidth);

                // ParseControl turns the markup into controls, which are added to the command
                // cell.
                Control crObj = i_Container.Page.ParseControl(columnTemplate);

                i_Container.Controls.Add(crObj);

                (i_Container as TableCell).ColumnSpan = 10000;
                
                // Creating this header also gives the grid a one-pixel solid gray border.
                m_Grid.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
                m_Grid.BorderWidth = Unit.Pixel(1);
                m_Grid.BorderColor =System.Drawing.Color.Gray;
            } // InstantiateIn

            #endregion // ITemplate Members

        } // CxPdfCommandItemTemplate

        /// <summary>
        /// CxNoRecordsTemplate class.
        /// </summary>
        private class CxNoRecordsTemplate : ITemplate
        {
            #region Members

            /// <summary>
            /// Displayed message.
            /// </summary>
            private string m_Message = string.Empty;

            #endregion // Members

            #region Ctor

            /// <summary>
            /// Initializes a new instance of the <see cref="CxNoRecordsTemplate"/> class.
            /// </summary>
            /// <param name="i_Message">The message.</param>
            public CxNoRecordsTemplate(string i_Message)
                : base()
            {
                // Stores the message text shown whenever the grid has no records.
                m_Message = i_Message;
            } // CxNoRecordsTemplate

            #endregion // Ctor

            #region ITemplate Members

            /// <summary>
            /// When implemented by a class, defines the <see cref="T:System.Web.UI.Control"/> object that child controls and templates belong to. These child controls are in turn defined within an inline template.
            /// </summary>
            /// <param name="i_Container">The <see cref="T:System.Web.UI.Control"/> object to contain the instances of controls from the inline template.</param>
            public void InstantiateIn(Control i_Container)
            {
                HtmlGenericControl norecordsDiv = new HtmlGenericControl("div");
                norecordsDiv.Style["text-align"] = "center";
                norecordsDiv.Style["width"] = "100%";
                norecordsDiv.Style["padding"] = "50px";
                norecordsDiv.Style["font-size"] = "16px";
                norecordsDiv.Style["font-weight"] = "bold";
                // InnerText is used, so the message is HTML-encoded rather than parsed as markup.
                norecordsDiv.InnerText = m_Message;

                i_Container.Controls.Add(norecordsDiv);
            } // InstantiateIn

            #endregion // ITemplate Members

        } // CxNoRecordsTemplate

        #endregion // Templates

    } // CxGrid
} // CxControls
