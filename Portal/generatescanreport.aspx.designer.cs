// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class GenerateScanReport {
    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnOk;

    protected global::System.Web.UI.HtmlControls.HtmlImage imgLoad;

    protected global::System.Web.UI.HtmlControls.HtmlAnchor lnk2report;

    protected global::System.Web.UI.HtmlControls.HtmlTable tblMsg;
}
