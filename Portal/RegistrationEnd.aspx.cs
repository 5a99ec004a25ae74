/*
 * Shows the end-of-registration page to visitors without requiring a login. On first load only, it
 * fills the title, heading and login link from resource terms. An OpCode of 1 shows the success
 * text; any other value, or none, shows the failure title and hides the content.
 */
using System;
using System.Web.Security;
using System.Security.Principal;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System;
using System.Data.SqlClient;

public class RegistrationEnd : CxPortalPage
{
    protected HtmlGenericControl lblPageTitle;
    protected HtmlGenericControl HtmlDiv;
    protected HtmlGenericControl TitleDiv;
    protected HtmlGenericControl ContentDiv;
    protected HyperLink LoginLink;

    public int OpCode
    {
        get
        {
            if(this.Request.QueryString["OpCode"] == null)
            { 
                return 0;
            }
            // A non-numeric OpCode makes int.Parse throw, so the page fails instead of falling
            // back to 0.
            return int.Parse(this.Request.QueryString["OpCode"]);
        }
    }
    #region Methods
    public void BindPage()
    {
        //Display the registration successful page with the appropriate message
        TitleDiv.InnerHtml = GetTermFromResource("REGISTRATIONENDTITLE");
        lblPageTitle.InnerText = GetTermFromResource("REGISTRATION_COMPLETE");
        LoginLink.Text = GetTermFromResource("LOGIN_PAGE");
        if (OpCode == 1)
            ContentDiv.InnerHtml = GetTermFromResource("REGISTRATIONENDSUCCESS");
        else
        {
            // Overwrites the title set above.
            TitleDiv.InnerHtml = GetTermFromResource("REGISTRATIONENDFAIL");
            ContentDiv.Visible = false;
        }
    }
    #endregion

    #region EventHandlers
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            BindPage();
        }
    }
    #endregion
    #region Overrides
    protected override void OnInit(EventArgs e)
    {
        // Cleared before base.OnInit runs, so the value is already set during base initialization.
        RequireAuthentication = false;
        base.OnInit(e);
    }
    #endregion
}
