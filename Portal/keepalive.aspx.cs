using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Text;

public partial class KeepAlive : System.Web.UI.Page
{

    /// <summary>
    /// Each request refreshes the session timeout; writing the stored value back lets the caller
    /// confirm the same session survived.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // A quick salt for the session key
        string sSalt = "SESSION_SALT_PLACEHOLDER";

        // create a slated version for these purposes - mistrusting sessionID
        if (Session["SaltedSessionID"] == null)
        {
            // Set only on the first call, so every later call in this session returns the same
            // string.
            using (SHA256 sha = SHA256.Create())
            {
                Session["SaltedSessionID"] = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(Session.SessionID + sSalt)));
            }
        }

        // prove that we have the session
        Response.Write(Session["SaltedSessionID"]);
    }

}
