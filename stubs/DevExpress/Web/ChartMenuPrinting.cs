// Stand-in for the vendor's DevExpress ASPxMenu, WebChartControl (chart data taken from a pivot grid,
// shown as a plain bar table) and XtraPrinting links (a one-font text PDF of the linked parts).
// Only the members the pivot page calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;

namespace DevExpress.Web.ASPxMenu
{
    public class MenuItemTemplateContainer : Control, INamingContainer { }

    public class MenuItem
    {
        internal MenuItemTemplateContainer Container;
        public string Name { get; set; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
        public bool Selected { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(MenuItemTemplateContainer))] public ITemplate Template { get; set; }
        public Control FindControl(string id) { return Container?.FindControl(id); }
    }
    public class MenuItemCollection : Collection<MenuItem>
    {
        public MenuItem FindByName(string name) { return this.FirstOrDefault(i => i.Name == name); }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class ASPxMenu : WebControl, INamingContainer
    {
        public ASPxMenu() : base(HtmlTextWriterTag.Div) { }
        [PersistenceMode(PersistenceMode.InnerProperty)] public MenuItemCollection Items { get; } = new MenuItemCollection();
        protected override void CreateChildControls()
        {
            Controls.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Template == null) continue;
                var c = new MenuItemTemplateContainer { ID = "ITC" + i };
                Items[i].Template.InstantiateIn(c);
                Items[i].Container = c;
                Controls.Add(c);
            }
        }
        protected override void OnInit(EventArgs e) { base.OnInit(e); EnsureChildControls(); }
        /// <summary>
        /// Each item becomes a span holding its template or a plain link to "#", with no client
        /// script, whereas the DevExpress menu renders its own interactive menu markup.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter w)
        {
            foreach (MenuItem it in Items)
            {
                w.Write("<span class=\"dxmItem" + (it.Selected ? " dxmSelected" : "") + "\">");
                if (it.Container != null) it.Container.RenderControl(w);
                else w.Write("<a href=\"#\" title=\"" + HttpUtility.HtmlAttributeEncode(it.ToolTip) + "\">" + HttpUtility.HtmlEncode(string.IsNullOrEmpty(it.Text) ? it.ToolTip : it.Text) + "</a>");
                w.Write("</span> ");
            }
        }
    }
}

namespace DevExpress.XtraCharts
{
    public enum ViewType { Bar, StackedBar, FullStackedBar, Line, Spline, Area, StackedArea, Point, Pie, Doughnut }

    public class SeriesPoint
    {
        public SeriesPoint(string argument, double value) { Argument = argument; Value = value; }
        public string Argument { get; private set; }
        public double Value { get; private set; }
    }
    public class Series
    {
        public Series(string name) { Name = name; }
        public string Name { get; private set; }
        public bool Visible { get; set; } = true;
        public List<SeriesPoint> Points { get; } = new List<SeriesPoint>();
    }
    public class SeriesCollection : List<Series> { }
    public class SeriesTemplate
    {
        public ViewType View { get; private set; }
        public void ChangeView(ViewType view) { View = view; }
    }
    public class RectangularBorder { public Color Color { get; set; } }
    public class ChartTitle { public string[] Lines { get; set; } = new string[0]; }
    public class ChartTitleCollection : List<ChartTitle> { }

    /// <summary>The chart model behind a web chart: titles and the series that are shown.</summary>
    public class Chart : ITextSource
    {
        internal readonly SeriesCollection AllSeries = new SeriesCollection();
        public ChartTitleCollection Titles { get; } = new ChartTitleCollection();
        public Series[] ActualSeries { get { return AllSeries.Where(s => s.Visible).ToArray(); } }
        IEnumerable<string> ITextSource.Lines()
        {
            yield return DevExpress.XtraCharts.Native.DefaultAlternateTextBuilder.BuildTextForChart(this);
            foreach (Series s in ActualSeries)
                yield return s.Name + ": " + string.Join(", ", s.Points.Select(p => p.Argument + " = " + p.Value.ToString(CultureInfo.CurrentCulture)).ToArray());
        }
    }
    public interface IChartContainer { Chart Chart { get; } }
}

