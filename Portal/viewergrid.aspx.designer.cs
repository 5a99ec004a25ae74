// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class ViewerGrid {
    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnCancel1;

    protected global::Telerik.Web.UI.RadButton btnOk1;

    protected global::Telerik.Web.UI.RadButton btnOk2;

    protected global::Telerik.Web.UI.RadButton btnSave;

    protected global::Telerik.Web.UI.RadTabStrip codeTabs;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl diverror;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadToolBar graphToolBar;

    protected global::System.Web.UI.WebControls.HiddenField hdnQueryID;

    protected global::System.Web.UI.WebControls.HiddenField hdnQueryType;

    protected global::System.Web.UI.WebControls.HiddenField hdnSelectedPathID;

    protected global::System.Web.UI.WebControls.Literal ltCommentHistory;

    protected global::System.Web.UI.WebControls.Literal ltCommentTitle;

    protected global::System.Web.UI.WebControls.Literal ltGraphLimitHeader;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ltGraphLimitMessage;

    protected global::CxControls.CxGrid ResultsGrid;

    protected global::System.Web.UI.WebControls.TextBox txtCmmt;
}
