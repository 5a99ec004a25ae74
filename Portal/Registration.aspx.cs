/*
 * This code-behind runs a self-registration page that anonymous visitors can open. On the first
 * request it sets localized captions, shows the captcha only if the portal settings enable it, and
 * fills the company list from the data gate. On submit it checks the captcha and page validators,
 * then builds a pending user from the form. It sends that user to the data gate together with a
 * confirmation-page link, then redirects to an end page with a result code or shows a message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PriroRia;

public partial class Registration : CxPortalPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // BindPage runs only on the first request because BindCompanyComboBox appends items
        // without clearing the list, so running it again on a postback would duplicate every
        // company.
        if (!Page.IsPostBack)
            BindPage();
    }

    protected override void OnInit(EventArgs e)
    {
        // The flag is cleared before base.OnInit runs, so the base page's initialization already
        // sees that this page does not require a signed-in user.
        RequireAuthentication = false;
        base.OnInit(e);
    }

    protected override void bindlabels()
    {
        // Each required label is built as the prefix term, a non-breaking space, the field term,
        // and the suffix term.
        string requiredLabel = GetTermFromResource("REQUIRED_FIELD_LABEL_PREFIX") + "&nbsp;";
        string fieldLabelSuffix = GetTermFromResource("FIELD_LABEL_SUFFIX");

        TitleDiv.InnerHtml = GetTermFromResource("REGISTRATION");
        HtmlDiv.InnerHtml = GetTermFromResource("REGISTRATIONHTML");
        FirstNameLabel.Text = requiredLabel + GetTermFromResource("FIRST_NAME") + fieldLabelSuffix;
        LastNameLabel.Text = requiredLabel + GetTermFromResource("LAST_NAME") + fieldLabelSuffix;
        PasswordLabel.Text = requiredLabel + GetTermFromResource("PASSWORD") + fieldLabelSuffix;
        JobTitleLabel.Text = requiredLabel + GetTermFromResource("JOB_TITLE") + fieldLabelSuffix;
        PhoneLabel.Text = requiredLabel + GetTermFromResource("PHONE") + fieldLabelSuffix;
        EmailLabel.Text = requiredLabel + GetTermFromResource("EMAIL") + fieldLabelSuffix;
        CompanyLabel.Text = requiredLabel + GetTermFromResource("COMPANY") + fieldLabelSuffix;
        CountryLabel.Text = requiredLabel + GetTermFromResource("COUNTRY") + fieldLabelSuffix;
        // Skype and cell phone get no required prefix; two non-breaking spaces take its place, and
        // neither field gets a required-field message below.
        SkypeLabel.Text = "&nbsp;&nbsp;" + GetTermFromResource("SKYPE") + fieldLabelSuffix;
        CellPhoneLabel.Text = "&nbsp;&nbsp;" + GetTermFromResource("CELL_PHONE") + fieldLabelSuffix;

        FormCaptcha.ErrorMessage = GetTermFromResource("CAPTCHAERROR");
        FormCaptcha.CaptchaLinkButtonText = GetTermFromResource("CAPTCHA_GENERATE_NEW_IMAGE");
        FormCaptcha.CaptchaTextBoxLabel = GetTermFromResource("CAPTCHA_TEXTBOX_LABEL");
        SendButton.Text = GetTermFromResource("SUBMIT");
        lblPageTitle.InnerText = GetTermFromResource("REGISTRATION_PAGE_TITLE");
        CountryRequiredFieldValidator.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        FirstNameRequiredFieldValidator.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        CompanyRequiredFieldValidator.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        EmailRequiredFieldValidator.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        EmailTextBoxRegularExpressionValidator.ErrorMessage = GetTermFromResource("VALIDEMAIL");
        PhoneRequiredFieldValidator.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        PasswordRequiredFieldValidator.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        PasswordTextBoxRegularExpressionValidator.ErrorMessage = GetTermFromResource("VALIDPASSWORD");
        JobTitleRequiredFieldValidator.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        LastNameRequiredFieldValidator.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
    }

    public void BindPage()
    {
        // The captcha's visibility also decides, in SendButton_Click, whether the captcha result
        // counts at all.
        FormCaptcha.Visible = CxPortalSettings.Default.RegistrationCaptcha;
        BindCompanyComboBox();
    }

    private void BindCompanyComboBox()
    {
        CxWSResponseGroupList response = m_DataGate.GetCompanies();

        // Each group becomes one item, with its name as the text and its ID as the value that
        // later becomes CompanyID; on failure the list stays empty.
        if (response.IsSuccesfull)
        {
            foreach (Group grp in response.GroupList)
            {
                CompanyComboBox.Items.Add(new Telerik.Web.UI.RadComboBoxItem(grp.GroupName, grp.ID.ToString()));
            }
        }
        else
        {
            // The data gate's error message is passed as both arguments.
            ShowClientError(response.ErrorMessage, response.ErrorMessage);
        }
    }

    protected void SendButton_Click(object sender, EventArgs e)
    {
        try
        {
            CxLogger.LogInformation(string.Format("New user registration"));

            // When the captcha is hidden it is treated as passed, so only the page validators
            // decide.
            bool captcha_ok = FormCaptcha.Visible ? (FormCaptcha.IsValid) : true;
            FormCaptcha.Validate();
            Page.Validate();

            // so the claidation error messages are displayed and to extend the general functionality in Validate                                
            if (captcha_ok && Page.IsValid)
            {
                // Field values are copied exactly as typed, and the email address also serves as
                // the user name.
                WebClientPendingUser pendingUser = new WebClientPendingUser();
                pendingUser.UserName = EmailTextBox.Text;
                pendingUser.FirstName = FirstNameTextBox.Text;
                pendingUser.LastName = LastNameTextBox.Text;
                pendingUser.Password = PasswordTextBox.Text;
                pendingUser.JobTitle = JobTitleTextBox.Text;
                pendingUser.Phone = PhoneTextBox.Text;
                pendingUser.CellPhone = CellPhoneTextBox.Text;
                pendingUser.Skype = SkypeTextBox.Text;
                pendingUser.Country = CountryComboBox.SelectedValue;
                pendingUser.CompanyID = CompanyComboBox.SelectedValue;
                pendingUser.CompanyName = CompanyComboBox.SelectedItem.Text;

                // link to the confirmation page is needed for the confirmation email.
                string confirmationPageURL = CxPortalSettings.Default.PortalUrl + "/CxWebClient/ConfirmUsers.aspx";

                CxWSBasicRepsonse response = m_DataGate.RegisterPendingUser(
                                                pendingUser,
                                                confirmationPageURL);

                if (response.IsSuccesfull)
                {
                    CxLogger.LogInformation(string.Format("User {0} registered successfully", pendingUser.UserName));
                    // Passing false redirects without ending the request at this call, so no abort
                    // exception reaches the catch block below.
                    Response.Redirect("RegistrationEnd.aspx?OpCode=1", false);
                }
                else
                {
                    // Only this exact error text keeps the visitor on the form with an info
                    // message; any other failure redirects with OpCode=0.
                    if (response.ErrorMessage == @"User already exist")
                    {
                        string msgUserExists = @"User '" + pendingUser.UserName + @"' already exists";
                        ShowInfoMessage(msgUserExists);
                    }
                    else
                    {
                        Response.Redirect("RegistrationEnd.aspx?OpCode=0", false);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions are logged and swallowed, so the visitor stays on the form and this
            // method shows no message.
            CxLogger.LogCriticalError(ex);
        }
    }
}