namespace DevExpress.XtraCharts.Web
{
    /// <summary>Takes its series from the pivot grid named by DataSourceID: one series per pivot row
    /// (or column when the grid provides data by columns), one point per column (row) of the first data field.</summary>
    public class WebChartControl : WebControl, IChartContainer, IPostBackEventHandler
    {
        private readonly Chart m_Chart = new Chart();
        public WebChartControl() : base(HtmlTextWriterTag.Div) { }
        public SeriesCollection Series { get { return m_Chart.AllSeries; } }
        public SeriesTemplate SeriesTemplate { get; } = new SeriesTemplate();
        public string DataSourceID { get; set; }
        public bool AutoBindingSettingsEnabled { get; set; }
        public RectangularBorder BorderOptions { get; } = new RectangularBorder();
        Chart IChartContainer.Chart { get { return m_Chart; } }
        public event CustomCallbackEventHandler CustomCallback;

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            Series.Clear();
            var grid = NamingContainer?.FindControl(DataSourceID ?? "") as DevExpress.Web.ASPxPivotGrid.ASPxPivotGrid;
            if (grid == null) return;
            var r = grid.Compute();
            if (r.DataFields.Count == 0) return;
            var data = r.DataFields[0];
            bool byColumns = grid.OptionsChartDataSource.ProvideDataByColumns;
            var seriesKeys = byColumns ? r.ColumnKeys : r.RowKeys;
            var pointKeys = byColumns ? r.RowKeys : r.ColumnKeys;
            foreach (var sk in seriesKeys)
            {
                var s = new Series(sk.Length == 0 ? data.DisplayName : r.KeyText(sk, byColumns ? r.ColumnFields : r.RowFields));
                foreach (var pk in pointKeys)
                {
                    object v = byColumns ? r.Cell(pk, sk, data) : r.Cell(sk, pk, data);
                    double d;
                    if (v != null && double.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                        s.Points.Add(new SeriesPoint(pk.Length == 0 ? data.DisplayName : r.KeyText(pk, byColumns ? r.RowFields : r.ColumnFields), d));
                }
                Series.Add(s);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (Series.Count == 0) DataBind();
            base.OnPreRender(e);
        }

        void IPostBackEventHandler.RaisePostBackEvent(string arg) { DataBind(); CustomCallback?.Invoke(this, new CustomCallbackEventArgs(arg)); }

        /// <summary>
        /// Draws a table of bars, not a chart image as the DevExpress chart does. Bars are scaled
        /// to the largest absolute value: a value of 5 with a largest of 10 gives 100 px.
        /// SeriesTemplate.View only becomes a CSS class.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter w)
        {
            if (!BorderOptions.Color.IsEmpty) w.Write("<div style=\"border:1px solid " + ColorTranslator.ToHtml(BorderOptions.Color) + "\">");
            var points = m_Chart.ActualSeries.SelectMany(s => s.Points).ToList();
            double max = points.Count == 0 ? 1 : Math.Max(1, points.Max(p => Math.Abs(p.Value)));
            w.Write("<table class=\"dxchart dxchart" + SeriesTemplate.View + "\" title=\"" + HttpUtility.HtmlAttributeEncode(DevExpress.XtraCharts.Native.DefaultAlternateTextBuilder.BuildTextForChart(m_Chart)) + "\">");
            foreach (Series s in m_Chart.ActualSeries)
                foreach (SeriesPoint p in s.Points)
                    w.Write("<tr><td>" + HttpUtility.HtmlEncode(s.Name) + "</td><td>" + HttpUtility.HtmlEncode(p.Argument) + "</td><td><div style=\"background:#4f93e3;height:12px;width:" + (int)(200 * Math.Abs(p.Value) / max) + "px\"></div></td><td>" + p.Value.ToString(CultureInfo.CurrentCulture) + "</td></tr>");
            w.Write("</table>");
            if (!BorderOptions.Color.IsEmpty) w.Write("</div>");
        }
    }
}

namespace DevExpress.XtraPrinting
{
    public enum TextExportMode { Text }
    public enum PageInfo { DateTime }
    public enum BorderSide { None }
    public enum BrickAlignment { Center }
    public class BrickStyle { public Font Font { get; set; } }
    public class BrickStringFormat
    {
        public BrickStringFormat(StringAlignment alignment) { Alignment = alignment; }
        public StringAlignment Alignment { get; private set; }
    }
    public class PageInfoBrick
    {
        public string Text { get; set; }
        public BrickAlignment Alignment { get; set; }
        public DevExpress.Utils.HorzAlignment HorzAlignment { get; set; }
        public BrickAlignment LineAlignment { get; set; }
        public BrickStringFormat StringFormat { get; set; }
    }

    /// <summary>A part of a printed document that yields text lines.</summary>
    public interface ITextSource { IEnumerable<string> Lines(); }

