using System.Net;
using Xunit;
using static Accounts;
using static Browser;

[Collection("site")]
public class OwnAccountTests
{
    readonly PortalSite m_Site;
    public OwnAccountTests(PortalSite site) { m_Site = site; Use(site); }

    [Fact]
    public void Profile_IsUpdated_AndPasswordChangedWithTheOldOne()
    {
        AddUser(m_Site, "eve@example.com", "Secret1!", "1");
        var b = Browser.SignedIn(m_Site, "eve@example.com", "Secret1!");
        Assert.Contains("href=\"/UserUpdate.aspx\"", b.Get("UserUpdate.aspx"));
        Assert.Contains("value=\"Ann\"", b.Html);
        b.Post("UserUpdate.aspx", Main("txtFName", "", "txtJobTitle", "QA", "btnUpdate", "Update"));
        Assert.True(Shown(b.Html, "rqfFName"));
        b.Post("UserUpdate.aspx", Main("txtFName", "Eve", "btnUpdate", "Update"));
        Assert.Contains("value=\"Eve\"", b.Get("UserUpdate.aspx"));

        b.Post("UserUpdate.aspx", Main("txtOldPwd", "wrong-1", "txtNewPwd", "Secret2!", "txtConfPwd", "Secret2!", "btnUpdatePassword", "Update"));
        Assert.Contains("Invalid old password", b.Html);
        b.Post("UserUpdate.aspx", Main("txtOldPwd", "Secret1!", "txtNewPwd", "Secret2!", "txtConfPwd", "Secret2!", "btnUpdatePassword", "Update"));
        Assert.Equal(HttpStatusCode.Found, Browser.SignedIn(m_Site, "eve@example.com", "Secret2!").Status);
    }

    // The change-password page sends the user on to the projects; a confirmation that does not match the new password
    // is refused and a wrong old password ends on the error page, each leaving the password as it was.
    [Fact]
    public void ChangePassword_NeedsTheOldPasswordAndAMatchingConfirmation()
    {
        AddUser(m_Site, "fay@example.com", "Secret1!", "1");
        var b = Browser.SignedIn(m_Site, "fay@example.com", "Secret1!");
        b.Get("ChangePassword.aspx");
        b.Post("ChangePassword.aspx", Main("txtOldPwd", "Secret1!", "txtNewPwd", "Secret4!", "txtConfPwd", "Secret5!", "btnUpdate", "Update"));
        Assert.True(Shown(b.Html, "cmvConfPwd"));
        b.Get("ChangePassword.aspx");
        b.Post("ChangePassword.aspx", Main("txtOldPwd", "wrong-1", "txtNewPwd", "Secret3!", "txtConfPwd", "Secret3!", "btnUpdate", "Update"));
        Assert.Equal(HttpStatusCode.Found, b.Status);
        Assert.Contains("error.aspx", b.Location);
        Assert.Contains("The old password is wrong", b.Get("error.aspx"));
        b.Get("ChangePassword.aspx");
        b.Post("ChangePassword.aspx", Main("txtOldPwd", "Secret1!", "txtNewPwd", "Secret3!", "txtConfPwd", "Secret3!", "btnUpdate", "Update"));
        Assert.EndsWith("Projects.aspx", b.Location);
        Assert.Equal(HttpStatusCode.Found, Browser.SignedIn(m_Site, "fay@example.com", "Secret3!").Status);
        Assert.NotEqual(HttpStatusCode.Found, Browser.SignedIn(m_Site, "fay@example.com", "Secret1!").Status);
    }

    // Signing up from the login page: the request waits for approval; a used name or a wrong captcha is refused.
    [Fact]
    public void Registration_OfAPendingUser_EndsOnItsPage()
    {
        AddGroup(m_Site, AddGroup(m_Site, null, "SP5"), "Initech");
        var b = new Browser(m_Site);
        Assert.Contains("href=\"Registration.aspx\"", b.Get("login.aspx"));
        Assert.Contains(">Initech<", b.Get("Registration.aspx"));
        var form = Main("EmailTextBox", "gil@example.com", "FirstNameTextBox", "Gil", "LastNameTextBox", "Bo", "PasswordTextBox", "Secret1!",
            "JobTitleTextBox", "Dev", "PhoneTextBox", "555-0102", "CountryComboBox", "Canada", "FormCaptcha", "wrong", "SendButton", "Send");
        b.Post("Registration.aspx", form);
        Assert.Null(b.Location);
        form["ctl00$cpmain$FormCaptcha"] = Captcha(b.Html);
        b.Post("Registration.aspx", form);
        Assert.Equal("/RegistrationEnd.aspx?OpCode=1", b.Location);
        Assert.Contains("waits for approval", b.Get("RegistrationEnd.aspx?OpCode=1"));
        b.Get("Registration.aspx");
        form["ctl00$cpmain$FormCaptcha"] = Captcha(b.Html);
        b.Post("Registration.aspx", form);
        Assert.Contains("User \\'gil@example.com\\' already exists", b.Html);
    }

    // The reset request mails the user a link to the login page with a token; an unknown address is refused. The link
    // starts with the portal's configured address (web.config's CxPortalUrl), not the one the request came in on.
    [Fact]
    public void ForgotPassword_MailsALinkWithAToken_ForAKnownAddressOnly()
    {
        AddUser(m_Site, "hal@example.com", "Secret1!", "1");
        var mail = MailSink(m_Site);
        var b = new Browser(m_Site);
        Assert.Contains("href=\"ForgotPassword.aspx\"", b.Get("login.aspx"));
        b.Get("ForgotPassword.aspx");
        b.Post("ForgotPassword.aspx", Fields("", "EmailTextBox", "nobody@example.com", "FormCaptcha", Captcha(b.Html), "SendButton", "Submit"));
        Assert.Contains("openInfo('User does not exist'", b.Html);
        b.Post("ForgotPassword.aspx", Fields("", "EmailTextBox", "hal@example.com", "FormCaptcha", Captcha(b.Html), "SendButton", "Submit"));
        Assert.True(mail.Wait(30000));
        Assert.Matches("http://127\\.0\\.0\\.1:8080/CxWebClient/Login.aspx\\?token=[0-9a-f]{32}", mail.Result);
    }
}
