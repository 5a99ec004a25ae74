/*
 * Checks the pages a visitor reaches without signing in. Every test makes a new Browser, so it
 * starts with no cookies and no portal session. The tests cover the login form, the backend calls
 * the login page makes without a session, the redirect script pages send instead, the keepalive
 * answer per session, and the error page. All of them share the site fixture.
 */
using System.Net;
using Xunit;

[Collection("site")]
public class PortalWebTests
{
    readonly PortalSite m_Site;
    public PortalWebTests(PortalSite site) { m_Site = site; }

    [Fact]
    public void Login_RendersItsForm()
    {
        var page = new Browser(m_Site);
        page.Get("login.aspx");
        Assert.Equal(HttpStatusCode.OK, page.Status);
        Assert.Matches("<form method=\"post\" action=\"login.aspx\"[^>]* id=\"form1\">", page.Html);
        Assert.Contains("name=\"txtUserName\"", page.Html);
        Assert.Contains("type=\"password\" name=\"txtPassword\"", page.Html);
        Assert.Contains("<option value=\"APPLICATION_USER\" selected=\"selected\">Application</option>", page.Html);
        // The browser takes cookies, so the sign-in button is enabled.
        Assert.Matches("<input type=\"submit\" name=\"btnLogin\" value=\"Login\"[^>]*id=\"btnLogin\" title=\"Login\" />", page.Html);
    }

    // The sign-in page asks for the server's languages and domains before anyone has a session: the backend answers them.
    [Fact]
    public void Login_GetsTheServersLanguagesAndDomainsWithoutASession()
    {
        var page = new Browser(m_Site);
        page.Get("login.aspx");
        Assert.Equal(HttpStatusCode.OK, page.Status);
        // The host's output handlers append to this log under the same lock, so reading it here
        // cannot interleave with a write.
        lock (m_Site.PortalLog)
        {
            // No reconnect messages means both backend calls were answered on the first try,
            // without a session.
            Assert.DoesNotContain("Reconnect message received. GetServerLanguageList", m_Site.PortalLog.ToString());
            Assert.DoesNotContain("Reconnect message received. GetAvailbleDomainNames", m_Site.PortalLog.ToString());
        }
    }

    // Without a portal session the top window is sent to login: a page with a return id, a pop-up to Login.aspx.
    [Theory]
    [InlineData("UserManagement.aspx", "top.location.href='login.aspx?url=")]
    [InlineData("popCreateTeam.aspx", "top.location.href='Login.aspx';")]
    public void PageNeedingSession_WithoutOne_SendsBrowserToLogin(string url, string script)
    {
        var page = new Browser(m_Site);
        page.Get(url);
        Assert.Equal(HttpStatusCode.OK, page.Status);
        // The page is only a script that moves the top window. Normal pages add a return url,
        // while pop-ups go straight to Login.aspx.
        Assert.StartsWith("<script type=\"text/javascript\">" + script, page.Html);
    }

    [Fact]
    public void KeepAlive_AnswersTheSameSaltedIdWithinASession()
    {
        var browser = new Browser(m_Site);
        string first = browser.Get("keepalive.aspx");
        Assert.Equal(HttpStatusCode.OK, browser.Status);
        // The answer must not contain the raw session cookie value. This line also needs the
        // cookie to have been set by the first request.
        Assert.DoesNotContain(browser.Cookies.GetCookies(new System.Uri(m_Site.BaseUrl))["ASP.NET_SessionId"].Value, first);
        // The same browser keeps its session, so the second answer is identical.
        Assert.Equal(first, browser.Get("keepalive.aspx"));
        // A new browser gets a new session, and therefore a different id.
        Assert.NotEqual(first, new Browser(m_Site).Get("keepalive.aspx"));
    }

    [Fact]
    public void Error_AnswersWithoutSignIn()
    {
        var page = new Browser(m_Site);
        page.Get("error.aspx");
        Assert.Equal(HttpStatusCode.OK, page.Status);
        // The error page renders its title and default message even for a visitor who has not
        // signed in.
        Assert.Contains("<h2 id=\"ctl00_cpmain_lblPageTitle\">Application error</h2>", page.Html);
        Assert.Contains("Unknown error occurred.", page.Html);
    }
}
