/*
 * A pop-up page where a user allowed to manage post-scan actions defines a new source-control
 * action to run before or after a scan. Page_Load blocks users without that permission and fills
 * the argument choices, while customInitPage fills the executable and type lists and wires the
 * name validator. A valid click appends a row to the helper's action table and saves it. On
 * success, a client script closes the pop-up and refreshes the parent grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

public partial class popCreatePostScanAction : CxPortalPage 
{
    protected const string k_RequiredFieldLabelPrefix = "*&nbsp;";

    private Common m_Common = new Common();
    private CxSourceControlActionDataHelper m_Helper = new CxSourceControlActionDataHelper();
    private const string k_CloseScript = "_closeCreateUser";

    protected void Page_Load(object sender, EventArgs e)
    {
        // The throw comes before any list is filled, so these users never get a usable page.
        if (false == this.PortalUser.IsAllowedToManagePostScanAction)
            throw new Exception(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_POST_SCAN_ACTION"));

        // The three argument choices are added only on the first request, not again on each
        // postback.
        if (!IsPostBack)
        {
            ArgsDropDownList.Items.Add(new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("NONE"), ""));
            ArgsDropDownList.Items.Add(new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("SCAN_RESULT_XML"), "[XML_output]"));
            ArgsDropDownList.Items.Add(new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("SCAN_RESULT_EXCEL"), "[Excel_output]"));
        }
    }
    #region Events Handlers...
    protected void btnCreateSourceAction_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            DataTable allActions = m_Helper.GetAllActions();
            // Bracket placeholders become angle-bracket ones before storing, so "-f [XML_output]"
            // is saved as "-f <XML_output>".
            string args = txtArgument.Text.Replace("[XML_output]", "<XML_output>");
            args = args.Replace("[Excel_output]", "<Excel_output>");

            // The values are added by position, so they must match the table's column order.
            // Command and arguments are joined by one space, which leaves a trailing space when no
            // arguments are given.
            allActions.Rows.Add(txtName.Text, txtCommand.Text + " " + args, ((PriroRia.CxPredefinedCommandType)Convert.ToInt32(typeList.SelectedValue)));

            bool save = m_Helper.SaveAllActions(allActions);

            if (save)
            {
                // This runs only when the save reports success, and the try/catch swallows client
                // errors from Close or RefreshGrid.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), k_CloseScript, "try{Close(false);parent.RefreshGrid();}catch(e){}", true);
            }
        }
    }
    #endregion

    #region Overridden Methods...
    /// <summary>
    /// Page related common initialization, adding controls programmatically.
    /// </summary>
    protected override void customInitPage()
    {
        CommandList.Items.Add(new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("NONE"), ""));
        string[] arr = m_Helper.GetExecutableList();
        foreach (string item in arr)
        {
            CommandList.Items.Add(new Telerik.Web.UI.RadComboBoxItem(item, item));
        }

        // Item values are the enum's integers as strings, which the click handler and the name
        // check parse back.
        typeList.Items.Add(new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("POST_SCAN_ACTION"), ((int)(PriroRia.CxPredefinedCommandType.SourceControlAfterScan)).ToString()));
        typeList.Items.Add(new Telerik.Web.UI.RadComboBoxItem(GetTermFromResource("PRE_SCAN_ACTION"), ((int)(PriroRia.CxPredefinedCommandType.SourceControlBeforeScan)).ToString()));

        cvName.ServerValidate += new ServerValidateEventHandler(cvName_ServerValidate);
    }

    /// <summary>
    /// Page labels handling.
    /// </summary>
    protected override void bindlabels()
    {
        //labels...
        lblFName.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("NAME") + ":";
        lblCommand.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("COMMAND") + ":";
        lbArgument.InnerHtml = GetTermFromResource("ARGUMENTS") + ":";
        lblType.InnerHtml = GetTermFromResource("ACTION_TYPE") + ":";
        //page title...
        lblPageTitle.Text = GetTermFromResource("CREATE_ACTION");
        //validators messages...
        rqfCommand.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        rqfFName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        cvCommand.ErrorMessage = GetTermFromResource("EXECUTABLE_NAME_IS_INVALID");
        cvName.ErrorMessage = GetTermFromResource("ACTION_ALREADY_EXISTS");
        //buttons...
        btnCreateSourceAction.Text = GetTermFromResource("CREATE");
        btnCancel.Text = GetTermFromResource("CANCEL");
    }
    #endregion

    /// <summary>
    /// Any value containing a space is rejected. Otherwise only ".exe", ".bat" or ".cmd" pass,
    /// compared case-sensitively, so "scan.bat" passes while "my scan.bat" and "SCAN.BAT" fail.
    /// </summary>
    public void ServerValidation(object source, ServerValidateEventArgs arguments)
    {
        if (arguments.Value.Contains(" "))
        {
            arguments.IsValid = false;
            return;
        }

        string extension = Path.GetExtension(arguments.Value);

        arguments.IsValid = ((extension == ".exe") || (extension == ".bat") || (extension == ".cmd"));
    }
    void cvName_ServerValidate(object source, ServerValidateEventArgs args)
    {
        // If the session holds no DataTable under "postScan", the name is rejected outright and no
        // action can be created.
        if (HttpContext.Current.Session != null && HttpContext.Current.Session["postScan"] is DataTable && (DataTable)HttpContext.Current.Session["postScan"] != null)
        {
            DataTable dt = (DataTable)HttpContext.Current.Session["postScan"];

            // A duplicate means the same name, ignoring case, with the same type. "Notify" may
            // therefore exist once as a pre-scan action and once as a post-scan action.
            var rowsResults = from row in dt.AsEnumerable()
                              where row.Field<string>("name").Equals(txtName.Text, StringComparison.OrdinalIgnoreCase) && row.Field<int>("Type") == int.Parse(typeList.SelectedValue)
                              select row;

            args.IsValid = (rowsResults.Count() <= 0);
        }
        else
        {
            args.IsValid = false;
        }
    }
}
