// Stand-in for the vendor's DevExpress web pivot grid (ASPxPivotGrid, fields, exporter, customization
// control): groups the rows of its data source by the row and column fields and shows the data
// fields' summaries as a plain HTML table. Only the members the pivot page calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default }
    public enum FormatType { None, DateTime, Custom }
    public enum HorzAlignment { Center }
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public IFormatProvider Format { get; set; }
        public string GetDisplayText(object v)
        {
            if (v == null || v == DBNull.Value) return "";
            var custom = Format as ICustomFormatter;
            if (FormatType == FormatType.Custom && custom != null) return custom.Format(FormatString, v, Format);
            return string.IsNullOrEmpty(FormatString) ? Convert.ToString(v, CultureInfo.CurrentCulture) : string.Format(CultureInfo.CurrentCulture, "{0:" + FormatString + "}", v);
        }
    }
}

namespace DevExpress.Data.PivotGrid { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPivotGrid.Data { internal static class NamespaceMarker { } }

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
    public enum PivotSummaryType { Sum, Custom }
    public enum PivotRowTotalsLocation { Far, Tree }

    /// <summary>One source row of a summary cell.</summary>
    public class PivotDrillDownDataRow
    {
        private readonly object m_Row;
        public PivotDrillDownDataRow(object row) { m_Row = row; }
        public object this[string fieldName] { get { return DevExpress.Web.ASPxPivotGrid.ASPxPivotGrid.Value(m_Row, fieldName); } }
    }
}

namespace DevExpress.Web.ASPxPivotGrid
{
    public class PivotGridField
    {
        public PivotGridField(string fieldName, PivotArea area) { FieldName = fieldName; Area = area; }
        public string FieldName { get; set; }
        public PivotArea Area { get; set; } = PivotArea.FilterArea;
        public int AreaIndex { get; set; }
        public bool Visible { get; set; } = true;
        public PivotSummaryType SummaryType { get; set; }
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public FormatInfo ValueFormat { get; } = new FormatInfo();
        public string DisplayName { get { return FieldName.Split('|')[0]; } }
    }
    public class PivotGridFieldCollection : Collection<PivotGridField>
    {
        public PivotGridField this[string fieldName] { get { return this.FirstOrDefault(f => f.FieldName == fieldName); } }
        public PivotGridField Add(string fieldName, PivotArea area) { var f = new PivotGridField(fieldName, area); Add(f); return f; }
    }

    public delegate void PivotGridCustomSummaryEventHandler(object sender, PivotGridCustomSummaryEventArgs e);
    public class PivotGridCustomSummaryEventArgs : EventArgs
    {
        private readonly IList<object> m_Rows;
        public PivotGridCustomSummaryEventArgs(PivotGridField field, IList<object> rows) { DataField = field; m_Rows = rows; }
        public PivotGridField DataField { get; private set; }
        public object CustomValue { get; set; }
        public IList CreateDrillDownDataSource() { return m_Rows.Select(r => new PivotDrillDownDataRow(r)).ToList(); }
    }
    public delegate void PivotFieldEventHandler(object sender, PivotFieldEventArgs e);
    public class PivotFieldEventArgs : EventArgs
    {
        public PivotFieldEventArgs(PivotGridField field) { Field = field; }
        public PivotGridField Field { get; private set; }
    }

    public class PivotGridWebOptionsView
    {
        /// <summary>
        /// ShowColumnHeaders and ShowDataHeaders are never read here; only ShowRowHeaders and
        /// ShowFilterHeaders change what is rendered.
        /// </summary>
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowRowHeaders { get; set; } = true;
        public bool ShowDataHeaders { get; set; } = true;
        public bool ShowFilterHeaders { get; set; } = true;
        /// <summary>
        /// Never read: the stub's table has no totals at all, while the DevExpress grid shows row
        /// and grand totals.
        /// </summary>
        public PivotRowTotalsLocation RowTotalsLocation { get; set; }
    }
    public class PivotGridWebOptionsChartDataSource { public bool ProvideDataByColumns { get; set; } = true; }
    /// <summary>
    /// Wrap is never read here.
    /// </summary>
    public class PivotFieldValueStyle { public DefaultBoolean Wrap { get; set; } }
    public class PivotGridStyles { public PivotFieldValueStyle FieldValueStyle { get; } = new PivotFieldValueStyle(); }

