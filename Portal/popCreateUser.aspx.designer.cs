// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class popCreateUser {
    protected global::Telerik.Web.UI.RadButton btnBack;

    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnCancel1;

    protected global::Telerik.Web.UI.RadButton btnCancel2;

    protected global::Telerik.Web.UI.RadButton btnCreateUser;

    protected global::Telerik.Web.UI.RadButton btnNext;

    protected global::Telerik.Web.UI.RadButton btnOk;

    protected global::System.Web.UI.WebControls.CustomValidator casEmail;

    protected global::System.Web.UI.WebControls.CompareValidator cmpPwd;

    protected global::Telerik.Web.UI.RadComboBox ddlCountry;

    protected global::Telerik.Web.UI.RadComboBox ddlLanguage;

    protected global::Telerik.Web.UI.RadComboBox ddlRole;

    protected global::Telerik.Web.UI.RadDatePicker expirationDate;

    protected global::Telerik.Web.UI.RadTreeView groupsTree;

    protected global::System.Web.UI.WebControls.HiddenField hdnUpn;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ifrmExistingUsers;

    protected global::System.Web.UI.HtmlControls.HtmlImage imgDomUser;

    protected global::System.Web.UI.HtmlControls.HtmlImage imgGroupLookup;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCell;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblConfPwd;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCountry;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblDomUser;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblDomUsers;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblEmail;

    protected global::System.Web.UI.WebControls.Label lblError;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblExpired;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblFName;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblGroup;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblJob;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLanguage;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLName;

    protected global::System.Web.UI.WebControls.Label lblPageTitle;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPhone;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPwd;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblRole;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblSelectTeam;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblSkype;

    protected global::System.Web.UI.WebControls.Literal ltAddUser;

    protected global::System.Web.UI.WebControls.Panel pnlMain;

    protected global::System.Web.UI.WebControls.Panel pnlNoLicense;

    protected global::System.Web.UI.WebControls.RadioButtonList rblUserType;

    protected global::System.Web.UI.WebControls.RadioButtonList rbSelectType;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator revCellPhone;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator revEmail;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator revPassword;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator revPhone;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfDomainUser;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfEmail;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfFName;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfGroups;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfLName;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfPassword;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfPhone;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfPwdConfirm;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfRole;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow trDomUser;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow trPwd;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow trPwd1;

    protected global::System.Web.UI.WebControls.TextBox txtCell;

    protected global::System.Web.UI.WebControls.TextBox txtDomainUser;

    protected global::System.Web.UI.WebControls.TextBox txtEmail;

    protected global::System.Web.UI.WebControls.TextBox txtFirstName;

    protected global::System.Web.UI.WebControls.TextBox txtGroup;

    protected global::System.Web.UI.WebControls.TextBox txtJobTitle;

    protected global::System.Web.UI.WebControls.TextBox txtLastName;

    protected global::System.Web.UI.WebControls.TextBox txtPassword;

    protected global::System.Web.UI.WebControls.TextBox txtPhone;

    protected global::System.Web.UI.WebControls.TextBox txtSkype;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl userModeError;
}
