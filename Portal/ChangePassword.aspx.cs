/*
 * Lets a signed-in portal user change their password. bindlabels fills the labels, the button text
 * and the validator messages from localized resource terms. On submit, the page's validator
 * controls run first, and only input that passes them reaches m_DataGate.ChangePassword along with
 * the session ID. A successful change redirects to Projects.aspx, and a failed change throws with
 * the service's error text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public class ChangePassword : CxPortalPage
{
    protected RadAjaxLoadingPanel pnlLoading;
    protected RadAjaxManager ajaxMngr;
    protected HtmlGenericControl lblPageTitle;
    protected HtmlGenericControl lblOldPwd;
    protected TextBox txtOldPwd;
    protected RequiredFieldValidator rqfOldPwd;
    protected HtmlGenericControl lblNewPwd;
    protected TextBox txtNewPwd;
    protected RequiredFieldValidator rqfNewPwd;
    protected RegularExpressionValidator revNewPwd;
    protected HtmlGenericControl lblConfpwd;
    protected TextBox txtConfPwd;
    protected RequiredFieldValidator rqfConfPwd;
    protected RegularExpressionValidator revConfPwd;
    protected CompareValidator cmvConfPwd;
    protected RadButton btnUpdate;
    protected Panel pnlWrap;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected override void bindlabels()
    {
        btnUpdate.Text = GetTermFromResource("UPDATE");
        // Each field label gets a leading asterisk to mark it as required, with non-breaking
        // spaces around the localized term.
        lblOldPwd.InnerHtml = string.Format("*&nbsp;{0}&nbsp;:",GetTermFromResource("OLD_PASSWORD"));
        lblNewPwd.InnerHtml = string.Format("*&nbsp;{0}&nbsp;:", GetTermFromResource("NEW_PASSWORD"));
        lblConfpwd.InnerHtml = string.Format("*&nbsp;{0}&nbsp;:", GetTermFromResource("CONFIRM_PASSWORD"));
        lblPageTitle.InnerHtml = GetTermFromResource("CHANGE_PASSWORD");        
        rqfOldPwd.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfConfPwd.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfNewPwd.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        revConfPwd.ErrorMessage = GetTermFromResource("INVALID_PASSOWRD_POLICY");
        revNewPwd.ErrorMessage = GetTermFromResource("INVALID_PASSOWRD_POLICY");
        cmvConfPwd.ErrorMessage = GetTermFromResource("PASSWORD_DOES_NOT_MATCH");
    }

    #region Control Events

    #region SubmitButton_Click

    protected void SubmitButton_Click(object sender, EventArgs e)
    {
        CxLogger.LogInformation(string.Format("User {0} requested to change password.",PortalUser.Username));
        // Validate runs the page's validators before IsValid is read; returning here leaves their
        // error messages displayed and makes no service call.
        Page.Validate();
        if (!Page.IsValid)
        {
            return;
        }
        // Only the old and new passwords are sent; the confirm box takes part in validation only.
        PriroRia.CxWSBasicRepsonse response =   m_DataGate.ChangePassword(ApplicationSessionID, txtOldPwd.Text, txtNewPwd.Text);
        if(response.IsSuccesfull)
        {
            try
            {
                // Passing true ends the response after the redirect, which ASP.NET does by
                // aborting the thread.
                Response.Redirect("Projects.aspx", true);
            }
            catch
            { }
        }
        else
        {
            // A failed change surfaces as an exception carrying the service's error message rather
            // than as text on this page.
            throw new Exception(string.Format("Password update failed. {0}", response.ErrorMessage));
        }
        CxLogger.LogInformation(string.Format("User {0} password changed successfully. Session id: {0}", PortalUser.Username));
    }

    #endregion

    #endregion
}
