using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class global_asax : System.Web.HttpApplication
{
    void Application_Start(object sender, EventArgs e)
    {
        // Code that runs on application startup
        CxLogger.LogError(string.Format("-----CxWebClient {0} is starting-------", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version));

        // start caching
        CxPortalCacheManager.Default.InitCache();
    }

    void Application_End(object sender, EventArgs e)
    {
        //  Code that runs on application shutdown
        CxLogger.LogError("-----CxWebClient had shut down -------");
    }

    void Application_Error(object sender, EventArgs e)
    {
        // Code that runs when an unhandled error occurs
        Exception exc = Server.GetLastError();

        // HttpContext.Current is read here because the failing request's URL is logged before the
        // exception itself.
        CxLogger.LogError(string.Format("Unhandled Exception Application_Error in {0}", HttpContext.Current.Request.Url));
        CxLogger.LogError(exc);
    }

    void Session_Start(object sender, EventArgs e)
    {
        // Code that runs when a new session is started

    }

    void Session_End(object sender, EventArgs e)
    {
        // Code that runs when a session ends. 
        // Note: The Session_End event is raised only when the sessionstate mode
        // is set to InProc in the Web.config file. If session mode is set to StateServer 
        // or SQLServer, the event is not raised.

        try
        {
            // Sessions that never stored a backend id have nothing to sign out.
            if (Session["cxSessionId"] != null)
            {
                CxDataGate cx = new CxDataGate();
                // The cast assumes the stored value is a string; any failure here, including a
                // logout call that throws, is swallowed so session teardown always completes.
                cx.Logout((string)Session["cxSessionId"]);
            }
        }
        catch { }
    }
}
