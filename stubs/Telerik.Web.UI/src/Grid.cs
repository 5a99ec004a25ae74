// Stand-in for the vendor's Telerik.Web.UI RadGrid: a postback data grid built on System.Web's
// Table controls (header, filter row, data rows, pager), with paging, sorting, column filters,
// row selection, commands bubbled from templates and CSV export; as the vendor's grid, it asks for
// data when first bound, on Rebind and on a page, sort or filter change, and otherwise keeps its
// rows across a postback in view state. Only the members the portal calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum GridItemType { Item, AlternatingItem, Header, Pager, FilteringItem, CommandItem, GroupHeader, NoRecordsItem }
    /// <summary>
    /// Only six filter functions exist in this stub. Telerik's GridKnownFunction also has others,
    /// such as NotEqualTo, EndsWith, Between and IsNull.
    /// </summary>
    public enum GridKnownFunction { NoFilter, Contains, StartsWith, EqualTo, GreaterThanOrEqualTo, LessThanOrEqualTo }
    /// <summary>
    /// The only paper size here is A4. Telerik's GridPaperSize also offers Letter and other
    /// formats.
    /// </summary>
    public enum GridPaperSize { A4 }
    public enum GridCommandItemDisplay { None, Top }

    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);
    public delegate void GridCommandEventHandler(object sender, GridCommandEventArgs e);
    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);
    public delegate void GridPageSizeChangedEventHandler(object sender, GridPageSizeChangedEventArgs e);

    public class GridNeedDataSourceEventArgs : EventArgs { }
    public class GridItemEventArgs : EventArgs
    {
        public GridItemEventArgs(GridItem item) { Item = item; }
        public GridItem Item { get; private set; }
    }
    public class GridPageSizeChangedEventArgs : EventArgs
    {
        public GridPageSizeChangedEventArgs(int newPageSize) { NewPageSize = newPageSize; }
        public int NewPageSize { get; private set; }
    }
    public class GridCommandEventArgs : CommandEventArgs
    {
        public GridCommandEventArgs(GridItem item, CommandEventArgs e) : base(e) { Item = item; }
        public GridItem Item { get; private set; }
    }

    // ---- columns -----------------------------------------------------------------------------
    public abstract class GridColumn
    {
        public GridColumn() { Visible = true; AutoPostBackOnFilter = true; }
        internal RadGrid Owner;
        private string m_Unique;
        public string UniqueName { get { return m_Unique ?? FieldName; } set { m_Unique = value; } }
        public string HeaderText { get; set; }
        public string HeaderTooltip { get; set; }
        public bool Visible { get; set; }
        public bool AutoPostBackOnFilter { get; set; }
        public Type DataType { get; set; } = typeof(string);
        public GridKnownFunction CurrentFilterFunction { get; set; }
        public string CurrentFilterValue { get; set; } = "";
        public Unit FilterControlWidth { get; set; }
        internal virtual string FieldName { get { return null; } }
        public virtual bool SupportsFiltering() { return !string.IsNullOrEmpty(FieldName); }

        /// <summary>The filter of this column as it stands in the table view's FilterExpression.</summary>
        public virtual string EvaluateFilterExpression()
        {
            if (CurrentFilterFunction == GridKnownFunction.NoFilter || string.IsNullOrEmpty(CurrentFilterValue))
                return "";
            string f = "[" + FieldName + "]";
            bool text = DataType == typeof(string) || DataType == typeof(DateTime);
            string v = CurrentFilterValue.Replace("'", "''");
            string lit = text ? "'" + v + "'" : v;
            switch (CurrentFilterFunction)
            {
                case GridKnownFunction.Contains: return "(" + f + " LIKE '%" + v + "%')";
                case GridKnownFunction.StartsWith: return "(" + f + " LIKE '" + v + "%')";
                case GridKnownFunction.EqualTo: return "(" + f + " = " + lit + ")";
                case GridKnownFunction.GreaterThanOrEqualTo: return "(" + f + " >= " + lit + ")";
                case GridKnownFunction.LessThanOrEqualTo: return "(" + f + " <= " + lit + ")";
                default: return "";
            }
        }

        internal virtual void InitializeCell(TableCell cell, GridItem item) { }
        internal virtual void BindCell(TableCell cell, GridDataItem item) { }
        internal string CellText(object dataItem, string field, string format)
        {
            if (dataItem == null || string.IsNullOrEmpty(field)) return "";
            object v = DataBinder.Eval(dataItem, field);
            if (v == null || v == DBNull.Value) return "";
            return string.IsNullOrEmpty(format) ? Convert.ToString(v, CultureInfo.CurrentCulture) : string.Format(CultureInfo.CurrentCulture, format, v);
        }
    }

    public class GridBoundColumn : GridColumn
    {
        public string DataField { get; set; }
        public string DataFormatString { get; set; }
        public bool HtmlEncode { get; set; }
        internal override string FieldName { get { return DataField; } }
        internal override void BindCell(TableCell cell, GridDataItem item)
        {
            string t = CellText(item.DataItem, DataField, DataFormatString);
            cell.Text = HtmlEncode ? HttpUtility.HtmlEncode(t) : t;
        }
    }

    public class GridDateTimeColumn : GridBoundColumn
    {
        public GridDateTimeColumn() { DataType = typeof(DateTime); }
    }

    public class GridTemplateColumn : GridColumn
    {
        public string DataField { get; set; }
        internal override string FieldName { get { return DataField; } }
        [TemplateContainer(typeof(GridItem)), PersistenceMode(PersistenceMode.InnerProperty), Browsable(false)]
        public ITemplate ItemTemplate { get; set; }
        [TemplateContainer(typeof(GridItem)), PersistenceMode(PersistenceMode.InnerProperty), Browsable(false)]
        public ITemplate HeaderTemplate { get; set; }
        [TemplateContainer(typeof(GridItem)), PersistenceMode(PersistenceMode.InnerProperty), Browsable(false)]
        public ITemplate FilterTemplate { get; set; }
        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            if (item is GridDataItem && ItemTemplate != null) ItemTemplate.InstantiateIn(cell);
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        public GridColumn FindByUniqueNameSafe(string name) { return this.FirstOrDefault(c => c.UniqueName == name); }
        public GridColumn FindByUniqueName(string name)
        {
            GridColumn c = FindByUniqueNameSafe(name);
            if (c == null) throw new GridException("Cannot find a column with UniqueName '" + name + "'");
            return c;
        }
        public GridColumn FindByDataField(string field)
        {
            GridColumn c = this.FirstOrDefault(x => (x as GridBoundColumn)?.DataField == field || (x as GridTemplateColumn)?.DataField == field);
            if (c == null) throw new GridException("Cannot find a column with DataField '" + field + "'");
            return c;
        }
    }

    public class GridException : Exception { public GridException(string m) : base(m) { } }

    // ---- grouping (kept as data) --------------------------------------------------------------
    public class GridGroupByField
    {
        public string FieldAlias { get; set; }
        public string FormatString { get; set; }
        public string GetFormatString() { return string.IsNullOrEmpty(FormatString) ? "{0}" : FormatString; }
    }
    public class GridGroupByFieldList : Collection<GridGroupByField> { }
    public class GridGroupByExpression
    {
        [PersistenceMode(PersistenceMode.InnerProperty)] public GridGroupByFieldList SelectFields { get; } = new GridGroupByFieldList();
    }
    public class GridGroupByExpressionCollection : Collection<GridGroupByExpression> { }

    // ---- settings (data only) -----------------------------------------------------------------
    public class GridPdfSettings
    {
        /// <summary>
        /// None of these PDF settings are read anywhere in this stub. Telerik applies them when the
        /// grid exports to PDF.
        /// </summary>
        public Unit PageWidth { get; set; }
        public Unit PageHeight { get; set; }
        public Unit PageLeftMargin { get; set; }
        public Unit PageRightMargin { get; set; }
        public Unit PageHeaderMargin { get; set; }
        public Unit PageBottomMargin { get; set; }
        public GridPaperSize PaperSize { get; set; }
        public bool AllowAdd { get; set; }
        public bool AllowCopy { get; set; }
        public bool AllowModify { get; set; }
    }
    public class GridExportSettings
    {
        /// <summary>
        /// ExportOnlyData, IgnorePaging and OpenInNewWindow are stored but never read. A CSV export
        /// writes the rows of the page last built, whatever IgnorePaging says. Telerik honours
        /// these flags on export.
        /// </summary>
        public bool ExportOnlyData { get; set; }
        public bool IgnorePaging { get; set; }
        public bool OpenInNewWindow { get; set; }
        public GridPdfSettings Pdf { get; } = new GridPdfSettings();
    }
    public class GridSelectingSettings { public bool AllowRowSelect { get; set; } }
    public class GridResizingSettings { public bool AllowResizeToFit { get; set; } }
    /// <summary>
    /// Scrolling and resizing settings are only kept as data and change nothing in the rendered
    /// grid. Telerik applies them on the client.
    /// </summary>
    public class GridScrollingSettings { public bool AllowScroll { get; set; } public bool UseStaticHeaders { get; set; } public Unit ScrollHeight { get; set; } }
    public class GridClientEvents { public string OnGridCreated { get; set; } }
    public class GridClientSettings
    {
        /// <summary>
        /// Row hover styling is not emitted by this stub. Telerik adds a hover class on the client
        /// when this is set.
        /// </summary>
        public bool EnableRowHoverStyle { get; set; }
        public GridSelectingSettings Selecting { get; } = new GridSelectingSettings();
        public GridResizingSettings Resizing { get; } = new GridResizingSettings();
        public GridScrollingSettings Scrolling { get; } = new GridScrollingSettings();
        public GridClientEvents ClientEvents { get; } = new GridClientEvents();
    }
    public class GridGroupingSettings { public bool CaseSensitive { get; set; } public string GroupByFieldsSeparator { get; set; } = "; "; }

    public class GridFilterMenuItem { public string Text { get; set; } public string Value { get; set; } }
    public class GridFilterMenu
    {
        public GridFilterMenu() { foreach (GridKnownFunction f in Enum.GetValues(typeof(GridKnownFunction))) Items.Add(new GridFilterMenuItem { Text = f.ToString(), Value = f.ToString() }); }
        public List<GridFilterMenuItem> Items { get; } = new List<GridFilterMenuItem>();
    }

    // ---- items -------------------------------------------------------------------------------
    public class GridItem : TableRow, INamingContainer, IDataItemContainer
    {
        public GridItem(GridTableView owner, GridItemType type, int index) { OwnerTableView = owner; m_Type = type; ItemIndex = index; GroupIndex = index.ToString(); }
        private GridItemType m_Type;
        public GridItemType ItemType { get { return m_Type; } }
        public GridTableView OwnerTableView { get; private set; }
        public int ItemIndex { get; private set; }
        public int RowIndex { get { return ItemIndex; } }
        public string GroupIndex { get; set; }
        public object DataItem { get; set; }
        public bool Expanded { get; set; } = true;
        public bool Selected { get; set; }
        public int DataSetIndex { get; internal set; }
        // The styles set on the row render as they stand: nothing to merge first.
        public void PrepareItemStyle() { }
        public TableCell this[string uniqueName] { get { return this[OwnerTableView.Columns.FindByUniqueName(uniqueName)]; } }
        public TableCell this[GridColumn column] { get { return Cells[OwnerTableView.Columns.IndexOf(column)]; } }
        object IDataItemContainer.DataItem { get { return DataItem; } }
        int IDataItemContainer.DataItemIndex { get { return DataSetIndex; } }
        int IDataItemContainer.DisplayIndex { get { return ItemIndex; } }
        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            if (args is CommandEventArgs && !(args is GridCommandEventArgs))
            {
                RaiseBubbleEvent(this, new GridCommandEventArgs(this, (CommandEventArgs)args));
                return true;
            }
            return false;
        }
    }

    public class GridEditableItem : GridItem
    {
        public GridEditableItem(GridTableView owner, GridItemType type, int index) : base(owner, type, index) { }
        internal Dictionary<string, object> Keys = new Dictionary<string, object>();
        public object GetDataKeyValue(string keyName) { object v; return Keys.TryGetValue(keyName, out v) ? v : null; }
    }

    public class GridDataItem : GridEditableItem
    {
        public GridDataItem(GridTableView owner, GridItemType type, int index) : base(owner, type, index) { }
    }
    public class GridHeaderItem : GridItem { public GridHeaderItem(GridTableView o) : base(o, GridItemType.Header, -1) { } }
    public class GridFilteringItem : GridItem { public GridFilteringItem(GridTableView o) : base(o, GridItemType.FilteringItem, -1) { } }
    public class GridPagerItem : GridItem { public GridPagerItem(GridTableView o) : base(o, GridItemType.Pager, -1) { } }

    public class GridDataItemCollection : ReadOnlyCollection<GridDataItem>
    {
        public GridDataItemCollection(IList<GridDataItem> list) : base(list) { }
    }

    // ---- table view --------------------------------------------------------------------------
    [ParseChildren(true)]
    public class GridTableView
    {
        internal RadGrid Grid;
        internal readonly List<GridItem> AllItems = new List<GridItem>();
        internal readonly List<GridDataItem> DataItems = new List<GridDataItem>();
        public GridTableView(RadGrid owner) { Grid = owner; }
        public RadGrid OwnerGrid { get { return Grid; } }
        public string ClientID { get { return Grid.ClientID + "_ctl00"; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public GridColumnCollection Columns { get; } = new GridColumnCollection();
        /// <summary>
        /// Group-by expressions are only kept here and never applied to the rows. Telerik groups
        /// the rows by them and renders group headers.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)] public GridGroupByExpressionCollection GroupByExpressions { get; } = new GridGroupByExpressionCollection();
        [TypeConverter(typeof(StringArrayConverter))] public string[] DataKeyNames { get; set; } = new string[0];
        /// <summary>
        /// AutoGenerateColumns is ignored, so only declared columns appear. In Telerik it defaults
        /// to true and builds columns from the data source.
        /// </summary>
        public bool AutoGenerateColumns { get; set; }
        private bool? m_AllowFiltering;
        public bool AllowFilteringByColumn { get { return m_AllowFiltering ?? Grid.AllowFilteringByColumn; } set { m_AllowFiltering = value; } }
        public bool IsFilterItemExpanded { get; set; } = true;
        public GridCommandItemDisplay CommandItemDisplay { get; set; }
        [TemplateContainer(typeof(GridItem)), PersistenceMode(PersistenceMode.InnerProperty), Browsable(false)] public ITemplate CommandItemTemplate { get; set; }
        [TemplateContainer(typeof(GridItem)), PersistenceMode(PersistenceMode.InnerProperty), Browsable(false)] public ITemplate NoRecordsTemplate { get; set; }
        public string FilterExpression
        {
            get { return (string)Grid.State["filter"] ?? ""; }
            set { Grid.State["filter"] = value; }
        }
        public GridDataItemCollection Items { get { return new GridDataItemCollection(DataItems); } }
        public GridItem[] GetItems(params GridItemType[] types) { return AllItems.Where(i => types.Contains(i.ItemType)).ToArray(); }
        public void Rebind() { Grid.Rebind(); }
    }

    // ---- grid --------------------------------------------------------------------------------
    [ParseChildren(true), PersistChildren(false)]
    public class RadGrid : WebControl, INamingContainer, IPostBackEventHandler, IPostBackDataHandler
    {
        public static readonly string ExportToCsvCommandName = "ExportToCsv";
        /// <summary>
        /// Only the CSV command name triggers an export in this stub. The Excel, PDF and Word
        /// command names reach ItemCommand and then do nothing, whereas Telerik exports in those
        /// formats.
        /// </summary>
        public static readonly string ExportToExcelCommandName = "ExportToExcel";
        public static readonly string ExportToPdfCommandName = "ExportToPdf";
        public static readonly string ExportToWordCommandName = "ExportToWord";
        public static readonly string RebindGridCommandName = "RebindGrid";
        public static readonly string SortCommandName = "Sort";
        public static readonly string PageCommandName = "Page";
        public static readonly string DeleteCommandName = "Delete";
        public static readonly string SelectCommandName = "Select";

        private readonly GridTableView m_Master;
        private bool m_Bound;
        private int[] m_PostedSelection;
        private string m_Export;
        private int m_PageCount;
        internal StateBag State { get { return ViewState; } }

        public RadGrid() : base(HtmlTextWriterTag.Div) { m_Master = new GridTableView(this); }

        [PersistenceMode(PersistenceMode.InnerProperty)] public GridTableView MasterTableView { get { return m_Master; } }
        public GridColumnCollection Columns { get { return m_Master.Columns; } }
        public GridDataItemCollection Items { get { return m_Master.Items; } }
        public GridDataItemCollection SelectedItems { get { return new GridDataItemCollection(m_Master.DataItems.Where(i => i.Selected).ToList()); } }
        public object DataSource { get; set; }
        /// <summary>
        /// Skin is stored but never read, so no skin styles are emitted. Telerik renders the named
        /// skin's CSS.
        /// </summary>
        public string Skin { get; set; }
        public CultureInfo Culture { get; set; }
        public bool AllowPaging { get; set; }
        public bool AllowSorting { get; set; }
        public bool AllowFilteringByColumn { get; set; }
        public bool AllowMultiRowSelection { get; set; }
        public bool ShowGroupPanel { get; set; }
        public int PageSize { get { object o = ViewState["ps"]; return o == null ? 10 : (int)o; } set { ViewState["ps"] = value; } }
        public int CurrentPageIndex { get { object o = ViewState["pi"]; return o == null ? 0 : (int)o; } set { ViewState["pi"] = value; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public GridClientSettings ClientSettings { get; } = new GridClientSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)] public GridExportSettings ExportSettings { get; } = new GridExportSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)] public GridGroupingSettings GroupingSettings { get; } = new GridGroupingSettings();
        public GridFilterMenu FilterMenu { get; } = new GridFilterMenu();

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridCommandEventHandler ItemCommand;
        public event GridCommandEventHandler DeleteCommand;
        public event GridItemEventHandler ItemCreated;
        public event GridItemEventHandler ItemDataBound;
        public event GridPageSizeChangedEventHandler PageSizeChanged;
        public event EventHandler DataBound;

        protected virtual bool OnNeedDataSource(GridNeedDataSourceEventArgs e)
        {
            if (NeedDataSource == null) return false;
            NeedDataSource(this, e);
            return true;
        }
        protected virtual void OnItemCreated(GridItemEventArgs e) { ItemCreated?.Invoke(this, e); }
        protected virtual void OnItemDataBound(GridItemEventArgs e) { ItemDataBound?.Invoke(this, e); }
        protected virtual void OnPageSizeChanged(GridPageSizeChangedEventArgs e)
        {
            PageSizeChanged?.Invoke(this, e);
            PageSize = e.NewPageSize; CurrentPageIndex = 0; Rebind();
        }
        protected virtual void OnItemCommand(GridCommandEventArgs e)
        {
            ItemCommand?.Invoke(this, e);
            string cmd = e.CommandName;
            if (cmd == DeleteCommandName) DeleteCommand?.Invoke(this, e);
            else if (cmd == SortCommandName) Sort((string)e.CommandArgument);
            else if (cmd == PageCommandName) { GoToPage((string)e.CommandArgument); }
            else if (cmd == SelectCommandName && e.Item != null) e.Item.Selected = true;
            else if (cmd == RebindGridCommandName) Rebind();
            else if (cmd == ExportToCsvCommandName) m_Export = cmd;
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            var e = args as GridCommandEventArgs;
            if (e == null && args is CommandEventArgs) e = new GridCommandEventArgs(null, (CommandEventArgs)args);
            if (e == null) return false;
            OnItemCommand(e);
            return true;
        }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            BuildItems(false);
            DataBound?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Asks the page for data again (NeedDataSource) and rebuilds the rows.</summary>
        public void Rebind()
        {
            OnNeedDataSource(new GridNeedDataSourceEventArgs());
            DataBind();
        }

        /// <summary>Asks for data once when nothing has bound the grid yet (on a postback its rows come back from view state).</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!m_Bound) Rebind();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page == null) return;
            Page.ClientScript.RegisterClientScriptBlock(typeof(RadGrid), "grid", ClientScript.Grid, true);
            string onCreated = string.IsNullOrEmpty(ClientSettings.ClientEvents.OnGridCreated) ? "null" : ClientSettings.ClientEvents.OnGridCreated;
            Page.ClientScript.RegisterStartupScript(typeof(RadGrid), ClientID, "RadGrid_create('" + ClientID + "'," + onCreated + ",'" + UniqueID + "');", true);
        }

        private void Sort(string field)
        {
            string cur = (string)ViewState["sort"];
            bool desc = cur == field && !(bool)(ViewState["desc"] ?? false);
            ViewState["sort"] = field; ViewState["desc"] = desc;
            Rebind();
        }

        private void GoToPage(string arg)
        {
            int i = CurrentPageIndex;
            if (arg == "Next") i++; else if (arg == "Prev") i--; else if (arg == "First") i = 0; else if (arg == "Last") i = int.MaxValue; else int.TryParse(arg, out i);
            CurrentPageIndex = Math.Max(0, i);
            Rebind();
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            int p = eventArgument.IndexOf(':');
            string cmd = p < 0 ? eventArgument : eventArgument.Substring(0, p), arg = p < 0 ? "" : eventArgument.Substring(p + 1);
            if (cmd == "PageSize") { int n; if (int.TryParse(arg, out n)) OnPageSizeChanged(new GridPageSizeChangedEventArgs(n)); }
            else OnItemCommand(new GridCommandEventArgs(null, new CommandEventArgs(cmd, arg)));
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            string v = postCollection[postDataKey] ?? "";
            m_PostedSelection = v.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => { int n; return int.TryParse(s, out n) ? n : -1; }).ToArray();
            foreach (GridDataItem i in m_Master.DataItems) i.Selected = m_PostedSelection.Contains(i.ItemIndex);
            return false;
        }
        void IPostBackDataHandler.RaisePostDataChangedEvent() { }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            var filters = ViewState["cf"] as Hashtable;
            if (filters != null)
                foreach (GridColumn c in Columns)
                    if (c.UniqueName != null && filters.ContainsKey(c.UniqueName))
                    {
                        var pair = (Pair)filters[c.UniqueName];
                        c.CurrentFilterFunction = (GridKnownFunction)pair.First; c.CurrentFilterValue = (string)pair.Second;
                    }
            if (ViewState["n"] != null) BuildItems(true);
        }

        internal void SetFilter(GridColumn column, string value)
        {
            column.CurrentFilterValue = value ?? "";
            if (column.CurrentFilterFunction == GridKnownFunction.NoFilter && value != "")
                column.CurrentFilterFunction = column.DataType == typeof(string) ? GridKnownFunction.Contains : GridKnownFunction.EqualTo;
            var filters = new Hashtable();
            foreach (GridColumn c in Columns)
                if (!string.IsNullOrEmpty(c.CurrentFilterValue) && c.UniqueName != null) filters[c.UniqueName] = new Pair(c.CurrentFilterFunction, c.CurrentFilterValue);
            ViewState["cf"] = filters;
            m_Master.FilterExpression = string.Join(" AND ", Columns.Select(c => c.EvaluateFilterExpression()).Where(s => s != "").ToArray());
            CurrentPageIndex = 0;
            Rebind();
        }

        // ---- building rows -----------------------------------------------------------------
        private IEnumerable<object> GetRows(out bool filteredByView)
        {
            filteredByView = false;
            object src = DataSource;
            if (src is DataSet) src = ((DataSet)src).Tables.Count > 0 ? ((DataSet)src).Tables[0] : null;
            if (src is DataTable) src = ((DataTable)src).DefaultView;
            if (src is IListSource) src = ((IListSource)src).GetList();
            if (src is DataView)
            {
                var view = new DataView(((DataView)src).Table);
                try { view.RowFilter = m_Master.FilterExpression; filteredByView = true; } catch (Exception) { view.RowFilter = ""; }
                string sort = (string)ViewState["sort"];
                if (!string.IsNullOrEmpty(sort) && view.Table.Columns.Contains(sort)) view.Sort = "[" + sort + "]" + ((bool)(ViewState["desc"] ?? false) ? " DESC" : "");
                return view.Cast<object>().ToList();
            }
            var list = src is IEnumerable && !(src is string) ? ((IEnumerable)src).Cast<object>().ToList() : new List<object>();
            string field = (string)ViewState["sort"];
            if (!string.IsNullOrEmpty(field))
            {
                Func<object, object> key = o => { try { return DataBinder.Eval(o, field); } catch (HttpException) { return null; } };
                list = (bool)(ViewState["desc"] ?? false) ? list.OrderByDescending(key, Comparer<object>.Default).ToList() : list.OrderBy(key, Comparer<object>.Default).ToList();
            }
            return list;
        }

        private static bool Matches(GridColumn c, object row, bool caseSensitive)
        {
            if (!c.SupportsFiltering() || c.CurrentFilterFunction == GridKnownFunction.NoFilter || string.IsNullOrEmpty(c.CurrentFilterValue)) return true;
            object v;
            try { v = DataBinder.Eval(row, c.FieldName); } catch (HttpException) { return true; }
            string s = Convert.ToString(v, CultureInfo.CurrentCulture) ?? "", f = c.CurrentFilterValue;
            var cmp = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            double a, b; DateTime da, db;
            int order = double.TryParse(s, out a) && double.TryParse(f, out b) ? a.CompareTo(b)
                      : v is DateTime && DateTime.TryParse(f, out db) ? ((DateTime)v).CompareTo(db)
                      : string.Compare(s, f, cmp);
            switch (c.CurrentFilterFunction)
            {
                case GridKnownFunction.Contains: return s.IndexOf(f, cmp) >= 0;
                case GridKnownFunction.StartsWith: return s.StartsWith(f, cmp);
                case GridKnownFunction.EqualTo: return order == 0;
                case GridKnownFunction.GreaterThanOrEqualTo: return order >= 0;
                case GridKnownFunction.LessThanOrEqualTo: return order <= 0;
                default: return true;
            }
        }

        private void AddItem(Table table, GridItem item, bool bind)
        {
            table.Rows.Add(item);
            m_Master.AllItems.Add(item);
            OnItemCreated(new GridItemEventArgs(item));
            if (bind)
            {
                item.DataBind();
                OnItemDataBound(new GridItemEventArgs(item));
            }
        }

        /// <summary>
        /// Builds the rows from the data source, or, with <paramref name="restore"/>, the rows of the last binding again
        /// without data (their row count, keys and page count are in view state, their cells' contents in the cells' own).
        /// </summary>
        private void BuildItems(bool restore)
        {
            m_Bound = true;
            Controls.Clear();
            if (!restore) ClearChildViewState();
            m_Master.AllItems.Clear();
            m_Master.DataItems.Clear();
            foreach (GridColumn c in Columns) c.Owner = this;

            bool paging = AllowPaging && m_Export == null && PageSize > 0;
            var keys = restore ? (ArrayList)ViewState["keys"] : new ArrayList();
            List<object> page;
            if (restore)
            {
                page = Enumerable.Repeat<object>(null, (int)ViewState["n"]).ToList();
                m_PageCount = (int)ViewState["pc"];
            }
            else
            {
                bool byView;
                var rows = GetRows(out byView).ToList();
                if (!byView)
                    rows = rows.Where(r => Columns.All(c => Matches(c, r, GroupingSettings.CaseSensitive))).ToList();
                int total = rows.Count;
                m_PageCount = paging ? Math.Max(1, (total + PageSize - 1) / PageSize) : 1;
                if (CurrentPageIndex >= m_PageCount) CurrentPageIndex = m_PageCount - 1;
                page = paging ? rows.Skip(CurrentPageIndex * PageSize).Take(PageSize).ToList() : rows;
                ViewState["n"] = page.Count; ViewState["pc"] = m_PageCount; ViewState["keys"] = keys;
            }
            var visible = Columns.Where(c => c.Visible).ToList();

            var group = new Panel { ID = "GroupPanel" };
            // The group panel added here is always empty, and dragging headers into it has no
            // effect. Telerik shows the current groupings in it and lets the user regroup.
            if (ShowGroupPanel) Controls.Add(group);
            var table = new Table { ID = "ctl00", CellSpacing = 0, CellPadding = 2 };
            table.Attributes["class"] = "rgMasterTable";
            table.Style["width"] = "100%";
            Controls.Add(table);

            if (m_Master.CommandItemDisplay != GridCommandItemDisplay.None && m_Master.CommandItemTemplate != null)
            {
                var ci = new GridItem(m_Master, GridItemType.CommandItem, -1) { ID = "cmd", TableSection = TableRowSection.TableHeader };
                var cell = new TableCell { ColumnSpan = Math.Max(1, visible.Count) };
                ci.Cells.Add(cell);
                m_Master.CommandItemTemplate.InstantiateIn(cell);
                AddItem(table, ci, false);
            }

            var header = new GridHeaderItem(m_Master) { ID = "hdr", TableSection = TableRowSection.TableHeader };
            foreach (GridColumn c in Columns)
            {
                var cell = new TableHeaderCell { Visible = c.Visible, ToolTip = c.HeaderTooltip };
                var tc = c as GridTemplateColumn;
                if (tc != null && tc.HeaderTemplate != null) tc.HeaderTemplate.InstantiateIn(cell);
                else if (AllowSorting && !string.IsNullOrEmpty(c.FieldName))
                    cell.Controls.Add(new LiteralControl("<a href=\"javascript:" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, "Sort:" + c.FieldName)) + "\">" + HttpUtility.HtmlEncode(c.HeaderText) + "</a>"));
                else cell.Text = HttpUtility.HtmlEncode(c.HeaderText);
                header.Cells.Add(cell);
            }
            AddItem(table, header, false);

            if (m_Master.AllowFilteringByColumn && m_Export == null)
            {
                var fi = new GridFilteringItem(m_Master) { ID = "flt", TableSection = TableRowSection.TableHeader };
                if (!m_Master.IsFilterItemExpanded && string.IsNullOrEmpty(m_Master.FilterExpression)) fi.Style["display"] = "none";
                for (int i = 0; i < Columns.Count; i++)
                {
                    GridColumn c = Columns[i];
                    var cell = new TableCell { Visible = c.Visible };
                    var tc = c as GridTemplateColumn;
                    if (tc != null && tc.FilterTemplate != null) tc.FilterTemplate.InstantiateIn(cell);
                    else if (c.SupportsFiltering())
                    {
                        var box = new TextBox { ID = "f" + i, Text = c.CurrentFilterValue, AutoPostBack = c.AutoPostBackOnFilter, Width = c.FilterControlWidth };
                        GridColumn col = c;
                        box.TextChanged += (s, a) => SetFilter(col, ((TextBox)s).Text);
                        cell.Controls.Add(box);
                    }
                    fi.Cells.Add(cell);
                }
                AddItem(table, fi, false);
            }

            int index = 0;
            foreach (object row in page)
            {
                var item = new GridDataItem(m_Master, index % 2 == 0 ? GridItemType.Item : GridItemType.AlternatingItem, index) { ID = "r" + index, DataItem = row, DataSetIndex = index + (paging ? CurrentPageIndex * PageSize : 0) };
                var rowKeys = restore ? (Hashtable)keys[index] : new Hashtable();
                if (!restore)
                {
                    foreach (string key in m_Master.DataKeyNames)
                        try { rowKeys[key] = DataBinder.Eval(row, key); } catch (HttpException) { }
                    keys.Add(rowKeys);
                }
                foreach (DictionaryEntry key in rowKeys) item.Keys[(string)key.Key] = key.Value;
                if (m_PostedSelection != null) item.Selected = m_PostedSelection.Contains(index);
                foreach (GridColumn c in Columns)
                {
                    var cell = new TableCell { Visible = c.Visible };
                    c.InitializeCell(cell, item);
                    item.Cells.Add(cell);
                }
                if (ClientSettings.Selecting.AllowRowSelect)
                    item.Attributes["onclick"] = "RadGrid_select(this,'" + ClientID + "'," + index + "," + (AllowMultiRowSelection ? "true" : "false") + ")";
                m_Master.DataItems.Add(item);
                AddItem(table, item, false);
                if (!restore)
                {
                    foreach (GridColumn c in Columns) c.BindCell(item.Cells[Columns.IndexOf(c)], item);
                    item.DataBind();
                    OnItemDataBound(new GridItemEventArgs(item));
                }
                index++;
            }

            if (index == 0)
            {
                var nr = new GridItem(m_Master, GridItemType.NoRecordsItem, -1) { ID = "none" };
                var cell = new TableCell { ColumnSpan = Math.Max(1, visible.Count) };
                if (m_Master.NoRecordsTemplate != null) m_Master.NoRecordsTemplate.InstantiateIn(cell);
                else cell.Text = "No records to display.";
                nr.Cells.Add(cell);
                AddItem(table, nr, false);
            }

            if (AllowPaging && m_Export == null)
            {
                var pager = new GridPagerItem(m_Master) { ID = "pgr", TableSection = TableRowSection.TableFooter };
                var cell = new TableCell { ColumnSpan = Math.Max(1, visible.Count) };
                pager.Cells.Add(cell);
                string prev = Page.ClientScript.GetPostBackEventReference(this, "Page:Prev"), next = Page.ClientScript.GetPostBackEventReference(this, "Page:Next");
                cell.Controls.Add(new LiteralControl("<a href=\"javascript:" + HttpUtility.HtmlAttributeEncode(prev) + "\">&lt;</a> " + (CurrentPageIndex + 1) + " / " + m_PageCount + " <a href=\"javascript:" + HttpUtility.HtmlAttributeEncode(next) + "\">&gt;</a> "));
                var combo = new RadComboBox { ID = "PageSizeComboBox", AutoPostBack = true };
                foreach (int n in new[] { 10, 20, 50 }) combo.Items.Add(new RadComboBoxItem(n.ToString(), n.ToString()));
                combo.SelectedIndexChanged += (s, a) => { int n; if (int.TryParse(a.Value, out n)) OnPageSizeChanged(new GridPageSizeChangedEventArgs(n)); };
                cell.Controls.Add(combo);
                AddItem(table, pager, false);
                if (combo.FindItemByValue(PageSize.ToString()) == null) combo.Items.Add(new RadComboBoxItem(PageSize.ToString(), PageSize.ToString()));
                combo.SelectedValue = PageSize.ToString();
            }
            Controls.Add(new LiteralControl(""));
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (m_Export == ExportToCsvCommandName) { WriteCsv(); return; }
            base.Render(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            string sel = string.Join(",", m_Master.DataItems.Where(i => i.Selected).Select(i => i.ItemIndex.ToString()).ToArray());
            writer.Write("<input type=\"hidden\" id=\"" + ClientID + "_sel\" name=\"" + UniqueID + "\" value=\"" + sel + "\" />");
        }

        private void WriteCsv()
        {
            var sb = new StringBuilder();
            var cols = Columns.Where(c => c.Visible).ToList();
            Func<string, string> q = s => "\"" + (s ?? "").Replace("\"", "\"\"") + "\"";
            sb.AppendLine(string.Join(",", cols.Select(c => q(c.HeaderText)).ToArray()));
            foreach (GridDataItem i in m_Master.DataItems)
                sb.AppendLine(string.Join(",", cols.Select(c => q(HttpUtility.HtmlDecode(i[c].Text))).ToArray()));
            HttpResponse r = HttpContext.Current.Response;
            r.Clear();
            r.ContentType = "text/csv";
            r.AddHeader("Content-Disposition", "attachment; filename=RadGridExport.csv");
            r.Write(sb.ToString());
            r.End();
        }
    }

    /// <summary>
    /// The client object built here exposes only an id, the element, and a master table view with
    /// filter-row toggling and rebind. Telerik's client-side RadGrid API is far larger, including
    /// methods such as get_selectedItems and client-side paging and sorting.
    /// </summary>
    internal static class ClientScript
    {
        // Client side of the stand-ins: a grid component for $find (filter row toggling, rebind as
        // a RebindGrid postback, row selection kept in a hidden field; the page's first grid is
        // RadGrid_first) and the toolbar's clicking event with cancel.
        public const string Grid =
            "function RadGrid_create(id,created,uid){var el=document.getElementById(id);var fr=function(){return document.getElementById(id+'_flt');};" +
            "var mtv={get_isFilterItemVisible:function(){var r=fr();return !!r&&r.style.display!='none';},showFilterItem:function(){var r=fr();if(r)r.style.display='';},hideFilterItem:function(){var r=fr();if(r)r.style.display='none';},rebind:function(){__doPostBack(uid,'RebindGrid');}};" +
            "var g={get_id:function(){return id;},get_element:function(){return el;},get_masterTableView:function(){return mtv;},dispose:function(){}};" +
            "if(!window.RadGrid_first){window.RadGrid_first=g;}if(window.Sys&&Sys.Application){Object.setPrototypeOf(g,Sys.Component.prototype);Sys.Application.addComponent(g);}if(created){created(g,null);}}" +
            "function RadGrid_select(row,id,i,multi){var h=document.getElementById(id+'_sel');var s=h.value?h.value.split(','):[];var k=s.indexOf(''+i);" +
            "if(k>=0){s.splice(k,1);row.className=row.className.replace(' rgSelectedRow','');}else{if(!multi){s=[];var t=row.parentNode.rows;for(var j=0;j<t.length;j++)t[j].className=t[j].className.replace(' rgSelectedRow','');}s.push(''+i);row.className+=' rgSelectedRow';}h.value=s.join(',');}";
        public const string ToolBar =
            "function RadToolBar_click(tb,fn,val,text,cmd,arg){var a={_c:false,get_item:function(){return {get_value:function(){return val;},get_text:function(){return text;},get_commandName:function(){return cmd;}};}," +
            "set_cancel:function(c){this._c=c;},get_cancel:function(){return this._c;}};var s={get_id:function(){return tb;}};" +
            "if(fn){var f=window[fn];if(f)f(s,a);}if(!a._c)__doPostBack(tb,arg);return false;}";
    }
}
