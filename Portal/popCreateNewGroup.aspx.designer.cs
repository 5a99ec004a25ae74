public partial class popCreateNewGroup
{
	protected global::Telerik.Web.UI.RadFormDecorator PageFormDecorator;

	protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

	protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblTitle;

	protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblName;

	protected global::System.Web.UI.WebControls.TextBox txtName;

	protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfName;

	protected global::System.Web.UI.WebControls.RegularExpressionValidator revName;

	protected global::System.Web.UI.WebControls.CheckBox chkAllowActions;

	protected global::Telerik.Web.UI.RadButton btnCreate;

	protected global::Telerik.Web.UI.RadButton btnCancel;

	protected global::System.Web.UI.WebControls.Panel pnlMain;

	protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblError;

	protected global::Telerik.Web.UI.RadButton btnOk;

	protected global::System.Web.UI.WebControls.Panel pnlError;

	protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
