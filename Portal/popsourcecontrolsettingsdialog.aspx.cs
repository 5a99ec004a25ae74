/*
 * Backs a dialog where the user picks a source control type (TFS, SVN, Git or CVS), a server and
 * optional credentials or SSH keys, and then tries to connect. On first load BindPage restores
 * earlier choices: it rebuilds a SourceControlSettings object from cookies when the indicator
 * cookie is present, then fills the controls from the copy kept in session under
 * "cxSourceControlSettings". The IsTfs, IsSvn, IsGit and IsCvs setters switch which rows and
 * panels are shown, and both BindPage and the drop-down's change handler drive them.
 * OkButton_Click builds fresh settings from the controls and saves them to session and cookies. It
 * then asks m_DataGate for the repository's file system layer and runs the client-side
 * Return2Caller script only on success.
 */
using System;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Web;
using System.Web.Security;
using PriroRia;

public partial class popSourceControlSettingsDialog : CxPortalPage, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding runs only on the first request, so on postbacks the values the user typed and
        // the panel visibility survive instead of being reset from cookies or session.
        if (!Page.IsPostBack)
        {
            BindPage();
        }
    }

    protected override void bindlabels()
    {
        // The three required-field validators share one message, while the port range validator
        // gets its own message.
        OkButton.Text = GetTermFromResource("OK");
        CancelButton.Text = GetTermFromResource("CANCEL");
        PasswordLabel.Text = GetTermFromResource("PASSWORD");
        UserNameTextBoxRequiredFieldValidator.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        PortTextBoxRequiredFieldValidator.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        ServerTextBoxRequiredFieldValidator.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        UserNameLabel.Text = GetTermFromResource("USERNAME");
        GitPublicKeyLabel.Text = GetTermFromResource("GITPUBLICKEYLABEL");
        GitPrivateKeyLabel.Text = GetTermFromResource("GIT_PRIVATE_KEY_LABEL");
        SshAuthenticationLabel.Text= GetTermFromResource("SSHAUTHENTICATION");
        GitPublicKeyInstruction.Text = GetTermFromResource("GITPUBLICKEYINSTRUCTION");
        RepositoriesLabel.Text = GetTermFromResource("CHOOSESOURCEFOLDERS");
        ConnectionDetailsLabel.Text = GetTermFromResource("CONNECTIONDETAILS");
        PortLabel.Text = GetTermFromResource("PORTNUMBER");
        PortTextBoxRangeValidator.ErrorMessage = GetTermFromResource("PORTRANGE");
        RequiredAuthenticationLabel.Text = GetTermFromResource("REQUIREDAUTHENTICATION");
    }

    private void BindPage()
    {
        // The "cxSourceControlSettings" cookie is only an "on" marker written by OkButton_Click;
        // the actual values live in the separate cookies read below.
        bool settingsCookieExsist = (Request.Cookies["cxSourceControlSettings"] != null);
        SourceControlSettings sourceControlSettings = null;
        Credentials credentials = null;
        RequiredAuthenticationCheckBox.Checked = false;
        // case cooki is ON
        if (settingsCookieExsist )
        {
            // These defaults matter when a cookie read fails part way: values read before the
            // failure are kept, and later ones stay null or empty.
            String tempRepository = null;      
            String tempServer=null;
            String tempPort=null;
            String tempUser=null;
            String tempRepositoryName = "";
            String tempProtocolParams = "";
            // Cookies are read in this order, and a missing one makes its .Value access throw,
            // which the empty catch swallows. For example, if only cxPort is missing,
            // tempRepository and tempServer keep their cookie values, tempRepositoryName and
            // tempProtocolParams stay "", and tempUser stays null, so no credentials are built.
            try
            {
                tempRepository  = HttpUtility.HtmlDecode(Request.Cookies["cxRepository"].Value);
                tempServer = HttpUtility.HtmlDecode(Request.Cookies["cxServerName"].Value);
                tempPort = HttpUtility.HtmlDecode(Request.Cookies["cxPort"].Value);
                tempRepositoryName = HttpUtility.HtmlDecode(Request.Cookies["cxRepositoryName"].Value);
                tempProtocolParams = HttpUtility.HtmlDecode(Request.Cookies["cxProtocolParams"].Value);
                tempUser = HttpUtility.HtmlDecode(Request.Cookies["cxUserName"].Value);
                
            }
            catch
            {
            }
            sourceControlSettings = new SourceControlSettings();

            // The strings "1" to "4" match the drop-down values that OkButton_Click writes to
            // cxRepository. Anything else, including null after a failed read, falls back to TFS.
            switch (tempRepository)
            {
                case "1":
                    sourceControlSettings.Repository = RepositoryType.TFS;
                    break;
                case "2":
                    sourceControlSettings.Repository = RepositoryType.SVN;
                    break;
                case "3":
                    sourceControlSettings.Repository = RepositoryType.TFS_GIT;
                    break;
                case "4":
                    sourceControlSettings.Repository = RepositoryType.CVS;
                    break;
                default:
                    sourceControlSettings.Repository = RepositoryType.TFS;
                    break;
            }
            sourceControlSettings.ServerName = tempServer;
            // git has not port and credentials
            if (sourceControlSettings.Repository != RepositoryType.TFS_GIT)
            {
                // Convert.ToInt32 turns a null string into 0, so a port cookie that could not be
                // read gives port 0.
                sourceControlSettings.Port = Convert.ToInt32(tempPort);
                sourceControlSettings.RepositoryName = tempRepositoryName;
                sourceControlSettings.ProtocolParameters = tempProtocolParams;
                // Only the user name is restored from cookies; no password is ever written to or
                // read from them, so the password box starts empty.
                if (!string.IsNullOrEmpty(tempUser))
                {
                    credentials = new Credentials();
                    credentials.User = tempUser;
                    sourceControlSettings.UserCredentials = credentials;
                }
            }
            // Cookie-derived settings overwrite any settings already in session, so when the
            // marker cookie exists it takes priority over earlier session state.
            Session["cxSourceControlSettings"] = sourceControlSettings;

        }
        // If the Session has the necessary attributes
        // load the user from there.
        if (Session["cxSourceControlSettings"] != null)
        {
            sourceControlSettings = (SourceControlSettings)Session["cxSourceControlSettings"];
            credentials = sourceControlSettings.UserCredentials;
            if (credentials != null)
            {
                RequiredAuthenticationCheckBox.Checked = true;
                UserNameTextBox.Text = credentials.User;
            }
            else
            {
                RequiredAuthenticationCheckBox.Checked = false;
                UserNameTextBox.Text = string.Empty;
            }
            ServerTextBox.Text = sourceControlSettings.ServerName;
            PortTextBox.Text = sourceControlSettings.Port.ToString();
            repoNameTextBox.Text = sourceControlSettings.RepositoryName;
            protocolParamsTextBox.Text = sourceControlSettings.ProtocolParameters;
            // Besides selecting the drop-down item, each branch calls an Is* setter so the server
            // label and visible panels match the restored type.
            switch (sourceControlSettings.Repository)
            {
                case RepositoryType.TFS:
                    RepositoriesDropDownList.SelectedValue = "1";
                    IsTfs = true;
                    break;
                case RepositoryType.SVN:
                    RepositoriesDropDownList.SelectedValue = "2";
                    IsSvn = true;
                    break;
                case RepositoryType.TFS_GIT:
                    RepositoriesDropDownList.SelectedValue = "3";
                    IsGit = true;
                    break;
                case RepositoryType.CVS:
                    RepositoriesDropDownList.SelectedValue = "4";
                    IsCvs = true;
                    break;
                default:
                    RepositoriesDropDownList.SelectedValue = "1";
                    IsTfs = true;
                    break;
            }


        }
        // The credentials panel and its user name validator always follow the checkbox, so an
        // unchecked box neither shows nor requires a user name.
        CredentialsPanel.Enabled = RequiredAuthenticationCheckBox.Checked;
        UserNameTextBoxRequiredFieldValidator.Enabled = RequiredAuthenticationCheckBox.Checked;

    }


    protected void RequiredAuthenticationCheckBox_Checked(object sender, EventArgs e)
    {
        CredentialsPanel.Enabled = RequiredAuthenticationCheckBox.Checked;
        UserNameTextBoxRequiredFieldValidator.Enabled = RequiredAuthenticationCheckBox.Checked;
        if (!RequiredAuthenticationCheckBox.Checked)
        {
            // Clearing the name here means the cxUserName cookie written by OkButton_Click will be
            // empty, and the next BindPage then restores no credentials.
            UserNameTextBox.Text = string.Empty;
        }
    }

    protected void OkButton_Click(object sender, EventArgs e)
    {
        SourceControlSettings sourceControlSettings = new SourceControlSettings();
        Credentials credentials = null;
        // The else-if makes user name and password win over SSH. SSH keys are read only when
        // authentication is unchecked and the SSH box is checked.
        if (RequiredAuthenticationCheckBox.Checked)
        {
            credentials = new Credentials();
            credentials.User = UserNameTextBox.Text;
            credentials.Pass = PasswordTextBox.Text;
        }
        else if(SshAuthenticationCheckBox.Checked)
        {
           sourceControlSettings.Protocol = SourceControlProtocolType.SSH;
           sourceControlSettings.SSHPublicKey = GitPublicKey.Text;
           sourceControlSettings.SSHPrivateKey = GitPrivateKey.Text;
           sourceControlSettings.UseSSH = true;
        }
         sourceControlSettings.ServerName = ServerTextBox.Text;
         // Throws on non-numeric text unless the page validators have already rejected it. An
         // empty box, as the Git layout's hidden port row can leave it, is sent as port 0.
         sourceControlSettings.Port = string.IsNullOrEmpty(PortTextBox.Text) ? 0 : Convert.ToInt32(PortTextBox.Text);
         sourceControlSettings.UseSSL = false;
         sourceControlSettings.UserCredentials = credentials;
        // The prefix passed to GetRepositoryFileSystemLayer depends on the type: "$/" for TFS, ""
        // for SVN, null for Git and "." for CVS.
        String rootPathPrefix = "";
        switch (RepositoriesDropDownList.SelectedValue)
        {
            case "1":
                sourceControlSettings.Repository = RepositoryType.TFS;
                rootPathPrefix = "$/";
                break;
            case "2":
                sourceControlSettings.Repository = RepositoryType.SVN;
                rootPathPrefix = "";
                break;
            case "3":
                sourceControlSettings.Repository = RepositoryType.TFS_GIT;
                rootPathPrefix = null;
                break;
            case "4":
                sourceControlSettings.Repository = RepositoryType.CVS;
                sourceControlSettings.RepositoryName = repoNameTextBox.Text;
                // For CVS this overwrites any Protocol set by the SSH branch above. The repository
                // name and protocol parameters are set only in this case.
                sourceControlSettings.Protocol = ExtractCVSProtocol(protocolList.SelectedItem);
                sourceControlSettings.ProtocolParameters = protocolParamsTextBox.Text;
                rootPathPrefix = ".";
                break;
            default:
                sourceControlSettings.Repository = RepositoryType.TFS;
                rootPathPrefix = "$/";
                break;
        }


        // Session is updated before the server call, so the settings are kept even when the
        // connection attempt below fails.
        Session["cxSourceControlSettings"] = sourceControlSettings;

        // Each value is HTML-encoded to mirror the HtmlDecode in BindPage. The raw port text is
        // stored for every type, although BindPage ignores it for Git. Each cookie expires ten
        // years from now.
        if (Request.Browser.Cookies)
        {
            try
            {
                HttpCookie cookieStorageIndication = new HttpCookie("cxSourceControlSettings", "on");
                cookieStorageIndication.Expires = DateTime.Now.AddYears(10);
                Response.Cookies.Add(cookieStorageIndication);

                HttpCookie cookieRepo = new HttpCookie("cxRepository", HttpUtility.HtmlEncode(RepositoriesDropDownList.SelectedValue));
                cookieRepo.Expires = DateTime.Now.AddYears(10);
                Response.Cookies.Add(cookieRepo);

                HttpCookie cookieServer= new HttpCookie("cxServerName", HttpUtility.HtmlEncode(ServerTextBox.Text));
                cookieServer.Expires = DateTime.Now.AddYears(10);
                Response.Cookies.Add(cookieServer);

                HttpCookie cookiePort = new HttpCookie("cxPort", HttpUtility.HtmlEncode(PortTextBox.Text));
                cookiePort.Expires = DateTime.Now.AddYears(10);
                Response.Cookies.Add(cookiePort);

                HttpCookie cookieRepository = new HttpCookie("cxRepositoryName", HttpUtility.HtmlEncode(repoNameTextBox.Text));
                cookieRepository.Expires = DateTime.Now.AddYears(10);
                Response.Cookies.Add(cookieRepository);

                HttpCookie cookieProtocolParams = new HttpCookie("cxProtocolParams", HttpUtility.HtmlEncode(protocolParamsTextBox.Text));
                cookieProtocolParams.Expires = DateTime.Now.AddYears(10);
                Response.Cookies.Add(cookieProtocolParams);

                HttpCookie cookieUserName = new HttpCookie("cxUserName", HttpUtility.HtmlEncode(UserNameTextBox.Text));
                cookieUserName.Expires = DateTime.Now.AddYears(10);
                Response.Cookies.Add(cookieUserName); // store user name for next time
            }
            catch (Exception ex)
            {
                // A cookie failure is logged but does not stop the dialog; the connection attempt
                // still runs.
                CxLogger.LogCriticalError(ex);
            }
        }


        // Returning after ShowClientError keeps the dialog open with the server's message.
        // Return2Caller is registered only when the call succeeds.
        CxWSResponseFileSystemLayer repositoryFileSysPathResponse = m_DataGate.GetRepositoryFileSystemLayer(ApplicationSessionID, rootPathPrefix, sourceControlSettings);
        if (!repositoryFileSysPathResponse.IsSuccesfull)
        {
            ShowClientError(repositoryFileSysPathResponse.ErrorMessage, repositoryFileSysPathResponse.ErrorMessage);
            return;
        }
        ScriptManager.RegisterStartupScript(this, GetType(), "Return2Caller", "Return2Caller()", true);
    }

    private SourceControlProtocolType ExtractCVSProtocol(ListItem protocolItem)
    {
        // Unknown item values fall back to PServer, the same as "passwordServerAuth".
        switch(protocolItem.Value)
        {
            case "passwordServerAuth":
                return SourceControlProtocolType.PServer;
            case "sslAuth":
                return SourceControlProtocolType.SSL;
            case "windowsAuth":
                return SourceControlProtocolType.SSPI;
            default:
                return SourceControlProtocolType.PServer;
        }
    }

    private bool IsTfs
    {
        get
        {
            return RepositoriesDropDownList.SelectedIndex == 1;
        }
        // Setting false does nothing; setting true sets the TFS server label and clears CVS and
        // Git, which hides the CVS rows and shows the port row and authentication panel again.
        set
        {
            if (value)
            {
                ServerLabel.Text = GetTermFromResource("TFSTitle");
                IsCvs = false;
                IsGit = false;
            }
        }

    }

    private bool IsSvn
    {
        get
        {
            return RepositoriesDropDownList.SelectedIndex == 2;
        }
        set
        {
            // Works like IsTfs but with the SVN server label.
            if (value)
            {
                ServerLabel.Text = GetTermFromResource("SVNTitle");
                IsCvs = false;
                IsGit = false;
            }
        }

    }

    private bool IsGit
    {
        get
        {
            return RepositoriesDropDownList.SelectedIndex == 3;
        }

        set
        {
            // The chained assignment sets the port row and authentication panel to hidden and
            // calls the IsCvs setter with false, which hides the CVS rows.
            if (value)
            {
                ServerLabel.Text = GetTermFromResource("GITTITLE");
                portContainer.Visible = AuthenticationPanel.Visible = IsCvs =  false;                
                GitPanel.Visible = true;
            }
            else
            {
                // Leaving Git mode resets the authentication label and hides the Git panel. IsGit
                // false does not touch IsCvs, so IsCvs and IsGit setting each other never loops.
                RequiredAuthenticationLabel.Text = GetTermFromResource("REQUIREDAUTHENTICATION");
                AuthenticationPanel.Visible = portContainer.Visible = true;                
                GitPanel.Visible = false;
            }
        }
    }

    private bool IsCvs
    {
        get
        {
            return RepositoriesDropDownList.SelectedIndex == 4;
        }

        set
        {
            if(value)
            {
                // Entering CVS shows the protocol, parameters and repository name rows. It then
                // clears Git so the port row and authentication panel are visible.
                protocol.Visible = parameters.Visible = repoName.Visible = true;
                ServerLabel.Text = GetTermFromResource("CVSTitle");
                IsGit = false;
            }
            else
            {
                protocol.Visible = parameters.Visible = repoName.Visible = false;
            }
        }
    }

    protected void RepositoriesDropDownList_SelectedIndexChanged1(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        // Unlike BindPage, the default here selects CVS, so "4" and any unexpected value both show
        // the CVS layout.
        switch (RepositoriesDropDownList.SelectedValue)
        {
            case "1":
                IsTfs = true;
                break;
            case "2":
                IsSvn = true;
                break;
            case "3":
                IsGit = true;
                break;
            default:
                IsCvs = true;
                break;
        }
    }

    private string SshPublicKey
    {
        // The "as" cast returns null when the session entry is missing or holds a value that is
        // not a string.
        get { return Session["SshPublicKey"] as string; }
        set { Session["SshPublicKey"] = value; }
    }

    protected void SshPublicKeyButton_Click(object sender, EventArgs e)
    {
    }



    protected void SshAuthenticationCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        // Only the panel's visibility changes here. OkButton_Click reads the checkbox and key
        // boxes directly when it builds the settings.
        GitButtomPanel.Visible = SshAuthenticationCheckBox.Checked; // Shows the public key etc.
    }
}
