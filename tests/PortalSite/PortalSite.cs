using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Belvelio.RalraTia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The portal and its backend stand-in as a person meets them: copies of Portal/ and stubs/Backend in a temp folder
/// (fresh database, first administrator made by CreateAdmin, the portal's backend URL pointed at the backend's port),
/// each served by stubs/WebHost on a free 127.0.0.1 port. Shared by the page-job test projects.
/// </summary>
public sealed class PortalSite : IDisposable
{
    public const string Admin = "admin@example.com";
    public readonly string Password = Guid.NewGuid().ToString("N");
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "portal-" + Guid.NewGuid().ToString("N"));
    public readonly string BaseUrl;
    /// <summary>The backend stand-in's root URL (its service is CxWebService.asmx there).</summary>
    public readonly string BackendUrl;
    /// <summary>What the portal's host writes: the portal's log (CxLogger's categories go to the console).</summary>
    public readonly StringBuilder PortalLog = new StringBuilder();
    readonly List<Process> m_Hosts = new List<Process>();

    public PortalSite()
    {
        string bin = AppDomain.CurrentDomain.BaseDirectory, root = bin;
        while (!File.Exists(Path.Combine(root, "Security.sln"))) root = Path.GetDirectoryName(root);
        string backend = Path.Combine(Folder, "backend"), portal = Path.Combine(Folder, "portal");
        Copy(Path.Combine(root, "stubs", "Backend"), backend);
        Copy(Path.Combine(root, "Portal"), portal);
        Assert.Equal(0, Start(Path.Combine(bin, "CreateAdmin.exe"), backend, Admin, Password, true).ExitCode);
        int backendPort = FreePort(), portalPort = FreePort();
        string config = Path.Combine(portal, "web.config");
        File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "http://127\\.0\\.0\\.1:\\d+/",
            "http://127.0.0.1:" + backendPort + "/"));
        m_Hosts.Add(Start(Path.Combine(bin, "WebHost.exe"), backend, "/", backendPort.ToString(), false));
        m_Hosts.Add(Start(Path.Combine(bin, "WebHost.exe"), portal, "/", portalPort.ToString(), false, PortalLog));
        BaseUrl = "http://127.0.0.1:" + portalPort + "/";
        BackendUrl = "http://127.0.0.1:" + backendPort + "/";
        try
        {
            WaitFor(BackendUrl + "CxWebService.asmx?WSDL");
            WaitFor(BaseUrl + "keepalive.aspx");
        }
        catch
        {
            Dispose();
            throw;
        }
    }

    /// <summary>Points the DAL in the test's own process at the site's database (the backend's App_Data).</summary>
    public void UseDatabase()
    {
        AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(Folder, "backend", "App_Data"));
    }

    /// <summary>Writes rows the DAL only reads, values as @p0, @p1, … (after <see cref="UseDatabase"/>).</summary>
    public static void Sql(string sql, params object[] values)
    {
        IDataBase db = DBFactory.GetDB();
        using (IDbConnection con = db.GetDBConnection())
            Assert.True(db.ExecuteCommand(con, sql, values.Select((v, i) => db.GetDbParameter("@p" + i, DbType.Object, v)).ToArray()));
    }

    static void Copy(string from, string to)
    {
        foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
            if (!dir.Contains(Path.DirectorySeparatorChar + "obj") && !dir.Contains("App_Data"))
                Directory.CreateDirectory(to + dir.Substring(from.Length));
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            if (Directory.Exists(Path.GetDirectoryName(to + file.Substring(from.Length))))
                File.Copy(file, to + file.Substring(from.Length), true);
    }

    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    static Process Start(string exe, string a, string b, string c, bool wait, StringBuilder log = null)
    {
        var start = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\"", exe, a, b, c))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        var p = Process.Start(start);
        DataReceivedEventHandler write = (s, e) => { if (log != null) lock (log) log.AppendLine(e.Data); };
        p.OutputDataReceived += write;
        p.ErrorDataReceived += write;
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        if (wait) p.WaitForExit();
        return p;
    }

    static void WaitFor(string url)
    {
        for (int i = 0; ; i++)
        {
            try { using (new WebClient().OpenRead(url)) return; }
            catch (WebException) when (i < 120) { Thread.Sleep(500); }
        }
    }

    public void Dispose()
    {
        foreach (var p in m_Hosts)
        {
            try { p.Kill(); } catch (InvalidOperationException) { }
            p.Dispose();
        }
    }
}

/// <summary>One browser: its cookies, and GET and form POST (hidden fields carried over) without following redirects.</summary>
public sealed class Browser
{
    readonly PortalSite m_Site;
    public readonly CookieContainer Cookies = new CookieContainer();
    public HttpStatusCode Status;
    public string Location;
    public string Html;

    public Browser(PortalSite site) { m_Site = site; }

