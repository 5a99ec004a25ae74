/*
 * Serves a pop-up form that creates a preset from a name, either with no queries or as a copy of
 * an existing preset's query list. On the first request, a numeric id in the query string turns on
 * duplicate mode. The source preset is then fetched and stored in session along with a duplicate
 * flag, so later postbacks can still reach it. On submit, the name must pass the validators, and
 * the preset is created through the presets data helper. A successful create registers client
 * script that passes the new id back and closes the pop-up; a failure shows a general error
 * message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using ASP;

public class popCreatePreset : CxPortalPage, System.Web.SessionState.IRequiresSessionState {

    #region Fields
    /// <summary>
    /// Prepended to the name label's text, so it renders as an asterisk and a non-breaking space
    /// before the localized field name.
    /// </summary>
    protected const string k_RequiredFieldLabelPrefix = "*&nbsp;";
    private Common m_Common = new Common();
    private CxPresetsDataHelper m_Helper = new CxPresetsDataHelper();
    /// <summary>
    /// Receives the new preset's id from CreateNewPreset, and that value is written into the
    /// closing client script.
    /// </summary>
    protected long id = -1;
    const string k_CloseScript = "_closeCreateUser";
    const string ORIGINALPRESET = "originalPreset";
    const string ISDUPLICATE = "isDuplicate";
    /// <summary>
    /// Filled only while parsing the query string on the first request and not kept across
    /// postbacks, which is why the fetched preset itself goes into session.
    /// </summary>
    long orginialPresetId = -1;

    protected RadScriptBlock radScrBlck1;
    protected RadScriptManager RadScriptManager1;
    protected RadFormDecorator PageFormDecorator;
    protected Literal lblPageTitle;
    protected HtmlGenericControl lblFName;
    protected TextBox txtName;
    protected RequiredFieldValidator rqfFName;
    protected CustomValidator casName;
    protected RadButton btnCreateSourceAction;
    protected RadButton btnCancel;
    protected Panel pnlMain;
    protected HtmlForm form1;
    #endregion
        #region Properties
protected System.Web.Profile.DefaultProfile Profile {
get {
return (System.Web.Profile.DefaultProfile)Context.Profile;
}
}

protected global_asax ApplicationInstance {
get {
return ((global_asax)(this.Context.ApplicationInstance));
}
}

		private PriroRia.CxPresetDetails OriginalPreset
        {
            get { return Session[ORIGINALPRESET] as PriroRia.CxPresetDetails; }
            set { Session[ORIGINALPRESET] = value; }
        }

        /// <summary>
        /// Set only in customInitPage on the first request; bindlabels and the click handler read
        /// it on later postbacks.
        /// </summary>
        private bool IsDuplicate
        {
            get { return (bool)Session[ISDUPLICATE]; }
            set { Session[ISDUPLICATE] = value; }
        }
        #endregion
        #region Events
        protected override void customInitPage()
        {
            if(!IsPostBack)
            {
                IsDuplicate = false;

                if(Request.QueryString["id"] != null)
                {
                    // The flag is the parse result: id=42 gives true and an id of 42, while a
                    // non-numeric id such as id=abc gives false and falls back to creating a new
                    // preset.
                    IsDuplicate = long.TryParse(Request.QueryString["id"], out orginialPresetId);
                    if (IsDuplicate)
                    {
                        OriginalPreset = m_Helper.GetPresetDetails(orginialPresetId);
                        // Pre-fills the original's name so the user can edit it before submitting.
                        txtName.Text = OriginalPreset.name;
                    }
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every load, so a user without preset rights gets an exception before any
            // button handler runs.
            if (!PortalUser.IsAllowedToManagePresets) { throw new Exception("Not allowed to manage presets"); }
        }

        protected void btnCreatePreset_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                if (!IsDuplicate)
                {
                    PriroRia.CxPresetDetails newPreset = new PriroRia.CxPresetDetails();
                    newPreset.name = txtName.Text;
                    newPreset.owningteam = "6a019206-c015-4e9c-a0c1-37cd0df37012";
                    newPreset.isPublic = true;
                    // An empty array gives the new preset no queries.
                    newPreset.queryIds = new long[0];
                    bool result = m_Helper.CreateNewPreset(newPreset, out id);
                    if (result)
                    {
                        // The doubled braces escape string.Format, so an id of 17 produces
                        // returnId = 17 ;try{Close(false);}catch(e){} as the script.
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), k_CloseScript, string.Format("returnId = {0} ;try{{Close(false);}}catch(e){{}}", id), true);
                    }
                    else
                    {
                        ShowInfoMessage(GetTermFromResource("GENERAL_ERROR"));
                    }
                }
                else // Duplication
                {
                    PriroRia.CxPresetDetails newPreset = new PriroRia.CxPresetDetails();
                    newPreset.name = txtName.Text;
                    newPreset.owningteam = "6a019206-c015-4e9c-a0c1-37cd0df37012";
                    newPreset.isPublic = true;
                    // Takes the query ids from the preset kept in session, so this branch relies
                    // on the first request having stored it.
                    newPreset.queryIds = OriginalPreset.queryIds;
                    bool result = m_Helper.CreateNewPreset(newPreset, out id);
                    if (result)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), k_CloseScript, string.Format("returnId = {0} ;try{{Close(false);}}catch(e){{}}", id), true);
                    }
                    else
                    {
                        ShowInfoMessage(GetTermFromResource("GENERAL_ERROR"));
                    }
                }
            }
        }
        #endregion
        #region Methods
        protected override void bindlabels()
        {
            lblFName.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("NAME") + ":";

            // The title follows the session flag, so postbacks keep the duplicate wording.
            if(!IsDuplicate)
            {
                lblPageTitle.Text = GetTermFromResource("CREATE_NEW_PRESET");
            }
            else
            {
                lblPageTitle.Text = GetTermFromResource("CREATE_DUPLICATE_PRESET");
            }

            rqfFName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
            casName.ErrorMessage = GetTermFromResource("PRESET_NAME_NOT_VALID");

            btnCreateSourceAction.Text = GetTermFromResource("CREATE");
            btnCancel.Text = GetTermFromResource("CANCEL");
        }

        protected void IsValidPresetName(object source, ServerValidateEventArgs args)
        {
            // Passes the submitted control value to the web method, so the server validator and
            // page-method callers apply the same name rule.
            args.IsValid = IsPresetNameValid(args.Value);
        }
        #endregion

        #region WebMethods
        [System.Web.Services.WebMethod]
        public static bool IsPresetNameValid(string i_Username)
        {
            // Without a cxSessionId entry in session, every name is rejected and the helper is
            // never called.
            if (HttpContext.Current.Session["cxSessionId"] == null)
            {
                return false;
            }

            CxPresetsDataHelper dh = new CxPresetsDataHelper();
            PriroRia.CxWSBasicRepsonse result = dh.IsValidPresetName(i_Username);

            // The helper's success flag is the result; any unsuccessful response means the name is
            // invalid.
            if (!result.IsSuccesfull) { return false; }
            return true;
        }
        #endregion 
    }
