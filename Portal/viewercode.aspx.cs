/*
 * Serves a code-viewer page. Two static web methods, callable from client script, return the file
 * names for a scan path and the source text of a file. Each returns null when the session holds no
 * "cxSessionId". Page_Load hides the form and shows ProjectData's error text when that data
 * reports failure.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.Services;

public partial class ViewerCode : CxViewerBasePage
{
    protected RadScriptManager scriptMng;
    protected RadAjaxLoadingPanel pnlLoading;
    protected RadTabStrip codeTabs;
    protected HtmlForm form1;
    protected HtmlGenericControl diverror;

    /// <summary>
    /// Hides the inherited member to give a typed view of the current context's profile.
    /// </summary>
    new protected System.Web.Profile.DefaultProfile Profile 
    { 
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    new protected global_asax ApplicationInstance
    {
        get { return (global_asax)Context.ApplicationInstance; }
    }

    [WebMethod]
    public static string[] GetFilesNames(long i_ScanID, long i_PathID)
    {
        if (HttpContext.Current.Session["cxSessionId"] == null)
        {
            return null;
        }

        string[] ret = null;
        try
        {
            CxViewerHelper helper = new CxViewerHelper();
            ret = helper.GetFileNamesForPath(i_ScanID, i_PathID);
        }
        catch (Exception ex)
        {
            // The exception is logged and swallowed, so the caller gets null, the same as an
            // unauthenticated call.
            CxLogger.LogError(ex);
        }
        return ret;
    }

    [WebMethod]
    public static string GetFileSource(long i_ScanID, string i_FileName)
    {
        if (HttpContext.Current.Session["cxSessionId"] == null)
        {
            return null;
        }

        // There is no try/catch here, so helper exceptions reach the web-method caller.
        CxViewerHelper helper = new CxViewerHelper();
        return helper.GetSource(i_ScanID, i_FileName);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs only on the first request, not on postbacks.
        if (!IsPostBack && !ProjectData.IsSuccesfull)
        {
            form1.Visible = false;

            diverror.InnerText = ProjectData.ErrorMessage;
        }
    }
}
