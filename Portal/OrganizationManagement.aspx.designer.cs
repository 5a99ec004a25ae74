// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class OrganizationManagement {
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblOrganizationTree;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblUsers;

    protected global::Telerik.Web.UI.RadTreeView rdtrOrganization;

    protected global::Telerik.Web.UI.RadToolBar toolBar;

    protected global::CxControls.CxGrid UsersGrid;
}
