// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class popCreateEngineServers {
    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnCreateEngine;

    protected global::System.Web.UI.WebControls.CustomValidator casUri;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblFName;

    protected global::System.Web.UI.WebControls.Label lblPageTitle;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblURI;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfCommand;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfFName;

    protected global::System.Web.UI.WebControls.TextBox txtName;

    protected global::System.Web.UI.WebControls.TextBox txtUri;
}
