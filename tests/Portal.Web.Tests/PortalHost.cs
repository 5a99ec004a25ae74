using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>The web root Portal/ served by stubs/WebHost on a free 127.0.0.1 port, as a child process.</summary>
public sealed class PortalHost : IDisposable
{
    readonly Process m_Host;
    public string BaseUrl { get; }

    public PortalHost()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "Portal", "web.config"))) dir = Path.GetDirectoryName(dir);
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebHost.exe");
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        bool mono = Type.GetType("Mono.Runtime") != null;
        var start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + "\"" + Path.Combine(dir, "Portal") + "\" / " + port)
        {
            UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
        };
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        m_Host = Process.Start(start);
        m_Host.OutputDataReceived += (s, e) => { };
        m_Host.ErrorDataReceived += (s, e) => { };
        m_Host.BeginOutputReadLine();
        m_Host.BeginErrorReadLine();
        BaseUrl = "http://127.0.0.1:" + port + "/";
        for (int i = 0; i < 120; i++)
        {
            try { Get("keepalive.aspx", new CookieContainer()); return; }
            catch (WebException) { Thread.Sleep(500); }
        }
        throw new InvalidOperationException("the portal did not start at " + BaseUrl);
    }

    /// <summary>GET without following redirects; returns the status and the body.</summary>
    public Tuple<HttpStatusCode, string, string> Get(string page, CookieContainer cookies)
    {
        var request = (HttpWebRequest)WebRequest.Create(BaseUrl + page);
        request.AllowAutoRedirect = false;
        request.CookieContainer = cookies;
        request.UserAgent = "Mozilla/5.0 (X11; Linux x86_64; rv:120.0) Gecko/20100101 Firefox/120.0";
        request.Timeout = 120000;
        HttpWebResponse response;
        try { response = (HttpWebResponse)request.GetResponse(); }
        catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
        using (response)
        using (var reader = new StreamReader(response.GetResponseStream()))
            return Tuple.Create(response.StatusCode, reader.ReadToEnd(), response.Headers["Location"]);
    }

    public void Dispose()
    {
        try { m_Host.Kill(); } catch (InvalidOperationException) { }
        m_Host.Dispose();
    }
}

[CollectionDefinition("portal")]
public class PortalCollection : ICollectionFixture<PortalHost> { }
