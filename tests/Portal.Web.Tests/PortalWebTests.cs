using System.Net;
using Xunit;

[Collection("portal")]
public class PortalWebTests
{
    readonly PortalHost m_Portal;
    public PortalWebTests(PortalHost portal) { m_Portal = portal; }

    [Fact]
    public void Login_RendersItsForm()
    {
        var page = m_Portal.Get("login.aspx", new CookieContainer());
        Assert.Equal(HttpStatusCode.OK, page.Item1);
        Assert.Matches("<form method=\"post\" action=\"login.aspx\"[^>]* id=\"form1\">", page.Item2);
        Assert.Contains("name=\"txtUserName\"", page.Item2);
        Assert.Contains("type=\"password\" name=\"txtPassword\"", page.Item2);
        Assert.Contains("<option value=\"APPLICATION_USER\" selected=\"selected\">Application</option>", page.Item2);
        // The browser takes cookies, so the sign-in button is enabled.
        Assert.Matches("<input type=\"submit\" name=\"btnLogin\" value=\"Login\"[^>]*id=\"btnLogin\" title=\"Login\" />", page.Item2);
    }

    // Without a portal session the top window is sent to login: a page with a return id, a pop-up to Login.aspx.
    [Theory]
    [InlineData("UserManagement.aspx", "top.location.href='login.aspx?url=")]
    [InlineData("popCreateTeam.aspx", "top.location.href='Login.aspx';")]
    public void PageNeedingSession_WithoutOne_SendsBrowserToLogin(string url, string script)
    {
        var page = m_Portal.Get(url, new CookieContainer());
        Assert.Equal(HttpStatusCode.OK, page.Item1);
        Assert.StartsWith("<script type=\"text/javascript\">" + script, page.Item2);
    }

    [Fact]
    public void KeepAlive_AnswersTheSameSaltedIdWithinASession()
    {
        var cookies = new CookieContainer();
        var first = m_Portal.Get("keepalive.aspx", cookies);
        Assert.Equal(HttpStatusCode.OK, first.Item1);
        Assert.EndsWith("SESSION_SALT_PLACEHOLDER", first.Item2);
        Assert.Equal(first.Item2, m_Portal.Get("keepalive.aspx", cookies).Item2);
        Assert.NotEqual(first.Item2, m_Portal.Get("keepalive.aspx", new CookieContainer()).Item2);
    }

    [Fact]
    public void Error_AnswersWithoutSignIn()
    {
        var page = m_Portal.Get("error.aspx", new CookieContainer());
        Assert.Equal(HttpStatusCode.OK, page.Item1);
        Assert.Contains("<h2 id=\"ctl00_cpmain_lblPageTitle\">Application error</h2>", page.Item2);
        Assert.Contains("Unknown error occurred.", page.Item2);
    }
}