    /// <summary>The summarised table: row keys, column keys and one cell per pair and data field.</summary>
    public class PivotResult
    {
        public List<PivotGridField> RowFields, ColumnFields, DataFields;
        public List<object[]> RowKeys, ColumnKeys;
        public Dictionary<string, object> Cells = new Dictionary<string, object>();
        public static string Key(object[] k) { return string.Join("\u0001", k.Select(x => Convert.ToString(x, CultureInfo.InvariantCulture)).ToArray()); }
        public object Cell(object[] row, object[] col, PivotGridField data) { object v; return Cells.TryGetValue(Key(row) + "\u0002" + Key(col) + "\u0002" + data.FieldName, out v) ? v : null; }
        public string KeyText(object[] k, List<PivotGridField> fields) { return string.Join(" | ", k.Select((x, i) => fields[i].ValueFormat.GetDisplayText(x)).ToArray()); }
        /// <summary>The table's column headers: the row fields', then one per column key and data field.</summary>
        public IEnumerable<string> HeaderTexts() { return RowFields.Select(f => f.DisplayName).Concat(ColumnKeys.SelectMany(c => DataFields.Select(d => (c.Length > 0 ? KeyText(c, ColumnFields) + " - " : "") + d.DisplayName))); }
        /// <summary>A row's texts: its row field values, then its cells.</summary>
        public IEnumerable<string> RowTexts(object[] row) { return row.Select((x, i) => RowFields[i].ValueFormat.GetDisplayText(x)).Concat(ColumnKeys.SelectMany(c => DataFields.Select(d => d.CellFormat.GetDisplayText(Cell(row, c, d))))); }
    }

    public class ASPxPivotGrid : DataBoundControl, IPostBackDataHandler
    {
        private List<object> m_Rows = new List<object>();
        private bool m_Bound;
        private readonly List<PivotGridField> m_Changed = new List<PivotGridField>();
        public PivotGridFieldCollection Fields { get; } = new PivotGridFieldCollection();
        public PivotGridWebOptionsView OptionsView { get; } = new PivotGridWebOptionsView();
        public PivotGridWebOptionsChartDataSource OptionsChartDataSource { get; } = new PivotGridWebOptionsChartDataSource();
        public PivotGridStyles Styles { get; } = new PivotGridStyles();
        public event PivotGridCustomSummaryEventHandler CustomSummary;
        public event PivotFieldEventHandler FieldAreaChanged;
        public event EventHandler BeforePerformDataSelect;

        internal static object Value(object row, string field)
        {
            var drv = row as DataRowView;
            if (drv != null) return drv.Row.Table.Columns.Contains(field) ? drv[field] : null;
            var dr = row as DataRow;
            if (dr != null) return dr.Table.Columns.Contains(field) ? dr[field] : null;
            var p = row?.GetType().GetProperty(field);
            return p == null ? null : p.GetValue(row, null);
        }

        protected override void PerformSelect()
        {
            BeforePerformDataSelect?.Invoke(this, EventArgs.Empty);
            base.PerformSelect();
        }
        protected override void PerformDataBinding(IEnumerable data)
        {
            base.PerformDataBinding(data);
            m_Bound = true;
            m_Rows = data == null ? new List<object>() : data.Cast<object>().ToList();
        }

        /// <summary>Creates a field for every column of the data source.</summary>
        public void RetrieveFields()
        {
            if (!m_Bound) DataBind();
            Fields.Clear();
            var first = m_Rows.FirstOrDefault();
            IEnumerable<string> names = first is DataRowView ? ((DataRowView)first).Row.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                                      : first == null ? new string[0] : first.GetType().GetProperties().Select(p => p.Name);
            int i = 0;
            foreach (string n in names) Fields.Add(new PivotGridField(n, PivotArea.FilterArea) { AreaIndex = i++ });
        }

        /// <summary>
        /// Keeps only each field's name, area, index and visibility as tab-separated lines, not the
        /// DevExpress layout format. A layout saved by the DevExpress grid therefore has no usable
        /// lines here.
        /// </summary>
        public string SaveLayoutToString()
        {
            return string.Join("\n", Fields.Select(f => f.FieldName + "\t" + f.Area + "\t" + f.AreaIndex + "\t" + f.Visible).ToArray());
        }
        public void LoadLayoutFromString(string layout)
        {
            foreach (string line in (layout ?? "").Split('\n'))
            {
                string[] p = line.Split('\t');
                PivotArea area; int index; bool visible;
                if (p.Length < 4 || !Enum.TryParse(p[1], out area) || !int.TryParse(p[2], out index) || !bool.TryParse(p[3], out visible)) continue;
                var f = Fields[p[0]] ?? Fields.Add(p[0], area);
                f.Area = area; f.AreaIndex = index; f.Visible = visible;
            }
            RequiresDataBinding = true;
        }

