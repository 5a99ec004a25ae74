// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class PivotTable {
    protected global::System.Web.UI.WebControls.Button btnAction;

    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnSaveNewLayout;

    protected global::System.Web.UI.WebControls.HiddenField hdnAction;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLayoutName;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLayoutTitle;

    protected global::DevExpress.Web.ASPxMenu.ASPxMenu mnuLayoutToolbar;

    protected global::DevExpress.XtraCharts.Web.WebChartControl pivotChart;

    protected global::System.Web.UI.HtmlControls.HtmlTableCell pivotCustomCol;

    protected global::DevExpress.Web.ASPxPivotGrid.ASPxPivotCustomizationControl pivotCustomization;

    protected global::DevExpress.Web.ASPxPivotGrid.ASPxPivotGrid pivotGrid;

    protected global::System.Web.UI.HtmlControls.HtmlTableCell pivotGridCol;

    protected global::DevExpress.Web.ASPxPivotGrid.Export.ASPxPivotGridExporter pivotGridExporter;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfLayoutName;

    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdPivotCustomization;

    protected global::System.Web.UI.WebControls.TextBox txtLayoutName;
}