    public class BrickGraphics
    {
        internal readonly List<string> Lines = new List<string>();
        public BrickStringFormat StringFormat { get; set; }
        /// <summary>
        /// A fixed size, whereas DevExpress derives the client page size from the page settings and
        /// margins.
        /// </summary>
        public SizeF ClientPageSize { get; } = new SizeF(523, 770);
        /// <summary>
        /// Only adds the current time as a text line. The kind of page info, the color, the
        /// rectangle and the border sides are ignored, while DevExpress places a brick in the given
        /// rectangle.
        /// </summary>
        public PageInfoBrick DrawPageInfo(PageInfo info, string format, Color foreColor, RectangleF rect, BorderSide sides)
        {
            var b = new PageInfoBrick { Text = string.Format(format ?? "{0}", DateTime.Now.ToString(CultureInfo.CurrentCulture)) };
            Lines.Add(b.Text);
            return b;
        }
    }
    public class CreateAreaEventArgs : EventArgs
    {
        public CreateAreaEventArgs(BrickGraphics graph) { Graph = graph; }
        public BrickGraphics Graph { get; private set; }
    }
    public delegate void CreateAreaEventHandler(object sender, CreateAreaEventArgs e);

    /// <summary>
    /// AutoFitToPagesWidth is kept but never read by the export here; in DevExpress it scales the
    /// document to that many pages wide.
    /// </summary>
    public class Document { public int AutoFitToPagesWidth { get; set; } }

    /// <summary>Collects the lines of the links' parts and writes them as a text PDF.</summary>
    public class PrintingSystem : IDisposable
    {
        internal readonly List<string> Lines = new List<string>();
        public Document Document { get; } = new Document();
        /// <summary>
        /// Releases nothing, unlike the DevExpress printing system, whose Dispose frees its
        /// document.
        /// </summary>
        public void Dispose() { }
        /// <summary>
        /// Writes only the collected text lines, 60 to a page, in 9-point Helvetica, with
        /// characters above 255 turned into question marks. DevExpress renders the parts' layout,
        /// tables and graphics into the PDF.
        /// </summary>
        public void ExportToPdf(Stream stream)
        {
            const int perPage = 60;
            var pages = new List<List<string>>();
            for (int i = 0; i < Math.Max(1, Lines.Count); i += perPage) pages.Add(Lines.Skip(i).Take(perPage).ToList());
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
            var kids = new List<string>();
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 9 Tf 36 806 Td 12 TL\n");
                foreach (string l in page) content.Append("(" + Escape(l) + ") '\n");
                content.Append("ET");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objects.Count) + " 0 R >>");
                kids.Add(objects.Count + " 0 R");
            }
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids.ToArray()) + "] /Count " + kids.Count + " >>";
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++) { offsets.Add(pdf.Length); pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n"); }
            int xref = pdf.Length;
            pdf.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (int o in offsets) pdf.Append(o.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(pdf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }
        private static string Escape(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s ?? "") sb.Append(c == '(' || c == ')' || c == '\\' ? "\\" + c : c > 255 ? "?" : c.ToString());
            return sb.ToString();
        }
    }

    public class LinkBase
    {
        public PrintingSystem PrintingSystem { get; set; }
        internal virtual IEnumerable<string> Lines() { yield break; }
        public virtual void CreateDocument() { if (PrintingSystem != null) { PrintingSystem.Lines.Clear(); PrintingSystem.Lines.AddRange(Lines()); } }
    }
    public class Link : LinkBase
    {
        /// <summary>
        /// PaperKind is ignored: every page gets the same 595 by 842 point (A4) media box.
        /// </summary>
        public System.Drawing.Printing.PaperKind PaperKind { get; set; }
        public event CreateAreaEventHandler CreateDetailArea;
        internal override IEnumerable<string> Lines()
        {
            var g = new BrickGraphics();
            CreateDetailArea?.Invoke(this, new CreateAreaEventArgs(g));
            return g.Lines;
        }
    }
    public class PrintableComponentLink : LinkBase
    {
        public object Component { get; set; }
        internal override IEnumerable<string> Lines() { var s = Component as ITextSource; return s == null ? new string[0] : s.Lines(); }
    }
}

namespace DevExpress.XtraPrintingLinks
{
    public class LinkCollection : List<object> { }
    public class CompositeLink : LinkBase
    {
        public LinkCollection Links { get; } = new LinkCollection();
        internal override IEnumerable<string> Lines() { return Links.OfType<LinkBase>().SelectMany(l => l.Lines()).ToList(); }
    }
}