        private List<PivotGridField> InArea(PivotArea a) { return Fields.Where(f => f.Visible && f.Area == a).OrderBy(f => f.AreaIndex).ToList(); }

        /// <summary>
        /// Any summary type other than Custom is summed. Values that do not convert to a number are
        /// dropped, and a cell with no numbers gives null.
        /// </summary>
        private object Summary(PivotGridField data, IList<object> rows)
        {
            if (data.SummaryType == PivotSummaryType.Custom)
            {
                var e = new PivotGridCustomSummaryEventArgs(data, rows);
                CustomSummary?.Invoke(this, e);
                return e.CustomValue;
            }
            var nums = rows.Select(r => Value(r, data.FieldName)).Where(v => v != null && v != DBNull.Value)
                .Select(v => { try { return Convert.ToDouble(v, CultureInfo.InvariantCulture); } catch (Exception) { return double.NaN; } }).Where(d => !double.IsNaN(d)).ToList();
            return nums.Count == 0 ? (object)null : nums.Sum();
        }

        /// <summary>Groups the bound rows by the row and column fields and summarises each data field.</summary>
        public PivotResult Compute()
        {
            if (!m_Bound) DataBind();
            var r = new PivotResult { RowFields = InArea(PivotArea.RowArea), ColumnFields = InArea(PivotArea.ColumnArea), DataFields = InArea(PivotArea.DataArea) };
            Func<object, List<PivotGridField>, object[]> key = (row, fs) => fs.Select(f => Value(row, f.FieldName)).ToArray();
            var comparer = Comparer<object>.Create((a, b) => a == null || a == DBNull.Value ? -1 : b == null || b == DBNull.Value ? 1 : a.GetType() == b.GetType() && a is IComparable ? ((IComparable)a).CompareTo(b) : string.CompareOrdinal(a.ToString(), b.ToString()));
            Func<List<PivotGridField>, List<object[]>> keys = fs => m_Rows.Select(x => key(x, fs)).GroupBy(PivotResult.Key).Select(g => g.First())
                .OrderBy(k => k.Length > 0 ? k[0] : null, comparer).ToList();
            r.RowKeys = keys(r.RowFields);
            r.ColumnKeys = keys(r.ColumnFields);
            foreach (var g in m_Rows.GroupBy(x => PivotResult.Key(key(x, r.RowFields)) + "\u0002" + PivotResult.Key(key(x, r.ColumnFields))))
            {
                var rows = g.ToList();
                foreach (var d in r.DataFields) r.Cells[g.Key + "\u0002" + d.FieldName] = Summary(d, rows);
            }
            return r;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page != null && Page.IsPostBack && !string.IsNullOrEmpty(DataSourceID)) RequiresDataBinding = true;
        }

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), SaveLayoutToString());
        }
        protected override void LoadViewState(object state)
        {
            var p = (Pair)state;
            base.LoadViewState(p.First);
            Fields.Clear();
            LoadLayoutFromString((string)p.Second);
        }

        bool IPostBackDataHandler.LoadPostData(string key, NameValueCollection post)
        {
            for (int i = 0; i < Fields.Count; i++)
            {
                PivotArea a;
                if (Enum.TryParse(post[UniqueID + "$a" + i], out a) && a != Fields[i].Area)
                {
                    Fields[i].Area = a;
                    Fields[i].AreaIndex = Fields.Count(f => f.Area == a);
                    m_Changed.Add(Fields[i]);
                }
            }
            return m_Changed.Count > 0;
        }
        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            RequiresDataBinding = true;
            foreach (var f in m_Changed) FieldAreaChanged?.Invoke(this, new PivotFieldEventArgs(f));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) { Page.RegisterRequiresPostBack(this); Page.ClientScript.GetPostBackEventReference(this, ""); }
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        /// <summary>
        /// Each field gets a drop-down that posts back its area, in place of the DevExpress
        /// drag-and-drop field headers.
        /// </summary>
        internal void RenderAreaSelectors(HtmlTextWriter w)
        {
            for (int i = 0; i < Fields.Count; i++)
            {
                w.Write("<div class=\"dxpgField\">" + HttpUtility.HtmlEncode(Fields[i].DisplayName) + " <select name=\"" + UniqueID + "$a" + i + "\" onchange=\"__doPostBack('" + UniqueID + "','')\">");
                foreach (PivotArea a in Enum.GetValues(typeof(PivotArea)))
                    w.Write("<option" + (a == Fields[i].Area ? " selected=\"selected\"" : "") + ">" + a + "</option>");
                w.Write("</select></div>");
            }
        }

        internal string TableHtml()
        {
            PivotResult r = Compute();
            var sb = new StringBuilder("<table class=\"dxpgTable\" border=\"1\" cellspacing=\"0\"><tr>");
            foreach (string h in r.HeaderTexts().Select((h, i) => i < r.RowFields.Count && !OptionsView.ShowRowHeaders ? "" : h))
                sb.Append("<th>" + HttpUtility.HtmlEncode(h) + "</th>");
            sb.Append("</tr>");
            foreach (var row in r.RowKeys)
                sb.Append("<tr>" + string.Concat(r.RowTexts(row).Select(t => "<td>" + HttpUtility.HtmlEncode(t) + "</td>")) + "</tr>");
            return sb.Append("</table>").ToString();
        }

        protected override void RenderContents(HtmlTextWriter w)
        {
            if (OptionsView.ShowFilterHeaders) RenderAreaSelectors(w);
            w.Write(TableHtml());
        }
    }

    /// <summary>The field list of a pivot grid, each with the area it is shown in.</summary>
    public class ASPxPivotCustomizationControl : WebControl
    {
        public ASPxPivotCustomizationControl() : base(HtmlTextWriterTag.Div) { }
        public string ASPxPivotGridID { get; set; }
        /// <summary>
        /// Shows the area drop-downs only when the grid hides its own, so the field list never
        /// appears twice.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter w)
        {
            var grid = NamingContainer.FindControl(ASPxPivotGridID ?? "") as ASPxPivotGrid;
            if (grid != null && !grid.OptionsView.ShowFilterHeaders) grid.RenderAreaSelectors(w);
        }
    }

    public class WebCustomExportCellEventArgs : EventArgs { public DevExpress.XtraPrinting.BrickStyle Appearance { get; } = new DevExpress.XtraPrinting.BrickStyle(); }
    public class WebCustomExportFieldValueEventArgs : EventArgs { public DevExpress.XtraPrinting.BrickStyle Appearance { get; } = new DevExpress.XtraPrinting.BrickStyle(); }
}

