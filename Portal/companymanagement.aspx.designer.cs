// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class CompanyManagement {
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl availManagers;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl availReviewers;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl availScanners;

    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnUpdate;

    protected global::System.Web.UI.WebControls.CheckBox chkViewActions;

    protected global::CxControls.CxGrid CompaniesGrid;

    protected global::Telerik.Web.UI.RadTabStrip CompaniesTabs;

    protected global::CxControls.CxGrid CompanyTeams;

    protected global::CxControls.CxGrid CompanyUsers;

    protected global::System.Web.UI.WebControls.CustomValidator cvCompanyName;

    protected global::System.Web.UI.WebControls.HiddenField hdnSelectedCompany;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAvail;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAvail1;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAvail2;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCompanyManagers;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCompanyName;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblNoRecord;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblReviewers;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblScanners;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblScreenTitle;

    protected global::System.Web.UI.WebControls.Panel pnlDetails;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl pnlNoRecord;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator reCompanyName;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rqfCompanyName;

    protected global::System.Web.UI.WebControls.TextBox txtCompanyName;

    protected global::Telerik.Web.UI.RadNumericTextBox txtManagersNum;

    protected global::Telerik.Web.UI.RadNumericTextBox txtReviewersNum;

    protected global::Telerik.Web.UI.RadNumericTextBox txtScannersNum;
}
