// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class Presets {
    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::System.Web.UI.WebControls.Button btnRefreshTree;

    protected global::Telerik.Web.UI.RadButton btnSync;

    protected global::Telerik.Web.UI.RadButton btnUpdate;

    protected global::System.Web.UI.WebControls.CustomValidator casName;

    protected global::System.Web.UI.WebControls.HiddenField hdnIsNew;

    protected global::System.Web.UI.WebControls.HiddenField hdnSelectedPresetID;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;

    protected global::CxControls.CxGrid PresetGrid;

    protected global::Telerik.Web.UI.RadTreeView queriesTree;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl querieWrapper;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfFName;

    protected global::Telerik.Web.UI.RadPane treePane;

    protected global::System.Web.UI.WebControls.TextBox txtName;
}
