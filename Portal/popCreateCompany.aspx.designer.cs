// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class popCreateCompany {
    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnCreateCompany;

    protected global::System.Web.UI.WebControls.CheckBox chkViewActions;

    protected global::System.Web.UI.WebControls.CustomValidator cvSelectCompany;

    protected global::Telerik.Web.UI.RadTreeView groupsTree;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAvail;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAvail1;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAvail2;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCompanyManagers;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCompanyName;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblInstruction;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblReviewers;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblScanners;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblTitle;

    protected global::System.Web.UI.WebControls.Label ltOrgTree;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator reCompanyName;

    protected global::System.Web.UI.WebControls.TextBox txtCompanyName;

    protected global::Telerik.Web.UI.RadNumericTextBox txtManagersNum;

    protected global::Telerik.Web.UI.RadNumericTextBox txtReviewersNum;

    protected global::Telerik.Web.UI.RadNumericTextBox txtScannersNum;
}
