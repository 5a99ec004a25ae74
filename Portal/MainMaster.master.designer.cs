public partial class MainMaster
{
    protected global::System.Web.UI.WebControls.ContentPlaceHolder head;

    protected global::Telerik.Web.UI.RadFormDecorator PageFormDecorator;

    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkLogin;

    protected global::System.Web.UI.HtmlControls.HtmlAnchor lblLogout;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblWelcome;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl user;

    protected global::System.Web.UI.WebControls.ContentPlaceHolder cpmain;

    protected global::Telerik.Web.UI.RadPanelBar radPanelBar;

    protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkTop;

    protected global::System.Web.UI.WebControls.ContentPlaceHolder script;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
