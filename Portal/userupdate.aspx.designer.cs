// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class UserUpdate {
    protected global::Telerik.Web.UI.RadButton btnUpdate;

    protected global::Telerik.Web.UI.RadButton btnUpdatePassword;

    protected global::System.Web.UI.WebControls.CompareValidator cmvConfPwd;

    protected global::System.Web.UI.WebControls.CustomValidator cvCell;

    protected global::System.Web.UI.WebControls.CustomValidator cvSkype;

    protected global::Telerik.Web.UI.RadComboBox ddlLanguage;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCell;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblChangePassword;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblConfpwd;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblEmail;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblFName;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblJob;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLanguage;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLName;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblNewPwd;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblOldPwd;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPhone;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblSkype;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblUserProfile;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator revCell;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator revConfPwd;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator revEmail;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator revNewPwd;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator revPhone;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfConfPwd;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfEmail;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfFName;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfJob;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfLName;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfNewPwd;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfOldPwd;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfPhone;

    protected global::System.Web.UI.WebControls.TextBox txtCell;

    protected global::System.Web.UI.WebControls.TextBox txtConfPwd;

    protected global::System.Web.UI.WebControls.TextBox txtEmail;

    protected global::System.Web.UI.WebControls.TextBox txtFName;

    protected global::System.Web.UI.WebControls.TextBox txtJobTitle;

    protected global::System.Web.UI.WebControls.TextBox txtLName;

    protected global::System.Web.UI.WebControls.TextBox txtNewPwd;

    protected global::System.Web.UI.WebControls.TextBox txtOldPwd;

    protected global::System.Web.UI.WebControls.TextBox txtPhone;

    protected global::System.Web.UI.WebControls.TextBox txtSkype;
}
