using System.Net;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>A page test signed in as the administrator, on the site with its query library.</summary>
public abstract class SetupPageTests
{
    protected readonly Browser m_Browser;

    protected SetupPageTests(PortalSite site)
    {
        Seed.Queries(site);
        m_Browser = Browser.SignedIn(site);
        Assert.Equal(HttpStatusCode.Found, m_Browser.Status);
    }

    /// <summary>Opens a page the master page's menu links to.</summary>
    protected string FromMenu(string page)
    {
        Assert.Contains("href=\"/" + page + "\"", m_Browser.Get("UserUpdate.aspx"));
        m_Browser.Get(page);
        Assert.Equal(HttpStatusCode.OK, m_Browser.Status);
        return m_Browser.Html;
    }

    /// <summary>Posts the page last read back with the fields given as name, value, ….</summary>
    protected string Post(string page, params string[] fields)
    {
        m_Browser.Post(page, Browser.Fields("", fields));
        Assert.Equal(HttpStatusCode.OK, m_Browser.Status);
        return m_Browser.Html;
    }

    /// <summary>The page once it shows (or, with <paramref name="shows"/> false, no longer shows) the text: lists the portal caches
    /// behind a file dependency catch up with the backend when the file watcher reports.</summary>
    protected string Eventually(string page, string text, bool shows = true)
    {
        for (int i = 0; m_Browser.Get(page).Contains(text) != shows && i < 50; i++) System.Threading.Thread.Sleep(200);
        Assert.True(m_Browser.Html.Contains(text) == shows, text);
        return m_Browser.Html;
    }

    /// <summary>The postback target of a grid row's delete link, found by the name in its confirmation.</summary>
    protected static string DeleteLink(string html, string name)
    {
        return Regex.Match(html, @" \\&#39;" + Regex.Escape(name) + @"\\&#39;[^>]*__doPostBack\(&#39;([^&]*)&").Groups[1].Value;
    }
}

/// <summary>Server settings and engine servers (ServerManagement, ApplicationDetails, popCreateEngineServers).</summary>
[Collection("site")]
public class ServerSetupTests : SetupPageTests
{
    public ServerSetupTests(PortalSite site) : base(site) { }

    [Fact]
    public void ServerSettings_ShowTheBackendsSettings_AndAreSavedWithMaxScansCappedByTheLicence()
    {
        string html = FromMenu("ServerManagement.aspx");
        Assert.Contains("value=\"25\" name=\"ctl00$cpmain$numPort\"", html);
        Assert.Contains("<option value=\"1033\" selected=\"selected\">English (United States)</option>", html);
        Assert.Contains("name=\"ctl00$cpmain$btnUpdate\" value=\"Update\"", Post("ServerManagement.aspx", "ctl00$cpmain$btnUpdate", "Edit"));
        // A server with no licence allows no concurrent scans: the value is capped to 0; the rest is saved as sent.
        html = Post("ServerManagement.aspx", "ctl00$cpmain$btnUpdate", "Update", "ctl00$cpmain$txtExecFolder", "/tmp/exe",
            "ctl00$cpmain$txtReportsFolder", "/tmp/rep", "ctl00$cpmain$txtResultsFolder", "/tmp/res", "ctl00$cpmain$txtHost", "smtp.example.com",
            "ctl00$cpmain$ChkUseDefaultCredent", "on", "ctl00$cpmain$ddlLanguage", "1033");
        Assert.Contains("name=\"ctl00$cpmain$btnUpdate\" value=\"Edit\"", html);
        html = m_Browser.Get("ServerManagement.aspx");
        Assert.Contains("value=\"smtp.example.com\" name=\"ctl00$cpmain$txtHost\"", html);
        Assert.Contains("value=\"0\" name=\"ctl00$cpmain$numMaxConCurrScans\"", html);
    }

    string CreateEngine(string name, string uri)
    {
        m_Browser.Get("popCreateEngineServers.aspx");
        return Post("popCreateEngineServers.aspx", "txtName", name, "txtUri", uri, "btnCreateEngine", "Create");
    }

    [Fact]
    public void EngineServers_AddEditDelete()
    {
        Assert.Contains("Create new engine server", FromMenu("ApplicationDetails.aspx"));
        string id = Regex.Match(CreateEngine("engine-a", "http://127.0.0.1:9/a"), @"returnId = (\d+) ;").Groups[1].Value;
        Assert.NotEqual("", id);
        Assert.Contains("<td>engine-a</td><td>http://127.0.0.1:9/a</td>", m_Browser.Get("ApplicationDetails.aspx"));

        Assert.Contains("value=\"http://127.0.0.1:9/a\" name=\"txtUri\"", m_Browser.Get("popCreateEngineServers.aspx?id=" + id));
        Assert.Contains("returnId = " + id + " ;", Post("popCreateEngineServers.aspx?id=" + id, "txtUri", "http://127.0.0.1:9/b", "btnCreateEngine", "Update"));
        string list = m_Browser.Get("ApplicationDetails.aspx");
        Assert.Contains("<td>engine-a</td><td>http://127.0.0.1:9/b</td>", list);

        Assert.DoesNotContain("engine-a", Post("ApplicationDetails.aspx", "__EVENTTARGET", DeleteLink(list, "engine-a")));
    }

    // An edit form posted after a create form was opened in the same session still updates the server it shows.
    [Fact]
    public void EngineServers_EditFormPostedAfterACreateFormOpened_UpdatesItsServer()
    {
        string id = Regex.Match(CreateEngine("engine-e", "http://127.0.0.1:9/e"), @"returnId = (\d+) ;").Groups[1].Value;
        string edit = m_Browser.Get("popCreateEngineServers.aspx?id=" + id);
        m_Browser.Get("popCreateEngineServers.aspx");
        m_Browser.Html = edit;
        Assert.Contains("returnId = " + id + " ;", Post("popCreateEngineServers.aspx?id=" + id, "txtUri", "http://127.0.0.1:9/f", "btnCreateEngine", "Update"));
        string list = m_Browser.Get("ApplicationDetails.aspx");
        Assert.Contains("<td>engine-e</td><td>http://127.0.0.1:9/f</td>", list);
        Assert.DoesNotContain("http://127.0.0.1:9/e<", list);
    }

    [Fact]
    public void EngineServers_RefuseATakenNameAndABadUri()
    {
        CreateEngine("engine-x", "http://127.0.0.1:9/x");
        Assert.Contains("openInfo('An error occurred', null)", CreateEngine("engine-x", "http://127.0.0.1:9/y"));
        string html = CreateEngine("engine-y", "not a uri");
        Assert.Contains("<span id=\"casUri\" style=\"color:Red;\">Enter a full URI, e.g. http://host:port/path</span>", html);
        Assert.DoesNotContain("returnId", html);
        Assert.Contains("<span id=\"rqfFName\" style=\"color:Red;\">", CreateEngine("", "http://127.0.0.1:9/z"));
    }
}
