// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class UserCredentialsManage {
    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnUpdateCredential;

    protected global::System.Web.UI.WebControls.Button btnUserDetails;

    protected global::System.Web.UI.WebControls.HiddenField hdnSelectedUserID;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblNoRecord;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPassword;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblUserName;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblWndCredentialTitle;

    protected global::System.Web.UI.WebControls.Panel pnlDetails;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl pnlNoRecord;

    protected global::CxControls.CxGrid ProjectsGrid;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfPassword;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfUsername;

    protected global::System.Web.UI.WebControls.TextBox txtPassword;

    protected global::System.Web.UI.WebControls.TextBox txtUserName;

    protected global::CxControls.CxGrid UsersGrid;
}
