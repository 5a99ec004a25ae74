// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class PostScanAction {
    protected global::CxControls.CxGrid ActionGrid;

    protected global::Telerik.Web.UI.RadComboBox ArgsDropDownList;

    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnUpdate;

    protected global::Telerik.Web.UI.RadComboBox CommandList;

    protected global::System.Web.UI.WebControls.CustomValidator cvCommand;

    protected global::System.Web.UI.WebControls.CustomValidator cvName;

    protected global::System.Web.UI.WebControls.HiddenField hdnCommand;

    protected global::System.Web.UI.WebControls.HiddenField hdnSelUserID;

    protected global::System.Web.UI.WebControls.HiddenField hdnType;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbArgument;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCommand;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblFName;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblNoRecord;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblScreenTitle;

    protected global::System.Web.UI.WebControls.Panel pnlDetails;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl pnlNoRecord;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfCommand;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfFName;

    protected global::System.Web.UI.WebControls.TextBox txtArgument;

    protected global::System.Web.UI.WebControls.TextBox txtCommand;

    protected global::System.Web.UI.WebControls.TextBox txtName;
}
