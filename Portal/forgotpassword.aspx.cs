/*
 * Serves a page that needs no login and lets a user ask for a password-reset email. bindlabels
 * fills the page's texts from resource terms and shows the captcha only when the portal setting
 * turns it on. When Send is clicked, the handler checks the captcha if it is shown. It then passes
 * the portal's login page address and the typed email to m_DataGate.ForgotPassword, and shows
 * either the sent notice or the response's error. A hidden captcha counts as passed, so the
 * setting read in bindlabels also decides whether the click checks anything.
 */
using System;

public class ForgotPassword : CxPortalPage, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected global::windowControl wnd1;
    protected System.Web.UI.WebControls.HyperLink TopCreateAccountHyperLink;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;
    protected Telerik.Web.UI.RadAjaxManager PageAjaxManager;
    protected Telerik.Web.UI.RadFormDecorator PageFormDecorator;
    protected System.Web.UI.HtmlControls.HtmlGenericControl TitleDiv;
    protected System.Web.UI.HtmlControls.HtmlGenericControl LeftDiv;
    protected System.Web.UI.HtmlControls.HtmlGenericControl HtmlDiv;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ErrorDiv;
    protected System.Web.UI.WebControls.Label EmailLabel;
    protected System.Web.UI.WebControls.TextBox EmailTextBox;
    protected System.Web.UI.WebControls.RegularExpressionValidator EmailTextBoxRegularExpressionValidator;
    protected System.Web.UI.WebControls.RequiredFieldValidator EmailTextBoxRequiredFieldValidator;
    protected Telerik.Web.UI.RadCaptcha FormCaptcha;
    protected System.Web.UI.WebControls.TextBox CaptchaTxt;
    protected System.Web.UI.WebControls.RequiredFieldValidator CaptchaTxtValidator;
    protected Telerik.Web.UI.RadButton SendButton;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Casts the context's profile to DefaultProfile; the cast throws if the context holds another
    /// profile type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    /// <summary>
    /// Casts the context's application instance to global_asax; the cast throws if it is any other
    /// type.
    /// </summary>
    protected new global::global_asax ApplicationInstance {
        get {
            return ((global::global_asax)(this.Context.ApplicationInstance));
        }
    }
    protected void Page_Load(object sender, System.EventArgs e) {
    }
    protected override void OnInit(System.EventArgs e) {
        // Turned off before base.OnInit runs, so the base initialisation already sees false.
        base.RequireAuthentication = false;
        base.OnInit(e);
    }
    protected override void bindlabels() {
        TopCreateAccountHyperLink.Text = base.GetTermFromResource("LOGINTITLE");
        TitleDiv.InnerHtml = base.GetTermFromResource("FORGOTPASSWORDTITLE");
        HtmlDiv.InnerHtml = base.GetTermFromResource("FORGOTPASSWORDHTML");
        EmailLabel.Text = base.GetTermFromResource("EMAIL");
        EmailTextBoxRegularExpressionValidator.ErrorMessage = base.GetTermFromResource("EMAILINVALIDERROR");
        EmailTextBoxRequiredFieldValidator.ErrorMessage = base.GetTermFromResource("EMAILERROR");
        FormCaptcha.ErrorMessage = base.GetTermFromResource("CAPTCHAERROR");
        SendButton.Text = base.GetTermFromResource("SUBMIT");
        lblPageTitle.InnerText = base.GetTermFromResource("FORGOTPASSWORD");
        // When the setting is false the captcha is hidden, and SendButton_Click then treats the
        // request as verified.
        FormCaptcha.Visible = CxPortalSettings.Default.ForgotPasswordCaptcha;
        FormCaptcha.CaptchaLinkButtonText = base.GetTermFromResource("CAPTCHA_GENERATE_NEW_IMAGE");
        FormCaptcha.CaptchaTextBoxLabel = base.GetTermFromResource("CAPTCHA_TEXTBOX_LABEL");
    }
    protected void SendButton_Click(object sender, System.EventArgs e) {
        try {
            // Fetched up front but shown only when the captcha check fails.
            string msg = base.GetTermFromResource("CAPTCHAERROR");
            // A visible captcha must validate; a hidden one yields true, so the email goes out
            // with no challenge.
            bool IsVerified = FormCaptcha.Visible ? FormCaptcha.IsValid : true;
            if (IsVerified) {
                PriroRia.Credentials logOnCredentails = new PriroRia.Credentials();
                PriroRia.CxWSBasicRepsonse response = null;
                // An empty or whitespace-only email does nothing and shows no message.
                if (EmailTextBox.Text.Trim() != string.Empty) {
                    // The reset target is the portal URL with /CxWebClient/Login.aspx appended as
                    // is, with no check for a separator.
                    String Host = CxPortalSettings.Default.PortalUrl;
                    Host += "/CxWebClient/Login.aspx";
                    CxLogger.LogInformation(string.Format("Forgot password requested for user {0}", EmailTextBox.Text));
                    // The untrimmed text is logged and sent, even though the emptiness test
                    // trimmed it.
                    response = m_DataGate.ForgotPassword(Host, EmailTextBox.Text);
                    if (response.IsSuccesfull) {
                        ShowInfoMessage(GetTermFromResource("FORGOT_PASSWORD_EMAIL_SENT"));
                    } else {
                        // The service's error text is passed as both arguments of ShowClientError.
                        ShowClientError(response.ErrorMessage, response.ErrorMessage);
                    }
                }
            } else {
                ShowClientError(msg, msg);
            }
        }
        catch (Exception ex) {
            // Any exception is logged as critical and swallowed; the user sees no message for it.
            CxLogger.LogCriticalError(ex);
        }
    }
}
