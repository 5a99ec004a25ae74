public partial class popDomainUsers
{
    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected global::Telerik.Web.UI.RadAjaxLoadingPanel pnlLoading;
    protected global::Telerik.Web.UI.RadAjaxManager ajaxMngr;
    protected global::Telerik.Web.UI.RadFormDecorator PageFormDecorator;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblDomains;
    protected global::Telerik.Web.UI.RadComboBox ddlDomains;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblUserName;
    protected global::Telerik.Web.UI.RadComboBox ddlFindBy;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::Telerik.Web.UI.RadButton btnFind;
    protected global::Telerik.Web.UI.RadGrid DomainUsersGrid;
    protected global::Telerik.Web.UI.RadButton btnOk;
    protected global::Telerik.Web.UI.RadButton btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
