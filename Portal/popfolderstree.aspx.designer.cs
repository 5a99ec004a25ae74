// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class popFoldersTree {
    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnGo;

    protected global::Telerik.Web.UI.RadButton btnOk;

    protected global::Telerik.Web.UI.RadComboBox cmbGit;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblRoot;

    protected global::System.Web.UI.WebControls.Label lblTitle;

    protected global::Telerik.Web.UI.RadTreeView rdFoldersTree;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow trgit;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow trselectroot;

    protected global::System.Web.UI.WebControls.TextBox txtPath;
}
