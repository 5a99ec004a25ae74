/*
 * Shows a pivot grid with a chart fed from it, and lets the user pick saved layouts and chart
 * types, switch between compact and full views, export to PDF or Excel, and save or delete
 * layouts. On the first request it fills both combos, selects the layout whose view is
 * SpillReportsWithDateJump, applies compact mode and loads that layout. On every request it sets
 * field formats and summary types from the type name stored after the separator in each field
 * name. Before the grid selects data, it writes a view name into Session["ViewName"], chosen from
 * the selected layout's ViewId and the position of the ScanDate field. Toolbar actions all arrive
 * through one button click, and a hidden field names which action it is.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Telerik.Web.UI;
using DevExpress.Web.ASPxPivotGrid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Web;
using System.Drawing;
using DevExpress.Web.ASPxPivotGrid.Export;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.Data.PivotGrid;
using System.IO;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.Web.ASPxMenu;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using System.Web.Services;
using System.Linq;


public partial class PivotTable : CxPortalPage, System.Web.SessionState.IRequiresSessionState
{
    //Constructor
    public PivotTable()
    {}

    /// <summary>
    /// One helper per page instance, used for reading and saving layouts; the static DeleteLayout
    /// cannot reach it and creates its own.
    /// </summary>
    CxPivotHelper m_Helper = new CxPivotHelper();

    /// <summary>
    /// Each read calls GetAvailableLayouts again instead of holding a list, which is why
    /// fillLayoutsCombo copies the result into a local before using it several times.
    /// </summary>
    private List<PriroRia.CxPivotLayout> m_Layouts
    {
        get
        {
            return this.m_Helper.GetAvailableLayouts();
        }
    }

    /// <summary>
    /// Page method that client script can call. It does nothing and returns false unless the
    /// session holds cxSessionId; a failed delete is logged and also returns false.
    /// </summary>
    [WebMethod]
    public static bool DeleteLayout(long i_LayoutID)
    {
        bool bRes = false;

        if (HttpContext.Current.Session["cxSessionId"] != null)
        {
            CxPivotHelper pivotHelper = new CxPivotHelper();

            if(!pivotHelper.DeleteLayout(i_LayoutID))
            {
                CxLogger.LogError(string.Format("Delete of layout {0} failed ", i_LayoutID));
            }
            else
            {
                bRes = true;
            }
        }

        return bRes;
    }

    #region Protected Members

    protected void Page_Load(object sender, EventArgs e)
    {
        // Order matters here: both combos must be filled before loadLayout, which reads their
        // selected values. setCompactPivotLayout calls loadChartType while the chart combo still
        // holds Bar, and loadLayout then replaces that with the layout's own chart type.
        if (!Page.IsPostBack)
        {
            fillChartTypesCombo();
            fillLayoutsCombo();
            setupMasterPageTelerikDecorator();
            
            // Builds the grid's fields from its data source so that the layout loaded below has
            // fields to apply to.
            pivotGrid.RetrieveFields();

            setCompactPivotLayout();

            loadLayout();
        }

        // Runs on postbacks as well, so the formats and summary types are set again on each
        // request.
        setupPivotFields();
    }

    protected override void customInitPage()
    {
        // With ProvideDataByColumns false, the chart builds its series from the grid's rows rather
        // than its columns.
        this.pivotGrid.OptionsChartDataSource.ProvideDataByColumns = false;
        this.pivotChart.BorderOptions.Color = Color.FromArgb(79, 147, 227);
        this.pivotChart.AutoBindingSettingsEnabled = true;
        // Binds the chart to the grid by the grid's control ID, so the chart shows whatever the
        // grid currently aggregates.
        this.pivotChart.DataSourceID = "pivotGrid";

        this.pivotChart.CustomCallback += new CustomCallbackEventHandler(pivotChart_CustomCallback);
        this.pivotChart.PreRender += new EventHandler(pivotChart_PreRender);
        this.pivotGrid.CustomSummary += new PivotGridCustomSummaryEventHandler(pivotGrid_CustomSummary);
        this.btnAction.Click += new EventHandler(btnAction_Click);
        this.btnSaveNewLayout.Click += new EventHandler(btnSaveNewLayout_Click);
        this.pivotGrid.BeforePerformDataSelect += new EventHandler(pivotGrid_BeforePerformDataSelect);
        this.pivotGrid.FieldAreaChanged += new PivotFieldEventHandler(pivotGrid_FieldAreaChanged);

        // The font handlers are attached only when the helper reports the Unicode font installed;
        // otherwise exports keep the exporter's default fonts.
        if (CxPivotHelper.IsUnicodeFontInstalled())
        {
            this.pivotGridExporter.CustomExportCell += new EventHandler<WebCustomExportCellEventArgs>(pivotGridExporter_CustomExportCell);
            this.pivotGridExporter.CustomExportFieldValue += new EventHandler<WebCustomExportFieldValueEventArgs>(pivotGridExporter_CustomExportFieldValue);
        }

    }

    void pivotGridExporter_CustomExportFieldValue(object sender, WebCustomExportFieldValueEventArgs e)
    {
        // Applies to exported field headers and values, while the handler below applies to data
        // cells, so the whole export uses one font.
        e.Appearance.Font = CxPivotHelper.GetUnicodeFont();
    }

    void pivotGridExporter_CustomExportCell(object sender, WebCustomExportCellEventArgs e)
    {
        e.Appearance.Font = CxPivotHelper.GetUnicodeFont();
    }

    /// <summary>
    /// Localizes the toolbar and the new-layout dialog. Save, refresh, PDF and Excel become
    /// icon-only items whose localized text goes into the tooltip; the three mode items keep
    /// visible text.
    /// </summary>
    protected override void bindlabels()
    {
        this.mnuLayoutToolbar.Items.FindByName("miFullMode").Text = GetTermFromResource("FULL_MODE");
        this.mnuLayoutToolbar.Items.FindByName("miCompactMode").Text = GetTermFromResource("COMPACT_MODE");
        this.mnuLayoutToolbar.Items.FindByName("miPivotView").Text = GetTermFromResource("VIEW_MODE");

        this.mnuLayoutToolbar.Items.FindByName("miNew").ToolTip = GetTermFromResource("SAVE");
        this.mnuLayoutToolbar.Items.FindByName("miNew").Text = string.Empty;
        
        this.mnuLayoutToolbar.Items.FindByName("miRefresh").ToolTip = GetTermFromResource("REFRESH");
        this.mnuLayoutToolbar.Items.FindByName("miRefresh").Text = string.Empty;
        
        this.mnuLayoutToolbar.Items.FindByName("miPdf").ToolTip = GetTermFromResource("EXPORT_TO_PDF");
        this.mnuLayoutToolbar.Items.FindByName("miExcel").ToolTip = GetTermFromResource("EXPORT_TO_EXCEL");

        this.mnuLayoutToolbar.Items.FindByName("miPdf").Text = string.Empty; 
        this.mnuLayoutToolbar.Items.FindByName("miExcel").Text = string.Empty;

        this.rqfLayoutName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");

        this.lblLayoutTitle.InnerText = GetTermFromResource("NEW_TEMPLATE");
        this.btnCancel.ToolTip = this.btnCancel.Text = GetTermFromResource("CANCEL");
        this.btnSaveNewLayout.ToolTip = this.btnSaveNewLayout.Text = GetTermFromResource("SAVE");

        this.lblLayoutName.InnerText = GetTermFromResource("TEMPLATE_NAME");
    }

    protected override void OnPreRender(EventArgs e)
    {
        // Each layout combo item uses a template with a delete image; the loop gives every found
        // image a localized tooltip just before rendering, and items without the image are
        // skipped.
        RadComboBox rcb = this.mnuLayoutToolbar.Items.FindByName("miLayouts").FindControl("cmbLayouts") as RadComboBox;
        if (rcb != null)
        {
            foreach(RadComboBoxItem item in rcb.Items)
            {
                System.Web.UI.HtmlControls.HtmlImage img = item.FindControl("imgDelLayout") as System.Web.UI.HtmlControls.HtmlImage;
                if(img != null)
                {
                    img.Attributes["title"] = GetTermFromResource("DELETE_LAYOUT");
                }
            }
        }
        
        base.OnPreRender(e);
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// A field name is expected to end with ColumnTypeSeparator and a type name. Fields without the
    /// separator are left untouched, including the Severity check further down.
    /// </summary>
    private void setupPivotFields()
    {
        foreach (PivotGridField pf in this.pivotGrid.Fields)
        {
            int index = pf.FieldName.LastIndexOf(CxPivotHelper.ColumnTypeSeparator);
            if (index >= 0)
            {
                //read data type
                string dataType = pf.FieldName.Substring(index + 1);
                if (!string.IsNullOrEmpty(dataType))
                {
                    // Type.GetType returns null for names it cannot resolve. Null, string and
                    // DateTime fields all get a Custom summary, which pivotGrid_CustomSummary
                    // turns into a distinct count; other resolved types keep the grid's default
                    // summary.
                    Type t = Type.GetType(dataType);
                    if (t == null || t == typeof(string) || t == typeof(DateTime))
                    {
                        pf.SummaryType = PivotSummaryType.Custom;
                    }

                    if (t == typeof(DateTime))
                    {
                        // "d" is the short date pattern, so dates show without a time in both data
                        // cells and field values.
                        pf.CellFormat.FormatString = "d";
                        pf.CellFormat.FormatType = FormatType.DateTime;

                        pf.ValueFormat.FormatString = "d";
                        pf.ValueFormat.FormatType = FormatType.DateTime;
                    }

                    if (t == typeof(TimeSpan))
                    {
                        // TimeSpan fields use the long time pattern "T" under the DateTime format
                        // type.
                        pf.CellFormat.FormatString = "T";
                        pf.CellFormat.FormatType = FormatType.DateTime;

                        pf.ValueFormat.FormatString = "T";
                        pf.ValueFormat.FormatType = FormatType.DateTime;
                    }
                }

                // Matched by name prefix with case ignored, whatever the stored type is; the
                // custom formatter replaces any format set above.
                if (pf.FieldName.StartsWith("Severity", StringComparison.OrdinalIgnoreCase))
                {
                    pf.CellFormat.FormatType = FormatType.Custom;
                    pf.CellFormat.Format = new SeverityFormatter();

                    pf.ValueFormat.FormatType = FormatType.Custom;
                    pf.ValueFormat.Format = new SeverityFormatter();
                }
            }
        }
    }

    /// <summary>
    /// Turns integer severities into localized terms. GetFormat returns the formatter itself for
    /// any requested type, so the grid's formatting calls reach Format. Values 0 to 4 map to INFO,
    /// LOW, MEDIUM, HIGH and HIGH, and any other integer is shown as its digits, so 7 prints "7". A
    /// value that is not a boxed int throws.
    /// </summary>
    private class SeverityFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type type) { return this; }
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg is int)
            {
                int severity = (int)arg;

                string strVal = string.Empty;
               
                switch (severity)
                {
                    case 0: strVal = CxPortalResourceManager.Instance.GetTermFromResource("INFO"); break;
                    case 1: strVal = CxPortalResourceManager.Instance.GetTermFromResource("LOW"); break;
                    case 2: strVal = CxPortalResourceManager.Instance.GetTermFromResource("MEDIUM"); break;
                    case 3: strVal = CxPortalResourceManager.Instance.GetTermFromResource("HIGH"); break;
                    case 4: strVal = CxPortalResourceManager.Instance.GetTermFromResource("HIGH"); break;
                    default: strVal = severity.ToString(); break;
                }

                return strVal;
            }
            throw new Exception("SeverityFormatter not support yhis type");
        }
    }

    /// <summary>
    /// Limits the master page's form decorator to textboxes; nothing happens if there is no master
    /// page or it has no PageFormDecorator control.
    /// </summary>
    private void setupMasterPageTelerikDecorator()
    {
        if (this.Master != null)
        {
            RadFormDecorator pageDecorator = this.Master.FindControl("PageFormDecorator") as RadFormDecorator;
            if (pageDecorator != null)
            {
                pageDecorator.DecoratedControls = FormDecoratorDecoratedControls.Textbox;
            }
        }
    }

    #endregion

    /// <summary>
    /// Acts only when the selected layout's view is SpillReports and the moved field is named
    /// exactly "ScanDate|System.DateTime". Moving it into the filter area selects the date-jump
    /// view, and any other area selects plain SpillReports. DataBind then fetches the data again
    /// under the new view name.
    /// </summary>
    void pivotGrid_FieldAreaChanged(object sender, PivotFieldEventArgs e)
    {
        RadComboBox rcb = (RadComboBox)this.mnuLayoutToolbar.Items.FindByName("miLayouts").FindControl("cmbLayouts");
        long selectedLayoutID = long.Parse(rcb.SelectedValue);
        PriroRia.CxPivotLayout selectedLayout = m_Layouts.Find(l => l.Id == selectedLayoutID);

        if (selectedLayout != null && selectedLayout.ViewId == (long)PriroRia.PivotViewClientType.SpillReports && e.Field.FieldName == "ScanDate|System.DateTime")
        {
            if (e.Field.Area == PivotArea.FilterArea)
            {
                Session["ViewName"] = PriroRia.PivotViewClientType.SpillReportsWithDateJump.ToString();
            }
            else
            {
                Session["ViewName"] = PriroRia.PivotViewClientType.SpillReports.ToString();
            }

            this.pivotGrid.DataBind();
        }
    }

    /// <summary>
    /// Sets the session view name before every data fetch. When no layout matches the combo value,
    /// or the ViewId is outside the numeric range of the enum from SpillReports to
    /// AnalysisResultsExposureAggregated, the default SpillReportsWithDateJump is kept. A value
    /// inside the range that matches no case also keeps it.
    /// </summary>
    void pivotGrid_BeforePerformDataSelect(object sender, EventArgs e)
    {
        RadComboBox rcb = (RadComboBox)this.mnuLayoutToolbar.Items.FindByName("miLayouts").FindControl("cmbLayouts");
        long selectedLayoutID = long.Parse(rcb.SelectedValue);
        PriroRia.PivotViewClientType viewClientType = PriroRia.PivotViewClientType.SpillReportsWithDateJump;
        PriroRia.CxPivotLayout selectedLayout = m_Layouts.Find(l => l.Id == selectedLayoutID);
        if (selectedLayout != null)
        {
            long viewId = selectedLayout.ViewId;
            if (viewId >= (long)PriroRia.PivotViewClientType.SpillReports && viewId <= (long)PriroRia.PivotViewClientType.AnalysisResultsExposureAggregated)
            {
                switch (viewId)
                {
                    case (long)PriroRia.PivotViewClientType.SpillReports:
                        viewClientType = PriroRia.PivotViewClientType.SpillReports;
                        // Unlike pivotGrid_FieldAreaChanged, this matches any field whose name
                        // starts with ScanDate, with case ignored. The first match decides: filter
                        // area gives the date-jump view, and any other area gives SpillReports. If
                        // no field matches, the view stays SpillReports.
                        foreach (PivotGridField field in this.pivotGrid.Fields)
                        {
                            if (field.FieldName.StartsWith("ScanDate", StringComparison.OrdinalIgnoreCase))
                            {
                                if (field.Area == PivotArea.FilterArea)
                                {
                                    viewClientType = PriroRia.PivotViewClientType.SpillReportsWithDateJump;
                                }
                                else
                                {
                                    viewClientType = PriroRia.PivotViewClientType.SpillReports;
                                }
                                break;
                            }
                        }
                        break;
                    case (long)PriroRia.PivotViewClientType.Exposure:
                        viewClientType = PriroRia.PivotViewClientType.Exposure;
                        break;
                    case (long)PriroRia.PivotViewClientType.SpillReportsWithDateJump:
                        viewClientType = PriroRia.PivotViewClientType.SpillReportsWithDateJump;
                        break;
                    case (long)PriroRia.PivotViewClientType.AnalysisResultsExposureAggregated:
                        viewClientType = PriroRia.PivotViewClientType.AnalysisResultsExposureAggregated;
                        break;
                    default:
                        break;
                }
            }
        }

        Session["ViewName"] = viewClientType.ToString();
    }

    /// <summary>
    /// Hides rather than removes every series whose name contains "Total" (case-sensitive), so a
    /// series named "Grand Total" drops out of the chart. A null chart, which the `as` casts at the
    /// call sites can pass, is ignored.
    /// </summary>
    private void removeTotalSeriesFromChart(WebChartControl i_Chart)
    {
        if (i_Chart != null && i_Chart.Series != null)
        {
            foreach (Series series in i_Chart.Series)
            {
                if (series.Name.Contains("Total"))
                {
                    series.Visible = false;
                }
            }
        }
    }

    private void btnSaveNewLayout_Click(object sender, EventArgs e)
    {
        pivotGrid.SaveLayoutToString();

        PriroRia.CxPivotLayout newLayout = new PriroRia.CxPivotLayout();

        // Stores the grid's current field arrangement as a string, which loadLayout later restores
        // with LoadLayoutFromString.
        newLayout.SerializedData = pivotGrid.SaveLayoutToString();
        newLayout.Name = txtLayoutName.Text;
        
        RadComboBox rcb = (RadComboBox)this.mnuLayoutToolbar.Items.FindByName("miLayouts").FindControl("cmbLayouts");
        // The new layout takes the ViewId of the currently selected layout, so it fetches data
        // from the same view.
        newLayout.ViewId = this.m_Layouts.Find(l => l.Id == long.Parse(rcb.SelectedValue)).ViewId;

        rcb = (RadComboBox)this.mnuLayoutToolbar.Items.FindByName("miCharts").FindControl("cmbChartType");
        newLayout.ChartType = rcb.SelectedValue;
        if (m_Helper.SaveLayout(newLayout))
        {
            // Rebinding resets the selection to the date-jump layout, so the new layout is then
            // found by its name and selected instead.
            fillLayoutsCombo();
            rcb = (RadComboBox)this.mnuLayoutToolbar.Items.FindByName("miLayouts").FindControl("cmbLayouts");
            rcb.Items.FindItemByText(txtLayoutName.Text).Selected = true;
        }
    }

    private void fillLayoutsCombo()
    {
        RadComboBox rcb = (RadComboBox)this.mnuLayoutToolbar.Items.FindByName("miLayouts").FindControl("cmbLayouts");
        List<PriroRia.CxPivotLayout> layouts = this.m_Layouts;
        rcb.DataSource = layouts;
        rcb.DataBind();

        // Each item is allowed 26 px, and lists longer than 10 items are capped at 290 px. For
        // example, 4 layouts give 104 px and 12 layouts give 290 px.
        rcb.Height = (layouts.Count > 10) ? Unit.Pixel(290) : Unit.Pixel(layouts.Count * 26);
        // Selects the first layout whose view is SpillReportsWithDateJump; this is the layout that
        // Page_Load then loads on the first request.
        rcb.SelectedValue = layouts.Find(l => l.ViewId == (long)PriroRia.PivotViewClientType.SpillReportsWithDateJump).Id.ToString();
    }

    /// <summary>
    /// Client script puts the name of the triggering control into hdnAction. The checks use
    /// Contains and run in this order, so the first name found decides the action.
    /// </summary>
    private void btnAction_Click(object sender, EventArgs e)
    {
        //if hdnAction = cmbLayouts then load the selected layouts
        if (this.hdnAction.Value.Contains("cmbLayouts"))
        {
            loadLayout();
        }
        else if (this.hdnAction.Value.Contains("cmbChartType"))
        {
            loadChartType();
        }
        else if (this.hdnAction.Value.Contains("miPdf"))
        {
            export2Pdf();
        }
        else if (this.hdnAction.Value.Contains("miExcel"))
        {
            // Writes the grid as an .xls file named Pivot straight to the response, with cell
            // values exported as text.
            this.pivotGridExporter.ExportXlsToResponse("Pivot", TextExportMode.Text);
        }
        else if (this.hdnAction.Value.Contains("miFullMode"))
        {
            setFullPivotLayout();
        }
        else if (this.hdnAction.Value.Contains("miCompactMode"))
        {
            setCompactPivotLayout();
        }
    }

    /// <summary>
    /// Builds one PDF from three parts in order: a header showing the creation date, the grid, and
    /// the chart. The chart is bound and its Total series hidden first, so the PDF matches the
    /// screen.
    /// </summary>
    private void export2Pdf()
    {
        using (PrintingSystem ps = new PrintingSystem())
        {
            PrintableComponentLink pcl = new PrintableComponentLink();
            pcl.Component = pivotGridExporter;
            pcl.PrintingSystem = ps;

            Link link = new Link();
            link.PaperKind = System.Drawing.Printing.PaperKind.A4;
            link.CreateDetailArea += new CreateAreaEventHandler(pdfHeader_CreateDetailHeaderArea);

            PrintableComponentLink pcl2 = new PrintableComponentLink();

            this.pivotChart.DataBind();
            removeTotalSeriesFromChart(this.pivotChart);

            pcl2.Component = (this.pivotChart as IChartContainer).Chart;
            pcl2.PrintingSystem = ps;

            CompositeLink compositeLink = new CompositeLink();

            compositeLink.Links.AddRange(new object[] { link,
                                    pcl,
                                    pcl2
                                    });
            compositeLink.PrintingSystem = ps;
            compositeLink.CreateDocument();
            // Set after CreateDocument, this scales the document to fit one page wide.
            ps.Document.AutoFitToPagesWidth = 1;

            using (MemoryStream ms = new MemoryStream())
            {
                compositeLink.PrintingSystem.ExportToPdf(ms);
                Response.Clear();
                Response.Buffer = false;
                Response.AppendHeader("Content-Type", "application/pdf");
                Response.AppendHeader("Content-Transfer-Encoding", "binary");
                Response.AppendHeader("Content-Disposition", "attachment; filename=Pivot.pdf");
                Response.BinaryWrite(ms.ToArray());
                // Sends the buffered PDF as a download named Pivot.pdf and ends the request, so no
                // page markup follows it.
                Response.End();
            }
            
        }
    }

    void pdfHeader_CreateDetailHeaderArea(object sender, CreateAreaEventArgs e)
    {
        // Draws a "Created:" line with the current date and time, spanning the full page width at
        // 20 units high, centred both ways.
        PageInfoBrick brick = e.Graph.DrawPageInfo(PageInfo.DateTime, "Created: {0}", Color.Black,
            new RectangleF(0, 0, e.Graph.ClientPageSize.Width, 20), BorderSide.None);

        e.Graph.StringFormat = new BrickStringFormat(StringAlignment.Center);
        brick.StringFormat = new BrickStringFormat(StringAlignment.Center);
        brick.HorzAlignment = HorzAlignment.Center;
        brick.LineAlignment = BrickAlignment.Center;
        brick.Alignment = BrickAlignment.Center;
    }

    private void loadChartType()
    {
        try
        {
            string selectedVal = ((RadComboBox)this.mnuLayoutToolbar.Items.FindByName("miCharts").FindControl("cmbChartType")).SelectedValue;
            // The combo value must be a ViewType name. A parse or view-change error is logged and
            // swallowed, and the chart keeps its previous view.
            this.pivotChart.SeriesTemplate.ChangeView((ViewType)Enum.Parse(typeof(ViewType), selectedVal));
        }
        catch (Exception exp)
        {
            CxLogger.LogError(exp);
        }
    }

    private void loadLayout()
    {
        long selectedLayoutID = -1;

        // If the combo value is not a number or matches no layout, the grid and chart are left as
        // they are.
        if (long.TryParse(((RadComboBox)this.mnuLayoutToolbar.Items.FindByName("miLayouts").FindControl("cmbLayouts")).SelectedValue, out selectedLayoutID))
        {
            //get the selected layout
            PriroRia.CxPivotLayout layout = this.m_Layouts.Find(l => l.Id == selectedLayoutID);
            if (layout != null)
            {

                // Replaces the grid's field arrangement with the saved one, then switches the
                // chart and the chart combo to the saved chart type so they agree.
                this.pivotGrid.LoadLayoutFromString(layout.SerializedData);

                //also change the chart type of the selected layout
                this.pivotChart.SeriesTemplate.ChangeView((ViewType)Enum.Parse(typeof(ViewType), layout.ChartType));
                ((RadComboBox)this.mnuLayoutToolbar.Items.FindByName("miCharts").FindControl("cmbChartType")).SelectedValue = layout.ChartType;
            }
        }
    }

    private void fillChartTypesCombo()
    {
        RadComboBox combo = (RadComboBox)this.mnuLayoutToolbar.Items.FindByName("miCharts").FindControl("cmbChartType");
        // Fills the combo only while it is empty, with one item per ViewType that uses the name as
        // both text and value, and preselects Bar.
        if (combo != null && combo.Items.Count == 0)
        {
            foreach (ViewType viewType in Enum.GetValues(typeof(ViewType)))
            {
                combo.Items.Add(new RadComboBoxItem(viewType.ToString(), viewType.ToString()));
            }

            combo.Items.FindItemByValue(ViewType.Bar.ToString()).Selected = true;
        }
    }

    void pivotChart_CustomCallback(object sender, CustomCallbackEventArgs e)
    {
        // The "ChartTypeChange" parameter applies the combo's chart type, and Total series are
        // hidden after every callback whatever the parameter.
        if (e.Parameter.Equals("ChartTypeChange"))
        {
            loadChartType();
        }

        // Remove Total series from chart
        removeTotalSeriesFromChart(sender as WebChartControl);
    }

    void pivotChart_PreRender(object sender, EventArgs e)
    {
        // Remove Total series from chart
        removeTotalSeriesFromChart(sender as WebChartControl);
    }

    void pivotGrid_CustomSummary(object sender, PivotGridCustomSummaryEventArgs e)
    {
        string fieldName = e.DataField.FieldName;

        // Runs only for fields set to Custom in setupPivotFields. It counts the distinct non-null
        // values of the field among the rows behind the cell. For example, values A, B, A and null
        // give 2. The Hashtable uses the values' own equality, so equal strings or dates count
        // once.
        if(e.DataField.SummaryType == PivotSummaryType.Custom)
        {
            System.Collections.IList drillDownDataSource = e.CreateDrillDownDataSource();

            // count distinct
            Hashtable uniquelines = new Hashtable();
            for (int i = 0; i < drillDownDataSource.Count; i++)
            {
                PivotDrillDownDataRow dd = drillDownDataSource[i] as PivotDrillDownDataRow;
                object val = dd[fieldName];
                if (val != null && val != DBNull.Value)
                {
                    uniquelines[val] = null;
                }
            }

            e.CustomValue = uniquelines.Count;
        }
    }

    /// <summary>
    /// Hides every header area, shows row totals as a tree, shows the customization panel beside
    /// the grid at 80% width, and marks the compact menu item. The chart view is then applied again
    /// from the combo.
    /// </summary>
    private void setCompactPivotLayout()
    {
        this.pivotGrid.OptionsView.ShowColumnHeaders = false;
        this.pivotGrid.OptionsView.ShowRowHeaders = false;
        this.pivotGrid.OptionsView.ShowDataHeaders= false;
        this.pivotGrid.OptionsView.ShowFilterHeaders = false;
        this.pivotGrid.OptionsView.RowTotalsLocation = PivotRowTotalsLocation.Tree;

        this.pivotCustomization.Visible = true;
        this.tdPivotCustomization.Visible = true;

        this.pivotGridCol.Attributes["width"] = "80%";
        this.pivotCustomCol.Visible = true;

        this.mnuLayoutToolbar.Items.FindByName("miCompactMode").Selected = true;

        loadChartType();
    }

    /// <summary>
    /// Shows all header areas, puts row totals at the far side, hides the customization panel and
    /// widens the grid to 100%. The grid's Width is set only here; compact mode changes the column
    /// width but not this value.
    /// </summary>
    private void setFullPivotLayout()
    {
        this.pivotGrid.Width = Unit.Percentage(100);
        this.pivotGrid.OptionsView.ShowColumnHeaders = true;
        this.pivotGrid.OptionsView.ShowRowHeaders = true;
        this.pivotGrid.OptionsView.ShowDataHeaders = true;
        this.pivotGrid.OptionsView.ShowFilterHeaders = true;
        this.pivotGrid.Styles.FieldValueStyle.Wrap = DefaultBoolean.Default;

        this.pivotGrid.OptionsView.RowTotalsLocation = PivotRowTotalsLocation.Far;

        this.pivotGridCol.Attributes["width"] = "100%";
        this.pivotCustomCol.Visible = false;
        this.pivotCustomization.Visible = false;

        this.tdPivotCustomization.Visible = false;

        this.mnuLayoutToolbar.Items.FindByName("miFullMode").Selected = true;

        loadChartType();
    }
}
