// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class ServerManagement {
    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnCurrentAddress;

    protected global::Telerik.Web.UI.RadButton btnUpdate;

    protected global::System.Web.UI.WebControls.CheckBox cbAutoSignIn;

    protected global::System.Web.UI.WebControls.CheckBox ChkUseDefaultCredent;

    protected global::System.Web.UI.WebControls.DropDownList ddlEncrType;

    protected global::Telerik.Web.UI.RadComboBox ddlLanguage;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl errormsg;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAutoSignIn;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblEncryptType;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblExecFolder;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblHost;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLanguage;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblMaxConcurScans;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPort;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPwd;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblReportsFolder;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblResultsFolder;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblServerSettings;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblSMTPSett;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblTimeCompletedTask;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblUseDefaultCredent;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblUserName;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblWebServer;

    protected global::Telerik.Web.UI.RadNumericTextBox numMaxConCurrScans;

    protected global::Telerik.Web.UI.RadNumericTextBox numPort;

    protected global::Telerik.Web.UI.RadNumericTextBox numTimeCompletedTask;

    protected global::System.Web.UI.WebControls.Panel pnlWrapper;

    protected global::System.Web.UI.WebControls.Panel pnlWrapperServer;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator revWebServer;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfExecFolder;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfHost;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfPort;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfPwd;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfReportsFolder;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfResultsFolder;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfUserName;

    protected global::System.Web.UI.WebControls.TextBox txtExecFolder;

    protected global::System.Web.UI.WebControls.TextBox txtHost;

    protected global::System.Web.UI.WebControls.TextBox txtPwd;

    protected global::System.Web.UI.WebControls.TextBox txtReportsFolder;

    protected global::System.Web.UI.WebControls.TextBox txtResultsFolder;

    protected global::System.Web.UI.WebControls.TextBox txtUserName;

    protected global::System.Web.UI.WebControls.TextBox txtWebServer;
}
