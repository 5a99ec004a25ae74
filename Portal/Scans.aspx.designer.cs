// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class Scans {
    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnUpdate;

    protected global::System.Web.UI.WebControls.HiddenField hdnSelectedScan;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblNoRecord;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblScanRisk;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblScanVulner;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblScreenTitle;

    protected global::System.Web.UI.WebControls.Panel pnlDetails;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl pnlNoRecord;

    protected global::Telerik.Web.UI.RadChart ScanRiskChart;

    protected global::CxControls.CxGrid ScansGrid;

    protected global::Telerik.Web.UI.RadTabStrip ScanTabStrip;

    protected global::Telerik.Web.UI.RadChart ScanVulnerabilitiesChart;

    protected global::System.Web.UI.WebControls.TextBox txtCmmts;
}