    /// <summary>A browser signed in through login.aspx as the site's administrator (or the user given).</summary>
    public static Browser SignedIn(PortalSite site, string user = null, string password = null)
    {
        var browser = new Browser(site);
        browser.Get("login.aspx");
        browser.Post("login.aspx", new Dictionary<string, string>
        {
            { "txtUserName", user ?? PortalSite.Admin }, { "txtPassword", password ?? site.Password },
            { "rblLoginOptions", "1" }, { "btnLogin", "Login" }
        });
        return browser;
    }

    public string Get(string page) { return Send(page, null); }

    /// <summary>Calls a page method (page.aspx/Method) as the pages' script does: a JSON body, the JSON answer.</summary>
    public string PostJson(string method, string json) { return Send(method, json, "application/json; charset=utf-8"); }

    /// <summary>Posts the form of the page last read back to <paramref name="page"/>: its hidden and filled fields, then <paramref name="fields"/>.</summary>
    public string Post(string page, IDictionary<string, string> fields)
    {
        var body = new StringBuilder();
        foreach (var pair in Form(fields))
            body.Append(body.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(pair.Key)).Append('=').Append(HttpUtility.UrlEncode(pair.Value));
        return Send(page, body.ToString());
    }

    /// <summary>As <see cref="Post"/>, as multipart/form-data with one uploaded (text) file.</summary>
    public string PostFile(string page, IDictionary<string, string> fields, string fileField, string fileName, string content)
    {
        string boundary = "----" + Guid.NewGuid().ToString("N"), part = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"";
        var body = new StringBuilder();
        foreach (var pair in Form(fields))
            body.Append(part).Append(pair.Key).Append("\"\r\n\r\n").Append(pair.Value).Append("\r\n");
        body.Append(part).Append(fileField).Append("\"; filename=\"").Append(fileName).Append("\"\r\nContent-Type: text/xml\r\n\r\n").Append(content).Append("\r\n--" + boundary + "--\r\n");
        return Send(page, body.ToString(), "multipart/form-data; boundary=" + boundary);
    }

    /// <summary>The form of the page last read: its hidden and filled fields, then <paramref name="fields"/>.</summary>
    Dictionary<string, string> Form(IDictionary<string, string> fields)
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html ?? "", "<input[^>]*>"))
        {
            string tag = input.Value;
            var name = Regex.Match(tag, "name=\"([^\"]*)\"");
            var type = Regex.Match(tag, "type=\"([^\"]*)\"");
            if (!name.Success || (type.Success && Regex.IsMatch(type.Groups[1].Value, "^(submit|button|image|checkbox|radio|file)$"))) continue;
            var value = Regex.Match(tag, "value=\"([^\"]*)\"");
            form[HttpUtility.HtmlDecode(name.Groups[1].Value)] = value.Success ? HttpUtility.HtmlDecode(value.Groups[1].Value) : "";
        }
        foreach (var pair in fields) form[pair.Key] = pair.Value;
        return form;
    }

    /// <summary>Form fields given as name, value, …; each name not starting with "__" gets the prefix.</summary>
    public static Dictionary<string, string> Fields(string prefix, params string[] pairs)
    {
        var d = new Dictionary<string, string>();
        for (int i = 0; i < pairs.Length; i += 2)
            d[pairs[i].StartsWith("__") ? pairs[i] : prefix + pairs[i]] = pairs[i + 1];
        return d;
    }

    /// <summary>Content-page fields: "txtX" → "ctl00$cpmain$txtX".</summary>
    public static Dictionary<string, string> Main(params string[] pairs) { return Fields("ctl00$cpmain$", pairs); }

    /// <summary>The name (UniqueID) of the control with id <paramref name="id"/> in the grid row that shows <paramref name="text"/>.</summary>
    public static string InRow(string html, string text, string id)
    {
        string row = Regex.Matches(html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(m => m.Value.Contains(text) && m.Value.Contains(id)).Value;
        return Regex.Match(row, "[\\w$]*\\$" + id + "\\b").Value;
    }

    string Send(string page, string body, string type = "application/x-www-form-urlencoded")
    {
        var request = (HttpWebRequest)WebRequest.Create(page.StartsWith("http") ? page : m_Site.BaseUrl + page);
        request.AllowAutoRedirect = false;
        request.CookieContainer = Cookies;
        request.UserAgent = "Mozilla/5.0 (X11; Linux x86_64; rv:120.0) Gecko/20100101 Firefox/120.0";
        request.Timeout = 120000;
        if (body != null)
        {
            request.Method = "POST";
            request.ContentType = type;
            byte[] data = Encoding.UTF8.GetBytes(body);
            using (var stream = request.GetRequestStream()) stream.Write(data, 0, data.Length);
        }
        HttpWebResponse response;
        try { response = (HttpWebResponse)request.GetResponse(); }
        catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
        using (response)
        using (var reader = new StreamReader(response.GetResponseStream()))
        {
            Status = response.StatusCode;
            Location = response.Headers["Location"];
            Html = reader.ReadToEnd();
        }
        return Html;
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<PortalSite> { }