namespace DevExpress.Web.ASPxPivotGrid.Export
{
    /// <summary>Writes the pivot table of ASPxPivotGridID to the response (Excel reads the HTML table) or to a printing link.</summary>
    public class ASPxPivotGridExporter : Control, DevExpress.XtraPrinting.ITextSource
    {
        public string ASPxPivotGridID { get; set; }
        public event EventHandler<WebCustomExportCellEventArgs> CustomExportCell;
        public event EventHandler<WebCustomExportFieldValueEventArgs> CustomExportFieldValue;
        private ASPxPivotGrid Grid { get { return NamingContainer.FindControl(ASPxPivotGridID ?? "") as ASPxPivotGrid; } }

        /// <summary>
        /// Sends an HTML table under an .xls name, not a binary Excel file, and the mode is
        /// ignored. Each custom-export event is raised once, and only its Font is applied to all
        /// cells or all headers, whereas DevExpress raises these events for every cell.
        /// </summary>
        public void ExportXlsToResponse(string fileName, DevExpress.XtraPrinting.TextExportMode mode)
        {
            var cell = new WebCustomExportCellEventArgs();
            CustomExportCell?.Invoke(this, cell);
            var fieldValue = new WebCustomExportFieldValueEventArgs();
            CustomExportFieldValue?.Invoke(this, fieldValue);
            HttpResponse r = HttpContext.Current.Response;
            r.Clear();
            r.ContentType = "application/vnd.ms-excel";
            r.AppendHeader("Content-Disposition", "attachment; filename=" + fileName + ".xls");
            r.Write("<html><head><style>" + FontRule("td", cell.Appearance) + FontRule("th", fieldValue.Appearance) + "</style></head><body>" +
                    (Grid == null ? "" : Grid.TableHtml()) + "</body></html>");
            r.End();
        }
        private static string FontRule(string tag, DevExpress.XtraPrinting.BrickStyle style)
        {
            return style.Font == null ? "" : tag + "{font-family:'" + style.Font.Name + "'}";
        }

        IEnumerable<string> DevExpress.XtraPrinting.ITextSource.Lines()
        {
            var g = Grid;
            if (g == null) yield break;
            PivotResult r = g.Compute();
            yield return string.Join("  ", r.HeaderTexts().ToArray());
            foreach (var row in r.RowKeys)
                yield return string.Join("  ", r.RowTexts(row).ToArray());
        }
    }
}
