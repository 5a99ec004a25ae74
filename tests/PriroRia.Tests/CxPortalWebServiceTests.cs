/*
 * Exercises the CxPortalWebService proxy's Login call end to end over HTTP on the loopback
 * address. The constructor reserves a free port, starts an HttpListener on it and points the
 * proxy's Url there. A background thread then runs Serve, which answers each request with a
 * LoginResponse built from the request's own User and lcid values. Serve also records the
 * SOAPAction header in m_Action for the test to check.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using PriroRia;
using Xunit;

// The proxy against a SOAP service on 127.0.0.1: the test's own listener answers the Login operation
// with an envelope built from the request it received.
public class CxPortalWebServiceTests : IDisposable
{
    static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", B = "http://Belvelio.com/";
    readonly HttpListener m_Listener = new HttpListener();
    readonly CxPortalWebService m_Proxy = new CxPortalWebService();
    string m_Action;

    public CxPortalWebServiceTests()
    {
        // Binding a TcpListener to port 0 lets the OS pick a free port, and the listener is
        // stopped again so the HttpListener can take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        m_Listener.Start();
        m_Proxy.Url = "http://127.0.0.1:" + port + "/CxWebService.asmx";
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (m_Listener.IsListening)
        {
            HttpListenerContext ctx;
            // GetContext throws once Dispose closes the listener, and the catch then ends the
            // thread.
            try { ctx = m_Listener.GetContext(); } catch { return; }
            m_Action = ctx.Request.Headers["SOAPAction"].Trim('"');
            XElement op = XDocument.Load(ctx.Request.InputStream).Descendants(Soap + "Body").Single().Elements().Single();
            // Reads the text of the first element with that name, in the B namespace, found
            // anywhere under the operation element.
            string v(string name) => op.Descendants(B + name).First().Value;
            var body = new XElement(B + "LoginResponse", new XElement(B + "LoginResult",
                new XElement(B + "IsSuccesfull", true), new XElement(B + "SessionId", v("User") + "-" + v("lcid")),
                new XElement(B + "FirstName", v("User").ToUpper()), new XElement(B + "IsAllowedToManageServer", true)));
            byte[] answer = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body)).ToString());
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(answer, 0, answer.Length);
            ctx.Response.Close();
        }
    }

    public void Dispose() { m_Listener.Close(); m_Proxy.Dispose(); }

    [Fact]
    public void LoginSendsCredentialsAndReadsLoginData()
    {
        CxWSResponseLoginData login = m_Proxy.Login(new Credentials { User = "admin", Pass = "pw" }, 1033);

        Assert.Equal("http://Belvelio.com/Login", m_Action);
        Assert.True(login.IsSuccesfull);
        // SessionId is User plus "-" plus lcid, so "admin" and 1033 give "admin-1033".
        Assert.Equal("admin-1033", login.SessionId);
        Assert.Equal("ADMIN", login.FirstName);
        Assert.True(login.IsAllowedToManageServer);
        // The response omits IsAllowedToManageUsers, so this checks that the proxy leaves an
        // absent field false.
        Assert.False(login.IsAllowedToManageUsers);
    }
}
