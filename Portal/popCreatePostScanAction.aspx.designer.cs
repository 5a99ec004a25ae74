// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class popCreatePostScanAction {
    protected global::Telerik.Web.UI.RadComboBox ArgsDropDownList;

    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnCreateSourceAction;

    protected global::Telerik.Web.UI.RadComboBox CommandList;

    protected global::System.Web.UI.WebControls.CustomValidator cvCommand;

    protected global::System.Web.UI.WebControls.CustomValidator cvName;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbArgument;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCommand;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblFName;

    protected global::System.Web.UI.WebControls.Label lblPageTitle;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblType;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfCommand;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfFName;

    protected global::System.Web.UI.WebControls.TextBox txtArgument;

    protected global::System.Web.UI.WebControls.TextBox txtCommand;

    protected global::System.Web.UI.WebControls.TextBox txtName;

    protected global::Telerik.Web.UI.RadComboBox typeList;
}
