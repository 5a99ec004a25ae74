/*
 * Dialog page that collects a user name and password for source access and reports success to the
 * opening window by script. On first load it fills the user name from a cookie and, when op is 2,
 * asks the data gate for the team's source control actions; if that fails, the form is hidden and
 * only an error and a close button remain. On OK the credentials go into session state, the user
 * name is saved as a long-lived cookie, and the credentials are checked through the data gate. A
 * failed check shows the encoded error and keeps the dialog open; success registers a call to the
 * client function Return2Caller with the op value.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

using PriroRia;

  	/// <summary>
  	/// Session state is required because the OK handler writes the entered credentials into
  	/// Session.
  	/// </summary>
  	public class popCredentialsDialog : CxPortalPage, System.Web.SessionState.IRequiresSessionState
	{
		protected ScriptManager PageScriptManager;
		protected RadFormDecorator PageFormDecorator;
		protected TextBox PathTextBox;
		protected Label TitleLabel;
		protected HtmlGenericControl ErrorDiv;
		protected Label UserNameLabel;
		protected TextBox UserNameTextBox;
		protected RequiredFieldValidator UserNameTextBoxRequiredFieldValidator;
		protected Label PasswordLabel;
		protected TextBox PasswordTextBox;
		protected RequiredFieldValidator rqfPwd;
		protected RadButton OkButton;
		protected RadButton CancelButton;
		protected RadAjaxPanel PageAjaxPanel;
		protected Image LoadingImage;
		protected RadAjaxLoadingPanel PageLoadingPanel;
		protected HtmlGenericControl Container;
		protected HtmlForm form1;

		/// <summary>
		/// The "as" cast gives null rather than throwing when the context profile is of another
		/// type.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
            {
                get { return Context.Profile as System.Web.Profile.DefaultProfile; }
            }

		protected global_asax ApplicationInstance
            {
                get { return Context.ApplicationInstance as global_asax; }
            }
		
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps postbacks from refilling the user name from
            // the cookie.
            if (!Page.IsPostBack ) BindPage();
        }

        /// <summary>
        /// Sets every caption and validator message from resource terms by key.
        /// </summary>
        protected override void bindlabels()
        {
            PasswordLabel.Text = base.GetTermFromResource("PASSWORD");
            UserNameTextBoxRequiredFieldValidator.ErrorMessage = base.GetTermFromResource("REQUIRED_FIELD");
            rqfPwd.ErrorMessage = base.GetTermFromResource("REQUIRED_FIELD");
            UserNameLabel.Text = base.GetTermFromResource("USERNAME");
            OkButton.Text = base.GetTermFromResource("OK");
            CancelButton.Text = base.GetTermFromResource("CANCEL");
            TitleLabel.Text = base.GetTermFromResource("SOURCECODELOGIN");
        }

        private void BindPage()
        {
            String strOp = Request.QueryString["op"];
            String TeamId = Request.QueryString["TeamId"];

            // A failed cookie read is swallowed, leaving the user name field empty.
            try
            {
                //Read the user name cookie if exists
                if (Request.Cookies["cxNetworkUserName"] != null)
                    UserNameTextBox.Text = Request.Cookies["cxNetworkUserName"].Value;
            }
            catch { }

            if (strOp == "2")
            {
                // A failed response here means the dialog cannot be used, so the credential fields
                // are hidden below.
                CxWSResponseSourceActionList r = m_DataGate.GetSourceControlActionList(ApplicationSessionID, TeamId);
                if (!r.IsSuccesfull)
                {
                    GetTermFromResource("NOSOURCEPULLINGACTIONS");

                    ErrorDiv.InnerHtml = GetTermFromResource("NOSOURCEPULLINGACTIONS");
                    CancelButton.Visible = false;
                    UserNameLabel.Visible = false;
                    UserNameTextBox.Visible = false;
                    PasswordLabel.Visible = false;
                    PasswordTextBox.Visible = false;

                    // OK no longer posts back or validates; clicking it runs the client function
                    // Cancel, so it only closes the dialog.
                    OkButton.AutoPostBack = false;
                    OkButton.OnClientClicking = "Cancel";
                    OkButton.CausesValidation = false;
                }
            }
        }
        
        protected void LoginButton_Click(object sender, EventArgs e)
        {
            String strOp = Request.QueryString["op"];
            String strTeamId = Request.QueryString["TeamId"];

            Session["cxUserName"] = UserNameTextBox.Text;
            Session["cxPassword"] = PasswordTextBox.Text;


            //Store the credentials
            Credentials Creds = new Credentials();
            Creds.User = Session["cxUserName"].ToString();
            Creds.Pass = Session["cxPassword"].ToString();

            //Store the new username as a persistent cookie
            if (Request.Browser.Cookies)
            {
                try
                {
                    System.Web.HttpCookie cxNetworkUserName;
                    cxNetworkUserName = new System.Web.HttpCookie("cxNetworkUserName", UserNameTextBox.Text);
                    // The ten-year expiry makes the cookie persistent so BindPage can prefill the
                    // name on later visits; only the user name is written.
                    cxNetworkUserName.Expires = DateTime.Now.AddYears(10);
                    Response.Cookies.Add(cxNetworkUserName);
                }
                catch (Exception) { }
            }


            //Do nothing if the user suplied an invalid Shared Path or credentials  
            if (strOp == "1")
            {
                // An empty path is passed, so the call tests the credentials; on failure the early
                // return skips the success script.
                CxWSResponseFileSystemLayer r = m_DataGate.GetSharedFileSystemLayer(ApplicationSessionID, string.Empty, Creds);
                if (!r.IsSuccesfull)
                {
                    // The message is HTML-encoded because it is written as raw InnerHtml.
                    ErrorDiv.InnerHtml = HttpUtility.HtmlEncode(r.ErrorMessage);
                    return;
                }
            }
            else
            {
                CxWSResponseFileSystemLayer r = m_DataGate.GetSharedFileSystemLayer(ApplicationSessionID, string.Empty, Creds);
                if (!r.IsSuccesfull)
                {
                    ErrorDiv.InnerHtml = HttpUtility.HtmlEncode(r.ErrorMessage);
                    return;
                }
            }

            // Only an all-digit op reaches the script: op=1 gives Return2Caller(1), while a
            // missing op or one such as 1x gives Return2Caller().
            String strOpScript = (strOp != null && strOp.All(char.IsDigit)) ? strOp : string.Empty;
            ScriptManager.RegisterClientScriptBlock(this, GetType(), "_Return2Caller", string.Format("Return2Caller({0})", strOpScript), true);
        } 
        
	}
