// Stand-in for the vendor's RadChart (Telerik.Charting): series of items bound from data or added in
// code, rendered as a plain HTML bar table. Only the members the portal calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Charting;

namespace Telerik.Charting.Styles
{
    public enum FillType { Solid }
    public class FillStyle { public FillType FillType { get; set; } public Color MainColor { get; set; } = Color.SteelBlue; }
}

namespace Telerik.Charting
{
    public enum ChartSeriesType { Bar, StackedBar, SplineArea }
    public class TextProperties { public Font Font { get; set; } public Color Color { get; set; } }
    public class TextAppearance { public int MaxLength { get; set; } public TextProperties TextProperties { get; } = new TextProperties(); }
    public class TextBlock { public string Text { get; set; } public bool Visible { get; set; } = true; public TextAppearance Appearance { get; } = new TextAppearance(); }
    public class ChartLabel { public TextBlock TextBlock { get; } = new TextBlock(); }
    public class SeriesItemAppearance { public Styles.FillStyle FillStyle { get; } = new Styles.FillStyle(); }
    public class ChartSeriesItem
    {
        public double XValue { get; set; }
        public double YValue { get; set; }
        public ChartLabel Label { get; } = new ChartLabel();
        public SeriesItemAppearance Appearance { get; } = new SeriesItemAppearance();
    }
    public class ChartSeries
    {
        public string Name { get; set; }
        public ChartSeriesType Type { get; set; }
        public string DataYColumn { get; set; }
        public List<ChartSeriesItem> Items { get; } = new List<ChartSeriesItem>();
        public void AddItem(ChartSeriesItem item) { Items.Add(item); }
    }
    public class ChartAxisItem { public TextBlock TextBlock { get; } = new TextBlock(); }
    public class ChartAxis
    {
        private readonly List<ChartAxisItem> m_Items = new List<ChartAxisItem>();
        public bool AutoScale { get; set; } = true;
        public ChartLabel AxisLabel { get; } = new ChartLabel();
        public ChartAxisItem this[int index] { get { return m_Items[index]; } }
        public int Count { get { return m_Items.Count; } }
        public void AddRange(double from, double to, double step) { for (double v = from; v <= to; v += step) m_Items.Add(new ChartAxisItem { TextBlock = { Text = v.ToString() } }); }
    }
    public class ChartPlotArea
    {
        public ChartAxis XAxis { get; } = new ChartAxis();
        public ChartAxis YAxis { get; } = new ChartAxis();
        public ChartLabel EmptySeriesMessage { get; } = new ChartLabel();
    }
    public class ChartSeriesCollection : List<ChartSeries> { }
}

namespace Telerik.Web.UI
{
    [ParseChildren(true), PersistChildren(false)]
    public class RadChart : WebControl
    {
        public RadChart() : base(HtmlTextWriterTag.Div) { }
        public object DataSource { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ChartSeriesCollection Series { get; } = new ChartSeriesCollection();
        public ChartPlotArea PlotArea { get; } = new ChartPlotArea();
        public void RemoveAllSeries() { Series.Clear(); }
        public void AddChartSeries(ChartSeries s) { if (!Series.Contains(s)) Series.Add(s); }

        /// <summary>Fills each series that names a DataYColumn with one item per row.</summary>
        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            var rows = (DataSource as IEnumerable)?.Cast<object>().ToList();
            if (rows == null) return;
            foreach (ChartSeries s in Series.Where(x => !string.IsNullOrEmpty(x.DataYColumn)))
            {
                s.Items.Clear();
                foreach (object r in rows) s.AddItem(new ChartSeriesItem { YValue = Convert.ToDouble(DataBinder.Eval(r, s.DataYColumn)) });
            }
        }

        /// <summary>
        /// Writes an HTML table with one row per item instead of the vendor's chart image, and
        /// ignores ChartSeriesType, XValue and AutoScale. The row label is the X-axis item at the
        /// same index, cut to its MaxLength, or else the series name. The bar is 200 px times
        /// YValue over the largest YValue, with that largest value floored at 1, so values 5 and 10
        /// draw 100 and 200 px and a lone 0.5 draws 100 px.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter w)
        {
            var items = Series.SelectMany(s => s.Items).ToList();
            if (items.Count == 0)
            {
                Color c = PlotArea.EmptySeriesMessage.TextBlock.Appearance.TextProperties.Color;
                w.Write("<span class=\"rcEmpty\"" + (c.IsEmpty ? "" : " style=\"color:" + ColorTranslator.ToHtml(c) + "\"") + ">" + HttpUtility.HtmlEncode(PlotArea.EmptySeriesMessage.TextBlock.Text) + "</span>");
                return;
            }
            double max = Math.Max(1, items.Max(i => i.YValue));
            w.Write("<table class=\"rcChart\">");
            if (!string.IsNullOrEmpty(PlotArea.YAxis.AxisLabel.TextBlock.Text)) w.Write("<caption>" + HttpUtility.HtmlEncode(PlotArea.YAxis.AxisLabel.TextBlock.Text) + "</caption>");
            foreach (ChartSeries s in Series)
                for (int i = 0; i < s.Items.Count; i++)
                {
                    ChartSeriesItem it = s.Items[i];
                    string label = i < PlotArea.XAxis.Count ? PlotArea.XAxis[i].TextBlock.Text : s.Name;
                    int maxLen = i < PlotArea.XAxis.Count ? PlotArea.XAxis[i].TextBlock.Appearance.MaxLength : 0;
                    if (maxLen > 0 && label != null && label.Length > maxLen) label = label.Substring(0, maxLen);
                    string value = it.Label.TextBlock.Visible ? (it.Label.TextBlock.Text ?? it.YValue.ToString()) : "";
                    w.Write("<tr><td>" + HttpUtility.HtmlEncode(label) + "</td><td><div style=\"background:" + ColorTranslator.ToHtml(it.Appearance.FillStyle.MainColor) +
                            ";height:12px;width:" + (int)(200 * it.YValue / max) + "px\"></div></td><td>" + HttpUtility.HtmlEncode(value) + "</td></tr>");
                }
            w.Write("</table>");
            if (!string.IsNullOrEmpty(PlotArea.XAxis.AxisLabel.TextBlock.Text)) w.Write("<div>" + HttpUtility.HtmlEncode(PlotArea.XAxis.AxisLabel.TextBlock.Text) + "</div>");
        }
    }
}
