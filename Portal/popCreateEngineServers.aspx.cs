using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using System.Web.Services;

using Telerik.Web.UI;

public partial class popCreateEngineServers : CxPortalPage
{
    protected const string k_RequiredFieldLabelPrefix = "*&nbsp;";
    private const string k_CloseScript = "_closeCreateUser";

    //we use it to mow if its a create or edit
    private const string ISEDIT = "isEdit";
    private const string ENGINEID = "EngineId";
    private const string MAXSCANS = "MaxScans";


    private CxEngineServersDataHelper m_Helper = new CxEngineServersDataHelper();

    private long engineId;


    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)(this.Context.Profile);
        }
    }
    protected global_asax ApplicationInstance
    {
        get
        {
            return (global_asax)(this.Context.ApplicationInstance);
        }
    }

    /// <summary>
    /// Specify in a derived class to initiate custom data retrieval and settings.
    /// </summary>
    protected override void customInitPage()
    {
       
    }

    /// <summary>
    /// return the staus of the isEditor False is create .
    /// </summary>
    private bool IsEdit
    {
        // Unboxing throws if the view state entry is missing, so IsEdit must be set on first load
        // before any postback reads it.
        get { return (bool)ViewState[ISEDIT]; }
        set { ViewState[ISEDIT] = value; }
    }
    private long EngineId
    {
        get { return (long)ViewState[ENGINEID]; }
        set { ViewState[ENGINEID] = value; }
    }
    private int MaxScans
    {
        get { return (int)ViewState[MAXSCANS]; }
        set { ViewState[MAXSCANS] = value; }
    }
    #region Events

    protected void Page_Load(object sender, EventArgs e)
	{  
        if (!PortalUser.IsAllowed2ManageServer)
        {
            throw new Exception("Not allowed to manage servers");
        }

        if (!IsPostBack)
		{
		    // Set on every fresh load because the getter throws if the flag is missing.
		    IsEdit = false;
            //if we are coming in for edit
            if (Request.QueryString["id"] != null )
            {
                // TryParse decides the mode: an id that is not a valid long leaves IsEdit false,
                // so the page silently falls back to create.
                IsEdit = long.TryParse(Request.QueryString["id"], out engineId);
                if (IsEdit)
                {
                    EngineId = engineId;
                    DataTable dt = m_Helper.GetAllEngineServers();
                    // Find looks up by the table's primary key; if no row matches, dr is null and
                    // the page stays in create mode.
                    DataRow dr = dt.Rows.Find(EngineId);
                    IsEdit = dr != null;
                    if (IsEdit)
                    {
                        this.txtName.Text = dr["Name"].ToString();
                        this.txtUri.Text = dr["Uri"].ToString();
                        // The stored MaxScans is kept in view state so an update can send it back
                        // unchanged, since the form has no field for it.
                        MaxScans = Convert.ToInt32(dr[MAXSCANS]);
                        this.lblPageTitle.Text = GetTermFromResource("EDIT_ENGINE_SERVER");
                        btnCreateEngine.Text = GetTermFromResource("UPDATE");
                        btnCancel.Text = GetTermFromResource("CANCEL");
                    }
                }
            }

        }
	}

   


    protected void btnCreateEngine_Click(object sender, EventArgs e)
    {
        if(Page.IsValid)
        {
            if (!IsEdit)
            {
                PriroRia.CxEngineServer engineServer = new PriroRia.CxEngineServer();
                engineServer.id = -1;
                engineServer.serverName = txtName.Text;
                engineServer.uri = txtUri.Text;

                // New servers get a fixed maxScans of 99999; the form never asks for a limit.
                engineServer.maxScans = 99999;


                // The helper returns -1 when creation fails, so that value is treated as an error,
                // not an id.
                long newServerId = m_Helper.CreateEngineServer(engineServer);
                if (newServerId != -1)
                {
                    // Sets returnId for the calling window before closing; Close is wrapped in try
                    // so a missing opener does not raise a script error.
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), k_CloseScript, String.Format("returnId = {0} ;try{{Close(false);}}catch(e){{}}", newServerId), true);
                }
                else
                {
                    ShowInfoMessage(GetTermFromResource("GENERAL_ERROR"));
                }    

            }
            // Read again after the create branch; since nothing in the create branch sets IsEdit,
            // at most one branch runs.
            if (IsEdit)
            {
                PriroRia.CxEngineServer engineServer = new PriroRia.CxEngineServer();
                engineServer.id = EngineId;
                engineServer.serverName = txtName.Text;
                engineServer.uri = txtUri.Text;

                engineServer.maxScans = MaxScans;


                bool updated = m_Helper.UpdateEngineServer(engineServer);
                if (updated)
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), k_CloseScript, String.Format("returnId = {0} ;try{{Close(false);}}catch(e){{}}", EngineId), true);
                }
                else
                {
                    ShowInfoMessage(GetTermFromResource("GENERAL_ERROR"));
                }
            }
        }


    }
    #endregion EventS


    /// <summary>
    /// Assign terms to all lables on current page.
    /// </summary>
    protected override void bindlabels()
    {
        lblFName.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("NAME") + ":";
        // On an edit load this title and the button text are replaced in Page_Load, so this only
        // gives the create defaults.
        lblPageTitle.Text = GetTermFromResource("CREATE_ENGINE_SERVER");

        // Overwrites the label set two lines above, so only SERVER_NAME is shown.
        lblFName.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("SERVER_NAME") + ":";
        lblURI.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("SERVER_URI") + ":";

        rqfCommand.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfFName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        casUri.ErrorMessage = GetTermFromResource("URI_NOT_WELL_FORMATED");

        btnCreateEngine.Text = GetTermFromResource("CREATE");
        btnCancel.Text = GetTermFromResource("CANCEL");
    }
    protected void IsValidUri(Object source, ServerValidateEventArgs args)
    {
        // Server check matching the client-side web method: only absolute, well-formed URIs pass,
        // so relative paths are rejected.
        args.IsValid = Uri.IsWellFormedUriString(args.Value, UriKind.Absolute);
    }

    /// <summary>
    /// WebMetiode to test the uri
    /// </summary>
    [WebMethod]
    public static bool IsValidUri(string uri)
    {
        return Uri.IsWellFormedUriString(uri, UriKind.Absolute);
    }
}
