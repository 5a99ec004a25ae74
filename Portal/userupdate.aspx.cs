/*
 * Lets the signed-in user view and edit their profile details, preferred language and password. On
 * the first request, loadProfileData fetches the profile through m_DataGate for the current
 * ApplicationSessionID, fills the text boxes and builds the language combo from the server
 * language list. The profile button sends the values back with leading spaces removed; if the
 * language changed, it also updates the session culture, sets a CxLang cookie and registers a
 * client-side reload. The password button checks the old password against the one held in
 * PortalUser before calling ChangePassword.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Globalization;

using PriroRia;

public partial class UserUpdate : CxPortalPage
{
    /// <summary>
    /// Required fields get a leading "*&amp;nbsp;", while optional ones (cell, Skype, language) get
    /// two non-breaking spaces so their text lines up with the starred labels.
    /// </summary>
    protected override void bindlabels()
    {
        btnUpdate.Text = GetTermFromResource("UPDATE");
        lblCell.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("CELL_PHONE");
        lblFName.InnerHtml = "*&nbsp;" + GetTermFromResource("FIRST_NAME");
        lblLName.InnerHtml = "*&nbsp;" + GetTermFromResource("LAST_NAME");
        lblJob.InnerHtml = "*&nbsp;" + GetTermFromResource("JOB_TITLE");
        lblPhone.InnerHtml = "*&nbsp;" + GetTermFromResource("PHONE");
        lblEmail.InnerHtml = "*&nbsp;" + GetTermFromResource("EMAIL");
        lblSkype.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("SKYPE");
        lblLanguage.InnerHtml = "&nbsp;&nbsp;" + GetTermFromResource("LANGUAGE");
        
        lblPageTitle.InnerHtml = GetTermFromResource("MY_PROFILE");
        lblUserProfile.InnerHtml = GetTermFromResource("USER_DETAILS");

        lblChangePassword.InnerHtml = GetTermFromResource("CHANGE_PASSWORD");

        rqfEmail.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfFName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfJob.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfLName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfPhone.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");

        revEmail.ErrorMessage = GetTermFromResource("NOT_VALID_EMAIL");
        // The chained assignment gives the cell compare validator and both phone regex validators
        // the same message.
        cvCell.ErrorMessage = revCell.ErrorMessage = revPhone.ErrorMessage = GetTermFromResource("NOT_VALID_PHONE");

        btnUpdatePassword.Text = GetTermFromResource("UPDATE");

        // Each password label wraps its term, so a term T becomes "*&nbsp;T&nbsp;:".
        lblOldPwd.InnerHtml = string.Format("*&nbsp;{0}&nbsp;:", GetTermFromResource("OLD_PASSWORD"));
        lblNewPwd.InnerHtml = string.Format("*&nbsp;{0}&nbsp;:", GetTermFromResource("NEW_PASSWORD"));
        lblConfpwd.InnerHtml = string.Format("*&nbsp;{0}&nbsp;:", GetTermFromResource("CONFIRM_PASSWORD"));

        rqfOldPwd.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfConfPwd.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfNewPwd.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");

        revConfPwd.ErrorMessage = GetTermFromResource("INVALID_PASSOWRD_POLICY");
        revNewPwd.ErrorMessage = GetTermFromResource("INVALID_PASSOWRD_POLICY");

        cmvConfPwd.ErrorMessage = GetTermFromResource("PASSWORD_DOES_NOT_MATCH");

        cvSkype.ErrorMessage = GetTermFromResource("INVALID_VALUE");

    }


    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading only on the first request keeps a postback from overwriting what the user typed
        // before the click handlers read the boxes.
        if (!Page.IsPostBack)
        {
            loadProfileData();
        }
    }

    protected void loadProfileData()
    {
        CxWSResponseProfileData rslt = m_DataGate.GetUserProfileData(ApplicationSessionID);

        if (rslt.IsSuccesfull)
        {
            txtFName.Text = rslt.ProfileData.FirstName;
            txtLName.Text = rslt.ProfileData.LastName;
            txtJobTitle.Text = rslt.ProfileData.JobTitle;
            txtEmail.Text = rslt.ProfileData.Email;
            txtPhone.Text = rslt.ProfileData.Phone;
            txtCell.Text = rslt.ProfileData.CellPhone;
            txtSkype.Text = rslt.ProfileData.Skype;

            FillLanguageCombo(rslt.ProfileData.UserPreferedLanguageLCID);

            // change password disabled for non-cx users
            txtNewPwd.Enabled = txtOldPwd.Enabled = txtConfPwd.Enabled = btnUpdatePassword.Enabled = !PortalUser.Username.Contains('\\');
        }
        else
        {
            // A failed load throws instead of showing a message, so the page does not render.
            throw new Exception("Could not load profile data");
        }

    }

    /// <summary>
    /// If several languages are flagged isDefault the last one wins; if none is flagged,
    /// defaultLCID stays 0.
    /// </summary>
    private void FillLanguageCombo(int userPreferedLanguageLCID)
    {
        int defaultLCID = 0;
        ddlLanguage.Items.Clear();
        CultureInfo ci;

        foreach (SystemLanguage sl in CxPortalCacheManager.Default.GetServerLanguageList())
        {
            // Passing false ignores user overrides of the system culture settings, so display
            // names come from the stock culture data.
            ci = new CultureInfo(sl.languageLCID, false);
            ddlLanguage.Items.Add(new RadComboBoxItem(ci.DisplayName, sl.languageLCID.ToString()));

            if (sl.isDefault)
            {
                defaultLCID = sl.languageLCID;
            }
        }

        // A stored preference of 0 means none was chosen, so the server default is selected; for
        // example, default 1033 with preference 0 selects "1033".
        if (userPreferedLanguageLCID == 0)
        {
            ddlLanguage.SelectedValue = defaultLCID.ToString();
        }
        else
        {
            ddlLanguage.SelectedValue = userPreferedLanguageLCID.ToString();
        }

        // The display text is set from the matched item so the combo shows a name and not the raw
        // LCID. If no item has the selected value, for example a preferred LCID the server no
        // longer lists, FindItemByValue gives null and the text is left as it is.
        RadComboBoxItem selectedItem = ddlLanguage.FindItemByValue(ddlLanguage.SelectedValue);
        if (selectedItem != null)
        {
            ddlLanguage.Text = selectedItem.Text;
        }
    }

    protected void SendButton_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
           
            // Trimming runs after validation and before the values are copied, and only leading
            // spaces are removed; trailing ones are kept.
            trimblanks();
            ProfileData p = new ProfileData();
            p.FirstName = txtFName.Text;
            p.LastName = txtLName.Text;
            p.JobTitle = txtJobTitle.Text;
            p.Email = txtEmail.Text;
            p.Phone = txtPhone.Text;
            p.CellPhone = txtCell.Text;
            p.Skype = txtSkype.Text;
            // SelectedValue holds the LCID string stored as the item value in FillLanguageCombo,
            // so it parses back to the number.
            p.UserPreferedLanguageLCID = Convert.ToInt32(ddlLanguage.SelectedValue);

            CxWSBasicRepsonse rsp = m_DataGate.UpdateUserProfileData(ApplicationSessionID, p);

            if (rsp.IsSuccesfull)
            {
                
               
                // The switch happens only when the saved LCID differs from the session culture.
                // The reload script is registered under a fresh GUID key so it is never dropped as
                // a duplicate.
                if (p.UserPreferedLanguageLCID!= PortalUser.UserCulture.LCID)
                {
                    //update language iformation as well
                    PortalUser.UserCulture = new System.Globalization.CultureInfo(p.UserPreferedLanguageLCID);

                    //Fore relaoding apge according to changed language
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), Guid.NewGuid().ToString(), "try{window.location.reload();}catch(e){}", true);

                    //save to cookie
                    HttpCookie langCookie = new HttpCookie("CxLang");
                    langCookie.Value = p.UserPreferedLanguageLCID.ToString();
                    // Expiry counts from midnight today, not from now, and HttpOnly keeps the
                    // cookie out of page script.
                    langCookie.Expires = DateTime.Today.AddDays(CxPortalConsts.COOKIES_EXPIRATION_DAYS_DEFAULT);
                    langCookie.HttpOnly = true;
                    Response.Cookies.Add(langCookie);
                }

                // Only the names are copied into the session user, so other pages show them
                // without reloading the profile.
                PortalUser.FirstName = p.FirstName;
                PortalUser.LastName = p.LastName;
            }
            else
            {
                // The service's error text is carried in the exception message.
                throw new Exception(string.Format("Update profile is failed: {0}", rsp.ErrorMessage));
            }
        }
    }

    /// <summary>
    /// Removes only leading space characters, not tabs or other whitespace, and writes the result
    /// back into each box.
    /// </summary>
    private void trimblanks()
    {
        char[] chlist;
        char[] trim = { ' ' };
        chlist = trim;
        txtFName.Text = txtFName.Text.TrimStart(chlist);
        txtLName.Text = txtLName.Text.TrimStart(chlist);
        txtJobTitle.Text = txtJobTitle.Text.TrimStart(chlist);
        txtEmail.Text = txtEmail.Text.TrimStart(chlist);
        txtPhone.Text = txtPhone.Text.TrimStart(chlist);
        txtCell.Text = txtCell.Text.TrimStart(chlist);
        txtSkype.Text = txtSkype.Text.TrimStart(chlist);
    }

    protected void btnUpdatePassword_Click(object sender, EventArgs e)
    {
        // The required, policy and confirm-match validators must all pass before anything is
        // compared or sent.
        if (!Page.IsValid)
        {
            return;
        }
        // The comparison is exact and case-sensitive, and a mismatch never reaches ChangePassword.
        if (txtOldPwd.Text.Equals(PortalUser.Password))
        {
            CxLogger.LogInformation(string.Format("User {0} requested to change password.", PortalUser.Username));
            // The outcome is logged; the user gets a message when the old password does not match
            // or the change fails.
            CxWSBasicRepsonse changeResponse = m_DataGate.ChangePassword(ApplicationSessionID, txtOldPwd.Text, txtNewPwd.Text);

            if (!changeResponse.IsSuccesfull)
            {
                CxLogger.LogError(string.Format("Password update failed. {0}", changeResponse.ErrorMessage));                
                // The service's error text is shown to the user unchanged.
                ShowInfoMessage(changeResponse.ErrorMessage);
            }
            else
            {
                CxLogger.LogInformation(string.Format("User {0} password changed successfully. Session id: {0}", PortalUser.Username));
            }
        }
        else
        {
            ShowInfoMessage(GetTermFromResource("INVALID_OLD_PASSWORD"));
        }
    }
}
