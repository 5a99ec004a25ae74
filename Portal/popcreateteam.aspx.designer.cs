// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class popCreateTeam {
    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnCreateTeam;

    protected global::System.Web.UI.WebControls.CustomValidator cvSelectTeam;

    protected global::System.Web.UI.WebControls.CustomValidator cvTeamName;

    protected global::Telerik.Web.UI.RadTreeView groupsTree;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblInstruction;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblTeamName;

    protected global::System.Web.UI.WebControls.Label ltOrgTree;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfTeamName;

    protected global::System.Web.UI.WebControls.Label TitleLabel;

    protected global::System.Web.UI.WebControls.TextBox txtTeamName;
}
