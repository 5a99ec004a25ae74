using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using PriroRia;
using Xunit;

/// <summary>
/// The backend stand-in (stubs/Backend) of a <see cref="PortalSite"/>: a fresh database, its first administrator made by
/// CreateAdmin; the portal's CxDataGate in the test's own process is pointed at it.
/// </summary>
public sealed class BackendFixture : IDisposable
{
    readonly PortalSite m_Site = new PortalSite();
    public readonly string Url;

    public BackendFixture()
    {
        Url = m_Site.BackendUrl + "CxWebService.asmx";
        try
        {
            // The first SOAP call reads the serializer and network settings: made outside a portal request. A request's
            // own configuration reads go to the web application at .appPath (the test's bin folder).
            new CxPortalWebService { Url = Url }.Logout("");
        }
        catch
        {
            Dispose();
            throw;
        }
        AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
        AppDomain.CurrentDomain.SetData(".appVPath", "/");
    }

    public void Dispose()
    {
        m_Site.Dispose();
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

    public TestPage AsAdmin() { return Request(PortalSite.Admin, m_Site.Password); }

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
