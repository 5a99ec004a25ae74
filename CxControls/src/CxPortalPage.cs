/*
 * Base page for the portal, which handles culture, the login check, data access setup and error
 * routing. OnInit sets the thread culture from the user, then the CxLang cookie, then the portal
 * default. It then ends the request with a script redirect to login when authentication is
 * required and no portal session exists. Otherwise it adds a Refresh header for session expiry,
 * creates the data gate, and calls the customInitPage and bindlabels hooks in that order. The data
 * gate is disposed on unload. Session state holds the user under its type name and the session ID
 * under "cxSessionId".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Globalization;
using System.Threading;


public class CxPortalPage : System.Web.UI.Page
{
    #region consts

    protected const bool k_AddScriptTags = true;

    #endregion consts

    #region fields

    /// <summary>
    /// Created in initialize during OnInit and disposed in OnUnload, so it is usable only between
    /// those two events.
    /// </summary>
    protected CxDataGate m_DataGate;
    /// <summary>
    /// Stays null when no session ID exists at init time, for example on pages that turn off
    /// RequireAuthentication.
    /// </summary>
    protected CxStaticDataManager m_StaticDataManager;

    #endregion fields

    #region properties

    /// <summary>
    /// Keyed by the type's full name; the getter yields null when the stored object is not a
    /// CxPortalUser.
    /// </summary>
    public CxPortalUser PortalUser
    {
        get
        {
            return HttpContext.Current.Session[typeof(CxPortalUser).ToString()] as CxPortalUser;
        }
        set
        {
            HttpContext.Current.Session[typeof(CxPortalUser).ToString()] = value;
        }
    }

    /// <summary>
    /// Null when there is no session state or no "cxSessionId" entry; OnInit treats null or empty
    /// as not logged in.
    /// </summary>
    public string ApplicationSessionID
    {
        get
        {
                if (HttpContext.Current.Session != null && HttpContext.Current.Session["cxSessionId"] != null)
                {
                    return HttpContext.Current.Session["cxSessionId"].ToString();
                }
                else
                {
                    return null;
                }
        }
        set 
        {
            HttpContext.Current.Session["cxSessionId"] = value;
        }
    }

    /// <summary>
    /// Defaults to true. A subclass must set it to false before OnInit runs to skip both the login
    /// redirect and the Refresh header.
    /// </summary>
    public bool RequireAuthentication
    {
        get { return this.m_RequireAuthentication; }
        set { this.m_RequireAuthentication = value; }
    }

    //get the user language from Portal (DB)
    private CultureInfo m_PageCulture
    {
        // Recomputed on every read, in this precedence: user culture, then the CxLang cookie, then
        // the default. The cookie must hold a numeric LCID, for example "1033" gives en-US. A
        // parse or culture error falls back to the default.
        get
        {
            CultureInfo result = CxPortalResourceManager.Instance.PortalDefaultCulture;
            
            if (this.PortalUser != null && this.PortalUser.UserCulture != null)
            {
                result = this.PortalUser.UserCulture;
            }
            else if (Request.Cookies != null && Request.Cookies["CxLang"] != null)
            {
                try
                {
                    int lcid = int.Parse(HttpUtility.HtmlDecode(Request.Cookies["CxLang"].Value));
                    result = new CultureInfo(lcid);
                }
                catch
                {
                    result = CxPortalResourceManager.Instance.PortalDefaultCulture;
                }
            }
            else
            {
                result = CxPortalResourceManager.Instance.PortalDefaultCulture;
            }

            return result;
        }
    }
    public CultureInfo PageCulture
    {
        get { return this.m_PageCulture; }
    }

    #endregion properties

    #region members

    private String m_SessionID = String.Empty;
    private bool m_RequireAuthentication = true;

    #endregion members

    #region methods

    /// <summary>
    /// Uses the page culture rather than the resource manager's own CurrentCulture, though both
    /// follow the same precedence.
    /// </summary>
    public string GetTermFromResource(string i_Term)
    {
        return CxPortalResourceManager.Instance.GetTermFromResource(i_Term, this.m_PageCulture);
    }

    /// <summary>
    /// Backslashes are doubled first, so the backslashes added for quotes and newlines are not
    /// doubled again. CR is dropped, LF becomes \n, and quotes are escaped, so the text fits in a
    /// single-quoted JavaScript literal. For example, a'b CR LF c becomes a\'b\nc.
    /// </summary>
    public void ShowClientError(string i_Message2Show, string i_Message2Log)
    {
        // Log error
        if (!string.IsNullOrEmpty(i_Message2Log))
        {
            CxLogger.LogError(i_Message2Log);
        }

        // Show message
        string message = i_Message2Show.Replace("\\", "\\\\").Replace(Convert.ToString('\r'), string.Empty).Replace(Convert.ToString('\n'), "\\n").Replace("'","\\'");
        // A fresh GUID key on each call keeps repeated messages from replacing one another. The
        // script waits for the client application load and borrows openInfo from the top frame
        // when it exists.
        ScriptManager.RegisterStartupScript(this, this.GetType(), Guid.NewGuid().ToString(), String.Format("Sys.Application.add_load(function(){{if(top && top.openInfo)openInfo=top.openInfo; openInfo('{0}', null);}});", message), true);
    }

    /// <summary>
    /// An empty log message skips logging, so the text is only shown.
    /// </summary>
    public void ShowInfoMessage(string i_Message2Show)
    {
        ShowClientError(i_Message2Show, string.Empty);
    }
    
    /// <summary>
    /// This method will be called from CxPortalPage.OnInit in order to perform page specific operations
    /// </summary>
    protected virtual void customInitPage()
    {
        // default behavior: do nothing
    }

    /// <summary>
    /// This method will be called from CxPortalPage.OnInit in order to bind page labels
    /// </summary>
    protected virtual void bindlabels()
    {
        // default behavior: do nothing
    }

    #endregion methods

    #region overriden methods

    /// <summary>
    /// Logs the last server error and keeps it in session under "SESSION_ERROR_KEY" before
    /// redirecting. Pages whose type name starts with "ASP.pop" instead write a script that sends
    /// the parent frame to error.aspx. Exceptions in both the logging part and the redirect part
    /// are swallowed.
    /// </summary>
    protected override void OnError(EventArgs e)
    {
        try
        {
            // Log error
            Exception lastErr = Server.GetLastError();
            CxLogger.LogError(lastErr);
            Session["SESSION_ERROR_KEY"] = lastErr;
            base.OnError(e);
        }
        catch
        {
        }
        finally
        {
            try
            {
                if (this.ToString().StartsWith("ASP.pop", StringComparison.OrdinalIgnoreCase))
                {
                    // popup page
                    Response.Write("<script type=\"text/javascript\">parent.location.href='error.aspx';</script>");
                    Response.End();
                }
                else
                {
                    Response.Redirect("error.aspx", true);
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// The data gate is null if OnInit ended before initialize ran.
    /// </summary>
    protected override void OnUnload(EventArgs e)
    {
        if (this.m_DataGate != null)
        {
            this.m_DataGate.Dispose();
        }
        base.OnUnload(e);
    }

    protected override void OnInit(EventArgs e)
    {
        // The culture is set first so that everything after it, including labels bound in
        // bindlabels, uses it.
        Thread.CurrentThread.CurrentCulture = this.m_PageCulture;
        // for downloaded txt report, need to pass account specific format for Date, Time and Numbers Formatting.
        Thread.CurrentThread.CurrentUICulture = this.m_PageCulture;
        this.Culture = Thread.CurrentThread.CurrentCulture.ToString();
        this.UICulture = Thread.CurrentThread.CurrentUICulture.ToString();


        // With no portal session, the top frame goes to login and the request ends: the
        // ThreadAbortException that Response.End throws goes on, other errors are absorbed.
        if (this.RequireAuthentication && string.IsNullOrEmpty(this.ApplicationSessionID))
        {
            try
            {
                // Popup pages go to Login.aspx without a return address. Other pages get a login
                // URL from CxReturnUrl, which caches the current page so login can send the user
                // back to it.
                if (this.ToString().StartsWith("ASP.pop"))
                {
                    Response.Write("<script type=\"text/javascript\">top.location.href='Login.aspx';</script>");
                }
                else
                {
                    Response.Write(String.Format("<script type=\"text/javascript\">top.location.href='{0}';</script>", CxReturnUrl.Instance.GenerateUrl()));
                }

                Response.End();
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch
            {
            }
        }

        // The hooks run after initialize so that overrides can use m_DataGate and
        // m_StaticDataManager.
        addSessionExpirationRedirect();

        this.initialize();

        this.customInitPage();

        this.bindlabels();

        base.OnInit(e);
    }

    private void addSessionExpirationRedirect()
    {
        if (this.RequireAuthentication)
        {
            string url = Request.Url.GetLeftPart(UriPartial.Path);           
            string specificpage = this.Page.AppRelativeVirtualPath.Substring(this.Page.AppRelativeVirtualPath.IndexOf("/") + 1);            
            string loginPage = url.Replace(specificpage, "Login.aspx?logout=true");
            Response.AppendHeader("Refresh", CxPortalHttpSanitizer.Instance.SanitizeResponseSplitting(String.Format("{0};URL={1}", (this.Session.Timeout*60), loginPage)));
        }

    }

    #endregion overriden methods

    #region helpers

    /// <summary>
    /// The static data manager needs a session ID, so it is created only when one exists.
    /// </summary>
    private void initialize()
    {
        this.m_DataGate = new CxDataGate();

        if (!string.IsNullOrEmpty(this.ApplicationSessionID))
        {
            this.m_StaticDataManager = new CxStaticDataManager(this.m_DataGate, this.ApplicationSessionID);
        }
    }

    #endregion helpers

}
