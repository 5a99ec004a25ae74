/*
 * Signs a user in to the portal with either the Windows identity of the request (SSO) or a
 * username and password for a chosen domain, then redirects on success. On the first request
 * Page_Load may end the previous session, fills the domain combo and then applies the saved option
 * and domain cookies; the combo must be filled first, because a saved domain is applied only if it
 * matches an existing item. A valid login click goes to ssoLogin or appLogin, and both pass
 * credentials to portalLogin. On success portalLogin stores the session ID and PortalUser, writes
 * the preference cookies and redirects; on failure it shows an error.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using PriroRia;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.Security;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using Telerik.Web.UI;

public partial class LoginNew : CxPortalPage, System.Web.SessionState.IRequiresSessionState
{
    #region Consts, Enums, Properties
    /// <summary>
    /// Value of the first domain combo item. When the selected domain equals it (case-insensitive),
    /// the username is sent with no domain prefix and must contain "@".
    /// </summary>
    protected const string k_BelvelioUsersDomain = "APPLICATION_USER";
    /// <summary>
    /// Query-string key. Any non-empty value marks a logout request, which clearSession acts on and
    /// which keeps autoLogin from running.
    /// </summary>
    private const string k_LogoutParamname = "logout";

    /// <summary>
    /// Serialized to XML into the user data of the remember-me ticket by createRememberMeTicket and
    /// read back by autoLogin. SSO records whether the first login option was selected.
    /// </summary>
    public class RememberMe
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public bool SSO { get; set; }
    }

    #region Controls
    protected RadFormDecorator PageFormDecorator;
    protected RadScriptManager RadScriptManager1;
    protected HtmlGenericControl lblLogin;
    protected RadioButtonList rblLoginOptions;
    protected HtmlGenericControl dummy;
    protected HtmlGenericControl lblUserName;
    protected TextBox txtUserName;
    protected CustomValidator rqfUserName;
    protected CustomValidator cvUserName;
    protected HtmlGenericControl lblPassword;
    protected TextBox txtPassword;
    protected CustomValidator rqfPassword;
    protected HtmlGenericControl lblDomain;
    protected RadComboBox cmbDomain;
    protected CheckBox chkRemember;
    protected HtmlTableRow trremember;
    protected RadButton btnLogin;
    protected RadButton btnOptions;
    protected HtmlAnchor lnkForgotPassword;
    protected HtmlAnchor lnkCreateAccount;
    protected HtmlGenericControl lblError;
    protected HtmlForm form1;
    #endregion

    #region Other Properties

    /// <summary>
    /// Reads the SSO switch from portal settings; any exception while reading counts as SSO off.
    /// </summary>
    private bool m_EnabledSSO
    {
        get
        {
            try
            {
                return CxPortalSettings.Default.UseSSOLogin;
            }
            catch
            {
                return false;
            }
        }
    }

    private bool? m_EnableAutoSignIn = null;

    /// <summary>
    /// Gates autoLogin, the remember-me row and the ticket cookie; the getter returns false.
    /// </summary>
    protected bool EnableAutoSignIn
    {
        get { return false; }
    }
    #endregion
    #endregion

    #region Events
    #region Page Events
    /// <summary>
    /// On the first request it runs, in order, the cookie check, clearSession, fillDomainsCombo and
    /// setupLoginOptions. The spacer height at the end is set on every request, postbacks included.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // First, check wether browser has cookies disabled, if it does, disable all controls and exit
            if (!Request.Browser.Cookies)
            {
                // These only add a disabled attribute to the rendered markup. Setup below still
                // runs.
                rblLoginOptions.Attributes["disabled"] = "disabled";
                btnLogin.Attributes["disabled"] = "disabled";
                btnOptions.Attributes["disabled"] = "disabled";
                txtUserName.Attributes["disabled"] = "disabled";
                txtPassword.Attributes["disabled"] = "disabled";
                chkRemember.Attributes["disabled"] = "disabled";
            }

            clearSession();
            fillDomainsCombo();
            setupLoginOptions();

            if (String.IsNullOrEmpty(Request.QueryString[k_LogoutParamname]) && EnableAutoSignIn)
            {
                autoLogin();
            }
        }

        // setupLoginOptions hides the option list when SSO is unavailable, and a fixed-height
        // spacer takes its place.
        if (!rblLoginOptions.Visible)
        {
            dummy.Style["height"] = "40px";
        }
    }

    /// <summary>
    /// Requires the option list to hold at least two items. lblError gets the generic
    /// invalid-credentials text here, which portalLogin may replace with a server message.
    /// </summary>
    protected override void bindlabels()
    {
        lblUserName.InnerText = GetTermFromResource("USER_NAME");
        lblPassword.InnerText =GetTermFromResource("PASSWORD");
        btnLogin.ToolTip = btnLogin.Text = GetTermFromResource("LOGIN");
        rqfPassword.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfUserName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        cvUserName.ErrorMessage = GetTermFromResource("INVALIDEMAIL");

        rblLoginOptions.Items[0].Text = GetTermFromResource("USE_CURRENT_USER");
        rblLoginOptions.Items[1].Text = GetTermFromResource("USE_CREDENTIALS");
        lblLogin.InnerText = GetTermFromResource("SIGN_IN");

        lnkForgotPassword.Attributes["title"] = lnkForgotPassword.InnerText = GetTermFromResource("FORGOTPASSWORD");
        lnkCreateAccount.Attributes["title"] = lnkCreateAccount.InnerText = GetTermFromResource("CREATEACCOUNT");
        lblError.InnerText = GetTermFromResource("INVALID_USERNAME_OR_PASSWORD");
        lblDomain.InnerText = GetTermFromResource("AUTHENTICATION");
        btnOptions.Text = GetTermFromResource("OPTIONS_LOGIN_BTN_TEXT_ON");
        btnOptions.ToolTip = GetTermFromResource("OPTIONS");
    }

    /// <summary>
    /// On the client, item 0 (current user) calls switchLogin(1) and item 1 (credentials) calls
    /// switchLogin(0). The server-side username check is attached here so it runs during page
    /// validation.
    /// </summary>
    protected override void customInitPage()
    {
        rblLoginOptions.Items[0].Attributes["onclick"] = "switchLogin(1)";
        rblLoginOptions.Items[1].Attributes["onclick"] = "switchLogin(0)";
        cvUserName.ServerValidate += cvUserName_ServerValidate;
    }

    protected override void OnInit(EventArgs e)
    {
        // Set before the base OnInit runs, so base initialization sees a page that needs no
        // authentication.
        RequireAuthentication = false;
        base.OnInit(e);
    }
    #endregion

    #region Button Events
    /// <summary>
    /// SSO is used only when the request carries a non-empty Windows identity and the first option
    /// is selected. Every other valid click, including one made while the list is hidden, goes to
    /// appLogin. An invalid page does nothing, leaving the validator messages shown.
    /// </summary>
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        if (IsValid)
        {
            if (User != null &&
                   User.Identity != null &&
                   (User.Identity is System.Security.Principal.WindowsIdentity) &&
                   !String.IsNullOrEmpty(User.Identity.Name))
            {
                if (rblLoginOptions.Items[0].Selected)
                {
                    ssoLogin();
                    return;
                }
            }
           
            appLogin(); 
        }
    }

    /// <summary>
    /// Option value "0" is the current-user login, so the credential boxes are rendered disabled.
    /// Any other value, including no selection when the list is hidden, enables them.
    /// </summary>
    protected override void OnPreRender(EventArgs e)
    {
        if (rblLoginOptions.SelectedValue.Equals("0"))
        {
            txtPassword.Attributes["disabled"] = "disabled";
            txtUserName.Attributes["disabled"] = "disabled";
        }
        else
        {
            txtPassword.Attributes.Remove("disabled");
            txtUserName.Attributes.Remove("disabled");
        }
        base.OnPreRender(e);
    }
    #endregion
    #endregion

    #region Private Methods

    #region Pages Methods
    /// <summary>
    /// fill the authentication domains combo
    /// </summary>
    private void fillDomainsCombo()
    {
        // Items are added only to an empty combo, so a second call adds no duplicates.
        if (cmbDomain.Items.Count == 0)
        {
            // The application-account entry is always first, and its value is the
            // k_BelvelioUsersDomain marker that appLogin and the validator test for.
            cmbDomain.Items.Add(new RadComboBoxItem(GetTermFromResource(k_BelvelioUsersDomain), k_BelvelioUsersDomain));

            // A null list leaves the application entry as the only choice.
            List<string> availableDomains = CxPortalCacheManager.Default.GetAvailableDomains();

            if (availableDomains != null)
            {
                foreach (string domain in availableDomains)
                {
                    cmbDomain.Items.Add(new RadComboBoxItem(domain, domain));
                }
            }
        }
    }

    /// <summary>
    /// portal setPreferenceCookie, for security we will save a encoded login option
    /// </summary>
    private void savePreferenceCookie()
    {
        // Save login preference cookie
        HttpCookie loginCookie = new HttpCookie("CxLogin");
        // The option and domain values are HTML-encoded here. setupLoginOptions later compares the
        // raw cookie text with "0", "1" and the combo item values.
        loginCookie.Value = HttpUtility.HtmlEncode(rblLoginOptions.SelectedValue);
        loginCookie.Expires = DateTime.Today.AddDays(CxPortalConsts.COOKIES_EXPIRATION_DAYS_DEFAULT);
        loginCookie.HttpOnly = true;

        // Save login domain preference cookie
        HttpCookie loginDomainCookie = new HttpCookie("CxLoginDomain");
        loginDomainCookie.Value = HttpUtility.HtmlEncode(cmbDomain.SelectedValue);
        loginDomainCookie.Expires = DateTime.Today.AddDays(CxPortalConsts.COOKIES_EXPIRATION_DAYS_DEFAULT);
        loginDomainCookie.HttpOnly = true;

        // Save language preference cookie
        HttpCookie langCookie = new HttpCookie("CxLang");
        // Reads PortalUser, so this must run after portalLogin has set it.
        langCookie.Value = PortalUser.UserCulture.LCID.ToString();
        langCookie.Expires = DateTime.Today.AddDays(CxPortalConsts.COOKIES_EXPIRATION_DAYS_DEFAULT);
        langCookie.HttpOnly = true;

        // If auto sign-in is off or the box is unchecked, any existing ticket cookie is expired.
        if (EnableAutoSignIn && chkRemember.Checked)
        {
            HttpCookie ticketCookie = new HttpCookie("CxTicket");
            ticketCookie.Value = createRememberMeTicket();
            ticketCookie.Expires = DateTime.Today.AddDays(CxPortalConsts.COOKIES_EXPIRATION_DAYS_REMEMBER_ME);
            ticketCookie.HttpOnly = true;

            Response.Cookies.Add(ticketCookie);
        }
        else
        {
            clearCookie("CxTicket");
        }

        Response.Cookies.Add(loginCookie);
        Response.Cookies.Add(loginDomainCookie);
        Response.Cookies.Add(langCookie);
    }

    string createRememberMeTicket()
    {
        string userData = string.Empty;

        // The XML holds the username, password, domain and SSO flag as entered in the form.
        RememberMe remb = new RememberMe() { Username = txtUserName.Text, Password = txtPassword.Text, Domain = cmbDomain.SelectedValue, SSO = rblLoginOptions.Items[0].Selected };
        XmlSerializer serializer = new XmlSerializer(typeof(RememberMe));

        using (StringWriter textWriter = new StringWriter())
        {
            serializer.Serialize(textWriter, remb);
            userData = textWriter.ToString();
        }

        // Version 1, fixed name, issued now, expiring one day later, persistent. The result is
        // encrypted with the site's forms-authentication settings.
        FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(
                    1,
                    "CxRemeberMe",
                    DateTime.Now,
                    DateTime.Now.AddDays(1),
                    true,
                    userData);

        return FormsAuthentication.Encrypt(ticket);
    }
    #endregion

    #region Login methods
    /// <summary>
    /// portal autoLogin
    /// </summary>
    private void autoLogin()
    {
        // Any failure is logged and the login form stays in place. This includes an undecryptable
        // cookie, malformed XML, a null Domain or a throwing login call.
        try
        {
            if (Request.Cookies["CxTicket"] != null && !string.IsNullOrEmpty(Request.Cookies["CxTicket"].Value))
            {
                FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(Request.Cookies["CxTicket"].Value);
                XmlSerializer ser = new XmlSerializer(typeof(RememberMe));
                RememberMe remb = null;

                using (StringReader sr = new StringReader(ticket.UserData))
                {
                    remb = ser.Deserialize(sr) as RememberMe;
                }

                if (remb != null)
                {
                    // A stored SSO ticket sends its saved username and password to SsoLogin. It
                    // acts only while SSO is enabled and the request has a Windows identity;
                    // otherwise it does nothing.
                    if (remb.SSO && m_EnabledSSO &&
                   User != null &&
                   User.Identity != null &&
                   (User.Identity is System.Security.Principal.WindowsIdentity) &&
                   !String.IsNullOrEmpty(User.Identity.Name))
                    {
                        Credentials ssoCredentials = new Credentials();
                        ssoCredentials.User = remb.Username;
                        ssoCredentials.Pass = remb.Password;

                        portalLogin(ssoCredentials, true);
                    }
                    else if (!remb.SSO)
                    {
                        // Same prefixing rule as appLogin: domain "CORP" with user "ann" gives
                        // "CORP\ann".
                        string username = string.Empty;
                        if (!remb.Domain.Equals(k_BelvelioUsersDomain, StringComparison.OrdinalIgnoreCase))
                        {
                            username = String.Format("{0}\\{1}", remb.Domain, remb.Username);
                        }
                        else
                        {
                            username = remb.Username;
                        }

                        // The form is refilled with the stored values. A failed login then shows
                        // them, and a successful one rewrites the ticket from them in
                        // savePreferenceCookie.
                        chkRemember.Checked = true;
                        txtUserName.Text = remb.Username;
                        txtPassword.Text = remb.Password;

                        Credentials appCredentials = new Credentials();
                        appCredentials.User = username;
                        appCredentials.Pass = remb.Password;

                        portalLogin(appCredentials, false);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            CxLogger.LogError(string.Format("Automatic login failed : {0}", ex.Message));
        }
    }

    private void appLogin()
    {
        string username = String.Empty;
        if (!cmbDomain.SelectedValue.Equals(k_BelvelioUsersDomain, StringComparison.OrdinalIgnoreCase))
        {
            username = String.Format("{0}\\{1}", cmbDomain.SelectedValue, txtUserName.Text);
        }
        else
        {
            username = txtUserName.Text;
        }

        Credentials appCredentials = new Credentials()
        {
            User = username,
            Pass = txtPassword.Text
        };
        portalLogin(appCredentials, false);
    }

    private void ssoLogin()
    {
        // Uses the name of the current request's identity with an empty password.
        Credentials ssoCredentials = new Credentials()
        {
            User = System.Web.HttpContext.Current.User.Identity.Name,
            Pass = string.Empty
        };
        portalLogin(ssoCredentials, true);
    }
    #endregion

    /// <summary>
    /// For SSO, user and password are each sent as Base64 of their UTF-16 bytes; "A" (bytes 41 00)
    /// becomes "QQA=". PortalUser is always built from the unencoded values.
    /// </summary>
    private void portalLogin(Credentials i_Credentials, bool i_SSO)
    {
        CxWSResponseSessionID response = null;

        if (i_SSO)
        {
            Credentials ssoCredentials = new Credentials()
            {
                User = Convert.ToBase64String(Encoding.Unicode.GetBytes(i_Credentials.User)),
                Pass = Convert.ToBase64String(Encoding.Unicode.GetBytes(i_Credentials.Pass))
            };

            response = m_DataGate.SsoLogin(ssoCredentials);
        }
        else
        {
            response = m_DataGate.Login(i_Credentials);
        }

        if (response.IsSuccesfull)
        {
            // Set the session for the next PriroRia requests
            ApplicationSessionID = response.SessionId;
            // A successful response must be a CxWSResponseLoginData, or this cast throws.
            CxWSResponseLoginData userLoginInfo = (CxWSResponseLoginData)response;

            // Create the portal user according to the login response information
            PortalUser = new CxPortalUser(userLoginInfo, i_Credentials.User, i_Credentials.Pass);

            // Add system message to display for users that allow manage server settings
            
            if (userLoginInfo.IsAllowedToManageServer && !String.IsNullOrEmpty(response.ErrorMessage))
            {
                // On success, ErrorMessage carries a note that is queued only for users allowed to
                // manage the server.
                CxPortalSystemMessageManager.Instance.AddUserMessage(response.ErrorMessage);
            }

            // Cookies are added before the redirect, because a redirect with true ends this
            // request.
            savePreferenceCookie();
            try
            {
                // Passing true stops further processing of this request; the exception that raises
                // is caught below.
                Response.Redirect(CxReturnUrl.Instance.GetRedirectUrl(), true);
            }
            catch
            {
                // Do nothing, it just means we are redirecting outside the page
            }
        }
        else
        {
            // Shows the resource text set in bindlabels unless the server returned its own
            // message.
            lblError.Visible = true;

            if (!String.IsNullOrEmpty(response.ErrorMessage))
            {
                lblError.InnerText = response.ErrorMessage;
            }
        }
    }

    /// <summary>
    /// setup UI according to infomation found in request object
    /// </summary>
    private void setupLoginOptions()
    {
        // The option list appears only when SSO is on and a Windows identity is present. It
        // defaults to "0"; a saved CxLogin cookie of "1" switches to credentials, and any other
        // value keeps "0".
        if (m_EnabledSSO &&
            User != null &&
            User.Identity != null &&
            (User.Identity is System.Security.Principal.WindowsIdentity) && 
            !String.IsNullOrEmpty(User.Identity.Name))
        {
            rblLoginOptions.SelectedValue = "0";
            if (Request.Cookies["CxLogin"] != null)
            {
                if (Request.Cookies["CxLogin"].Value.Equals("0"))
                {
                    rblLoginOptions.SelectedValue = "0";
                }
                else if (Request.Cookies["CxLogin"].Value.Equals("1"))
                {
                    rblLoginOptions.SelectedValue = "1";
                }
            }
        }
        else
        {
            rblLoginOptions.Visible = false;
        }

        // A saved domain is applied only if it matches a combo item, so an unknown value leaves
        // the default selection.
        if (Request.Cookies["CxLoginDomain"] != null && cmbDomain.Items.FindItemByValue(Request.Cookies["CxLoginDomain"].Value) != null)
        {
            cmbDomain.SelectedValue = Request.Cookies["CxLoginDomain"].Value;
        }

        // The remember-me row is shown only when EnableAutoSignIn is true.
        trremember.Visible = EnableAutoSignIn;
    }

    /// <summary>
    /// Acts only on a logout request that still has an application session. It expires the ticket
    /// cookie, logs out on the server, then clears and abandons the ASP.NET session.
    /// </summary>
    private void clearSession()
    {
        //needed this check since the master page is not connected to an app memeber yet and will log out first users.
        if (!String.IsNullOrEmpty(Request.QueryString[k_LogoutParamname]) && !String.IsNullOrEmpty(ApplicationSessionID))
        {
            clearCookie("CxTicket");
            m_DataGate.Logout(ApplicationSessionID);
            Session.Clear();
            Session.Abandon();
        }
    }

    /// <summary>
    /// Replaces the cookie with an empty value dated a year in the past, so the browser discards
    /// it.
    /// </summary>
    private void clearCookie(string i_Name)
    {
        HttpCookie cookie = new HttpCookie(i_Name);
        cookie.Value = string.Empty;
        cookie.Expires = DateTime.Today.AddYears(-1);
        cookie.HttpOnly = true;
        Response.Cookies.Add(cookie);
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// Checks run when SSO is off, or when SSO is on and the credentials option is selected. With
    /// SSO and the current-user option, args.IsValid keeps its default of true.
    /// </summary>
    private void cvUserName_ServerValidate(object source, ServerValidateEventArgs args)
    {
        // Only unless logging in with credentials and have SSO enabled
        // Or if not logging with SSO at all
        if (rblLoginOptions.Items[1].Selected && m_EnabledSSO || !m_EnabledSSO)
        {
            if (cmbDomain.SelectedValue.Equals(k_BelvelioUsersDomain, StringComparison.OrdinalIgnoreCase))
            {
                (source as BaseValidator).ErrorMessage = GetTermFromResource("INVALIDEMAIL");
                // Application-domain usernames need only contain "@": "ann@x" passes, "ann" fails.
                args.IsValid = args.Value.Contains("@");
            }
            else
            {
                (source as BaseValidator).ErrorMessage = GetTermFromResource("INVALID_USERNAME");

                // Domain usernames fail on the first listed character found: "ann.lee" passes,
                // "CORP\ann" fails, since the domain comes from the combo.
                string[] invalidChars = new string[] { "\\", "/", "\"", "[", "]", ":", "|", "<", ">", "+", "=", ";", ",", "?", "*", "@" };
                foreach (string invalidChar in invalidChars)
                {
                    if (args.Value.Contains(invalidChar))
                    {
                        args.IsValid = false;
                        break;
                    }
                }
            }
        }
    }
    #endregion



}
