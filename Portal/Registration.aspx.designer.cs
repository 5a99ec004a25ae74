// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class Registration {
    protected global::System.Web.UI.WebControls.Label CellPhoneLabel;

    protected global::System.Web.UI.WebControls.TextBox CellPhoneTextBox;

    protected global::Telerik.Web.UI.RadComboBox CompanyComboBox;

    protected global::System.Web.UI.WebControls.Label CompanyLabel;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator CompanyRequiredFieldValidator;

    protected global::Telerik.Web.UI.RadComboBox CountryComboBox;

    protected global::System.Web.UI.WebControls.Label CountryLabel;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator CountryRequiredFieldValidator;

    protected global::System.Web.UI.WebControls.Label EmailLabel;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator EmailRequiredFieldValidator;

    protected global::System.Web.UI.WebControls.TextBox EmailTextBox;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator EmailTextBoxRegularExpressionValidator;

    protected global::System.Web.UI.WebControls.Label FirstNameLabel;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator FirstNameRequiredFieldValidator;

    protected global::System.Web.UI.WebControls.TextBox FirstNameTextBox;

    protected global::Telerik.Web.UI.RadCaptcha FormCaptcha;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl HtmlDiv;

    protected global::System.Web.UI.WebControls.Label JobTitleLabel;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator JobTitleRequiredFieldValidator;

    protected global::System.Web.UI.WebControls.TextBox JobTitleTextBox;

    protected global::System.Web.UI.WebControls.Label LastNameLabel;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator LastNameRequiredFieldValidator;

    protected global::System.Web.UI.WebControls.TextBox LastNameTextBox;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;

    protected global::System.Web.UI.WebControls.Label PasswordLabel;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator PasswordRequiredFieldValidator;

    protected global::System.Web.UI.WebControls.TextBox PasswordTextBox;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator PasswordTextBoxRegularExpressionValidator;

    protected global::System.Web.UI.WebControls.Label PhoneLabel;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator PhoneRequiredFieldValidator;

    protected global::System.Web.UI.WebControls.TextBox PhoneTextBox;

    protected global::Telerik.Web.UI.RadButton SendButton;

    protected global::System.Web.UI.WebControls.Label SkypeLabel;

    protected global::System.Web.UI.WebControls.TextBox SkypeTextBox;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl TitleDiv;
}
