public partial class SourcePullingDialog
{
    protected global::Telerik.Web.UI.RadScriptBlock radScrBlck1;
    protected global::System.Web.UI.ScriptManager PageScriptManager;
    protected global::Telerik.Web.UI.RadFormDecorator PageFormDecorator;
    protected global::System.Web.UI.WebControls.TextBox PathTextBox;
    protected global::System.Web.UI.WebControls.Label TitleLabel;
    protected global::Telerik.Web.UI.RadComboBox ActionsDropDownList;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ErrorDiv;
    protected global::Telerik.Web.UI.RadTreeView PageTreeView;
    protected global::System.Web.UI.WebControls.CheckBox IncludeSubFoldersCheckBox;
    protected global::System.Web.UI.WebControls.Label IncludeSubFolders;
    protected global::Telerik.Web.UI.RadButton OkButton;
    protected global::Telerik.Web.UI.RadButton CancelButton;
    protected global::Telerik.Web.UI.RadAjaxPanel PageAjaxPanel;
    protected global::System.Web.UI.WebControls.Image LoadingImage;
    protected global::Telerik.Web.UI.RadAjaxLoadingPanel PageLoadingPanel;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Container;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
