using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using PriroRia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The backend stand-in (stubs/Backend) on a fresh database in a temp folder, its first administrator made by
/// CreateAdmin, served by WebHost on a free 127.0.0.1 port; the portal's CxDataGate is pointed at it.
/// </summary>
public sealed class BackendFixture : IDisposable
{
    public const string Admin = "admin";
    public readonly string Password = Guid.NewGuid().ToString("N");
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "backend-" + Guid.NewGuid().ToString("N"));
    readonly Process m_Host;
    public readonly string Url;

    public BackendFixture()
    {
        string bin = AppDomain.CurrentDomain.BaseDirectory, source = bin;
        while (!File.Exists(Path.Combine(source, "stubs/Backend/CxWebService.asmx")))
            source = Path.GetDirectoryName(source);
        source = Path.Combine(source, "stubs/Backend");
        Directory.CreateDirectory(Path.Combine(Folder, "bin/sql"));
        foreach (string file in new[] { "CxWebService.asmx", "web.config" })
            File.Copy(Path.Combine(source, file), Path.Combine(Folder, file));
        foreach (string file in Directory.GetFiles(Path.Combine(source, "bin"), "*", SearchOption.AllDirectories))
            File.Copy(file, Path.Combine(Folder, file.Substring(source.Length + 1)), true);
        Assert.Equal(0, Run(Path.Combine(bin, "CreateAdmin.exe"), Folder, Admin, Password).ExitCode);

        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        m_Host = Run(Path.Combine(bin, "WebHost.exe"), Folder, "/Cx", port.ToString(), false);
        Url = "http://127.0.0.1:" + port + "/Cx/CxWebService.asmx";
        try
        {
            for (int i = 0; ; i++)
            {
                try { using (new WebClient().OpenRead(Url + "?WSDL")) break; }
                catch (WebException) when (i < 60) { Thread.Sleep(500); }
            }
            // The first SOAP call reads the serializer and network settings: made outside a portal request. A request's
            // own configuration reads go to the web application at .appPath (the test's bin folder).
            new CxPortalWebService { Url = Url }.Logout("");
        }
        catch
        {
            Dispose();
            throw;
        }
        AppDomain.CurrentDomain.SetData(".appPath", bin);
        AppDomain.CurrentDomain.SetData(".appVPath", "/");
    }

    static Process Run(string exe, string a, string b, string c, bool wait = true)
    {
        var p = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\"", exe, a, b, c))
            { UseShellExecute = false, RedirectStandardOutput = true });
        if (wait)
            p.WaitForExit();
        return p;
    }

    public void Dispose()
    {
        m_Host.Kill();
        m_Host.WaitForExit();
        Directory.Delete(Folder, true);
    }

    /// <summary>A portal request with its own session; when a user is given, signed in and run by a CxPortalPage.</summary>
    public TestPage Request(string user = null, string password = null)
    {
        HttpContext.Current = null;
        var page = new TestPage();
        Point(page.Gate);
        var context = new HttpContext(new HttpRequest("t.aspx", "http://127.0.0.1/t.aspx", ""), new HttpResponse(TextWriter.Null));
        SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
            new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        HttpContext.Current = context;
        if (user != null)
        {
            CxWSResponseLoginData login = page.Gate.Login(new Credentials { User = user, Pass = password });
            Assert.True(login.IsSuccesfull, login.ErrorMessage);
            page.ApplicationSessionID = login.SessionId;
            page.PortalUser = new CxPortalUser(login, user, password);
            // The handler a signed-in request runs (CxDataGate signs in again for it).
            context.Handler = page;
        }
        return page;
    }

    public TestPage AsAdmin() { return Request(Admin, Password); }

    /// <summary>Points the data gate's proxy at the stand-in: its port is chosen at run time, after the portal's URL setting.</summary>
    public void Point(CxDataGate gate)
    {
        ((CxPortalWebService)typeof(CxDataGate).GetField("m_CxWebService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gate)).Url = Url;
    }
}

public class TestPage : CxPortalPage
{
    public readonly CxDataGate Gate = new CxDataGate();
    public string Sid { get { return ApplicationSessionID; } }
}

[CollectionDefinition("backend")]
public class BackendCollection : ICollectionFixture<BackendFixture> { }
