/*
 * Shows and edits a portal server's settings (folders, scan limits, SMTP, web server address, auto
 * sign-in, default language) through a data gateway called with the session id. Page_Load rejects
 * users without server-management permission and fills the form only on the first request. The
 * form then starts read-only. The update button's caption serves as the edit state: enableForm
 * sets it to the localized EDIT or UPDATE term, and btnUpdate_Click reads it back to choose
 * between entering edit mode and saving. A static web method builds a base URL for client-side
 * script.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using Telerik.Web.UI;

/// <summary>
/// Server Settings page.
/// </summary>
public partial class ServerManagement : CxPortalPage
{
    /// <summary>
    /// Web method for retrieving server URL for the web client. Used for ajax call, 
    /// </summary>
    /// <returns>Returns the URL for the web client.</returns>
    [WebMethod]
    public static string GetServerUrl()
    {
        string serverURL = string.Format("{0}://{1}{2}",
                                    HttpContext.Current.Request.Url.Scheme,
                                    HttpContext.Current.Server.MachineName,
                                   ((HttpContext.Current.Request.Url.Port!= 80 ) ? ":" + HttpContext.Current.Request.Url.Port.ToString(): string.Empty));
        return serverURL;
    }
    /// <summary>
    /// bind the labels and messages of the fields in the page.
    /// </summary>
    protected override void bindlabels()
    {
        lblServerSettings.InnerText = GetTermFromResource("SERVER_SETTINGS");
        lblSMTPSett.InnerText = GetTermFromResource("SMTP_SETTINGS");
        lblPageTitle.InnerText = GetTermFromResource("GENERAL_SETTINGS");
        lblExecFolder.InnerText = GetTermFromResource("EXECUTABLES_FOLDER");
        lblMaxConcurScans.InnerText = GetTermFromResource("MAX_CONCURENT_SCANS");
        lblReportsFolder.InnerText = GetTermFromResource("REPORTS_FOLDER");
        lblResultsFolder.InnerText = GetTermFromResource("RESULTS_FOLDER");
        lblTimeCompletedTask.InnerText = GetTermFromResource("TIME_2_SHOW_COMPLETED_TASK");
        lblHost.InnerText = GetTermFromResource("HOST");
        lblPort.InnerText = GetTermFromResource("PORT");
        lblEncryptType.InnerText = GetTermFromResource("ENCRYPTION_TYPE");
        lblUseDefaultCredent.InnerText = GetTermFromResource("USE_DEFAULT_CREDENTIALS");
        lblUserName.InnerText = GetTermFromResource("USER_NAME");
        lblPwd.InnerText = GetTermFromResource("PASSWORD");
        lblWebServer.InnerText = GetTermFromResource("WEB_SERVER_ADDRESS");
        lblAutoSignIn.InnerText = GetTermFromResource("ALLOW_AUTO_SIGN_IN");
        btnCurrentAddress.Text = GetTermFromResource("USE_CURRENT");
        lblLanguage.InnerText = GetTermFromResource("DEFAULT_SERVER_LANGUAGE");

        // A chained assignment gives every required-field validator the same localized message.
        rqfPort.ErrorMessage = rqfPwd.ErrorMessage = rqfUserName.ErrorMessage =
        rqfHost.ErrorMessage = rqfExecFolder.ErrorMessage = rqfReportsFolder.ErrorMessage
        = rqfResultsFolder.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");

        revWebServer.ErrorMessage = GetTermFromResource("WEB_SERVER_INVALID");

        // The indexes expect the encryption dropdown to hold at least three items in the order
        // none, TLS, SSL.
        ddlEncrType.Items[0].Text = GetTermFromResource("NONE");
        ddlEncrType.Items[1].Text = GetTermFromResource("TLS");
        ddlEncrType.Items[2].Text = GetTermFromResource("SSL");

        //footer (cancel-update)
        btnCancel.Text = GetTermFromResource("CANCEL");
        btnUpdate.Text = GetTermFromResource("EDIT");

        
    }
    /// <summary>
    /// bind the Javascript functions to the page's controlls.
    /// </summary>
    protected override void customInitPage()
    {
        // These strings name client-side script functions, so they must match those functions'
        // names exactly.
        ChkUseDefaultCredent.Attributes["onclick"] = "useDefaultCredentials(this)";
        ddlEncrType.Attributes["onchange"] = "changePort()";
    }
    /// <summary>
    /// Page_Load event.
    /// </summary>
    /// <param name="sender"> Page.</param>
    /// <param name="e"> empty event.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        //check permissions
        if (!PortalUser.IsAllowed2ManageServer)
            throw new Exception(GetTermFromResource("ACCESS_DENIED"));
        
        // Settings load only on the first request, so values posted back during editing are not
        // overwritten.
        if (!IsPostBack)
        {                      
            loadServerSettings();
        }       

    }
    /// <summary>
    /// Load the Server configuration settings.
    /// </summary>
    private void loadServerSettings()
    {
        // The settings and the license data come from two separate gateway calls.
        PriroRia.CxWsResponseSystemSettings res = m_DataGate.GetSystemSettings(ApplicationSessionID);
        // get the maximum number of simultaneous scans allowed for this server
        PriroRia.CxWSResponseServerLicenseData licenseRes = m_DataGate.GetServerLicenseData(ApplicationSessionID);

        // If reading the settings fails, no control is filled in.
        if (res.IsSuccesfull)
        {
            // The form starts read-only, which also sets the button caption to EDIT.
            enableForm(false);

            txtExecFolder.Text = res.SysSettings.ExecutablesFolder;
            txtReportsFolder.Text = res.SysSettings.ReportFolder;
            txtResultsFolder.Text = res.SysSettings.ResultFolder;
            txtHost.Text = res.SysSettings.SMTPHost;
            numTimeCompletedTask.Value = res.SysSettings.CompletedScanShowTimeInMin;
            // The licensed concurrent-scan limit becomes the upper bound of the max-scans box and
            // is assigned before the stored count.
            numMaxConCurrScans.MaxValue = Convert.ToDouble(licenseRes.MaxConcurrentScans); 
            numMaxConCurrScans.Value = res.SysSettings.MaxScans;
            txtHost.Text = res.SysSettings.SMTPHost;
            numPort.Value = res.SysSettings.SMTPPort;
            ChkUseDefaultCredent.Checked = res.SysSettings.SMTPUseDefaultCredentials;
            ddlEncrType.SelectedValue = res.SysSettings.SMTPEncryption;
            txtWebServer.Text = res.SysSettings.WebServer;
            cbAutoSignIn.Checked = res.SysSettings.AllowAutoSignIn;
            // The SMTP user name and password are shown only when default credentials are off.
            // Otherwise the inputs are disabled through an HTML attribute.
            if (!res.SysSettings.SMTPUseDefaultCredentials)
            {
                txtUserName.Text = res.SysSettings.SMTPUserName;
                txtPwd.Text = res.SysSettings.SMTPPassword;
            }
            else
            {
                txtUserName.Attributes["disabled"] = "disabled";
                txtPwd.Attributes["disabled"] = "disabled";
            }

            // Clearing the list first keeps a reload, such as on cancel, from adding the languages
            // twice.
            ddlLanguage.Items.Clear();
            CultureInfo ci = null;
            foreach (PriroRia.SystemLanguage lang in CxPortalCacheManager.Default.GetServerLanguageList())
            {
                // Each LCID becomes the item's value and its culture display name the text.
                // updateServerSettings later parses the value back with Convert.ToInt32.
                ci = new CultureInfo(lang.languageLCID, false);
                ddlLanguage.Items.Add(new RadComboBoxItem(ci.DisplayName, lang.languageLCID.ToString()));
                // If several languages are flagged default, the last one wins. If none is, the
                // selection is left unchanged.
                if (lang.isDefault)
                    ddlLanguage.SelectedValue = lang.languageLCID.ToString();
            }
        }
    }
    /// <summary>
    /// When we choose to make changes adjust the enable properties so we can choose or
    /// write new settings.
    /// </summary>
    /// <param name="i_Enable"></param>
    private void enableForm(Boolean i_Enable)
    {
        // Validators, panels and the cancel button switch together. The caption set next is the
        // state that btnUpdate_Click checks on the following click.
        revWebServer.Enabled = btnCancel.Visible = pnlWrapperServer.Enabled = pnlWrapper.Enabled =
        rqfPwd.Enabled = rqfUserName.Enabled = rqfHost.Enabled = rqfExecFolder.Enabled = rqfReportsFolder.Enabled =
        rqfResultsFolder.Enabled = i_Enable;
        btnUpdate.Text = i_Enable ? GetTermFromResource("UPDATE") : GetTermFromResource("EDIT");
    }

    /// <summary>
    /// Save configuration settings.
    /// </summary>
    private void updateServerSettings()
    {
        // A new settings object is filled from the form rather than reusing the loaded one, so
        // every field the server needs must be set here.
        PriroRia.SystemSettings sysSettings = new PriroRia.SystemSettings();

        // obtain predefined commands from the server.
        PriroRia.CxWSResponsePredefinedCommands PredefCommandsRes = m_DataGate.GetPredefinedCommands(ApplicationSessionID);
        // The server's predefined commands are copied into the object so the save carries them. If
        // that fetch fails, the method throws before anything is sent.
        if (PredefCommandsRes.IsSuccesfull)
            sysSettings.commands = PredefCommandsRes.commands;
        else
            throw new Exception("Error - cant save settings");

        sysSettings.ReportFolder = txtReportsFolder.Text; 
        sysSettings.ExecutablesFolder = txtExecFolder.Text;
        sysSettings.ResultFolder = txtResultsFolder.Text;
        // The casts to int drop any fractional part; for example, 2.7 becomes 2.
        sysSettings.CompletedScanShowTimeInMin = (int)numTimeCompletedTask.Value;
        sysSettings.MaxScans = (int)numMaxConCurrScans.Value;
        sysSettings.SMTPHost = txtHost.Text;
        sysSettings.SMTPPort = (int)numPort.Value;
        
        sysSettings.SMTPUseDefaultCredentials = ChkUseDefaultCredent.Checked;
        sysSettings.SMTPEncryption = ddlEncrType.SelectedValue;

        sysSettings.WebServer = txtWebServer.Text;
        sysSettings.AllowAutoSignIn = cbAutoSignIn.Checked;

        if (!ChkUseDefaultCredent.Checked)
        {
            sysSettings.SMTPUserName = txtUserName.Text;
            sysSettings.SMTPPassword = txtPwd.Text;
        }
        else
        {
            // With default credentials on, the saved user name and password are set to empty
            // strings.
            sysSettings.SMTPUserName = string.Empty;
            sysSettings.SMTPPassword = string.Empty;
        }

        // The language cache is cleared so the next list read reflects the new default language.
        sysSettings.DefaultLanguage = Convert.ToInt32(ddlLanguage.SelectedValue);
        CxPortalCacheManager.Default.ClearServerLanguageListCache();

        PriroRia.CxWSBasicRepsonse resp = m_DataGate.SetSystemSettings(ApplicationSessionID, sysSettings);

        // On failure the gateway's message is shown and the form stays editable. On success the
        // message is hidden and the form returns to read-only.
        if (!resp.IsSuccesfull)
            errormsg.InnerText = resp.ErrorMessage;

        errormsg.Visible = !resp.IsSuccesfull;
        enableForm(!resp.IsSuccesfull);
    }
    /// <summary>
    /// btnUpdate_Click event.
    /// </summary>
    /// <param name="sender">RadButton.</param>
    /// <param name="e">EventArgs</param>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {

        // if cancel button pressed load initial settings
        if (sender == btnCancel)
        {
            // Cancel discards edits by reloading from the server. That reload calls
            // enableForm(false) only when the settings read succeeds.
            loadServerSettings();

            revWebServer.Enabled = false;

            return;
        }
        // if click on edit, make edits possible
        else if (((RadButton)sender).Text.Equals(GetTermFromResource("EDIT"), StringComparison.OrdinalIgnoreCase))
        {
            // The caption comparison ignores case. Any caption other than EDIT falls through to
            // the save branch.
            enableForm(true);

            // enable reg ex when edit
            revWebServer.Enabled = true;
        }
        else // click on update, save changes
        {
            // This runs after updateServerSettings, so the web-server validator ends up disabled
            // even when a failed save left the form editable.
            updateServerSettings();
            // disable reg ex when update
            revWebServer.Enabled = false;
        }
    }
}
