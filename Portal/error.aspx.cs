/*
 * Renders an error page that needs no login: the title comes from a resource term, and the message
 * comes from an exception stored in session or else the server's last error.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class Error : CxPortalPage
{
    protected HtmlGenericControl lblPageTitle;
    protected Label LabelText;

    protected override void OnInit(EventArgs e)
    {
        RequireAuthentication = false;
        base.OnInit(e);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            
            lblPageTitle.InnerText = GetTermFromResource("APPLICATION_ERROR");
            if (Session["SESSION_ERROR_KEY"] != null && Session["SESSION_ERROR_KEY"] is Exception)
            {
                // Request-validation failures show a generic resource term rather than their own
                // message.
                if (Session["SESSION_ERROR_KEY"] is HttpRequestValidationException)
                {
                    LabelText.Text = GetTermFromResource("GENERAL_ERROR");
                }
                else
                {
                    LabelText.Text = HttpUtility.HtmlEncode(((Exception)Session["SESSION_ERROR_KEY"]).Message);
                }
            }
            else
            {
                // If there is no last error, reading Message throws, and the catch shows fixed
                // text.
                LabelText.Text = HttpUtility.HtmlEncode(Server.GetLastError().Message);
            }
        }
        catch
        {
            LabelText.Text = "Unknown error occurred. ";
        }
        finally
        {
            // Cleared even on failure, so a later visit does not show a stale exception.
            Session["SESSION_ERROR_KEY"] = null;
        }
    }
}
