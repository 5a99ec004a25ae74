// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class CompareViewerGrid {
    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnSave;

    protected global::System.Web.UI.WebControls.HiddenField hdnQueryID;

    protected global::System.Web.UI.WebControls.HiddenField hdnSelectedPathID;

    protected global::System.Web.UI.WebControls.Literal ltCommentTitle;

    protected global::CxControls.CxGrid ResultsGrid;

    protected global::System.Web.UI.WebControls.TextBox txtCmmt;
}
