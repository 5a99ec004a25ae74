/*
 * Lists the stored pre- and post-scan actions in a grid and lets a permitted user edit or delete
 * them. NeedDataSource loads every action from the helper, turns the angle-bracket output
 * placeholders into square-bracket form for display, and caches the table in Session["postScan"].
 * Delete and update change that cached table, turn the placeholders back into angle-bracket form
 * and save the whole table with SaveAllActions, then rebind. Hidden fields set in the browser
 * carry the selected action's name, command and type. PreRender matches grid rows against them and
 * fills the details panel. The name must be unique within its type, and commands are checked for a
 * plain executable file name.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CxControls;
using System.IO;
using System.Collections.Generic;
using Telerik.Web.UI;

public partial class PostScanAction : CxPortalPage
{
    /// <summary>
    /// Supplies the executable list for CommandList and reads and saves the full action table.
    /// </summary>
    CxSourceControlActionDataHelper m_Helper = new CxSourceControlActionDataHelper();

    /// <summary>
    /// Name of the selected action, taken from hdnSelUserID; it is the empty string when the field
    /// is unset, so later comparisons never see null.
    /// </summary>
    private string Name
    {
        get
        {
            if (string.IsNullOrEmpty(hdnSelUserID.Value))
                return "";

            return hdnSelUserID.Value;
        }
    }

    /// <summary>
    /// Full stored command of the selected action: the executable, then the arguments after the
    /// first space.
    /// </summary>
    private string Command
    {
        get
        {
            if (string.IsNullOrEmpty(hdnCommand.Value))
                return "";

            return hdnCommand.Value;
        }
    }

    /// <summary>
    /// Selected action type as text; FillPostActionData acts only on "0" and "1".
    /// </summary>
    private string Type
    {
        get
        {
            if (string.IsNullOrEmpty(hdnType.Value))
                return "";

            return hdnType.Value;
        }
    }

    protected const string k_AddSourceAction = "ADD_POST_SCAN_ACTION";
    protected const string k_RequiredFieldLabelPrefix = "*&nbsp;";
    private const string k_CreateNewSourceActionImage = "Images/ico/add.png";
    private RadToolBarButton m_rtbNewSourceAction;

    /// <summary>
    /// Sets the text of m_rtbNewSourceAction, so it depends on customInitPage having created that
    /// button before it runs.
    /// </summary>
    protected override void bindlabels()
    {
        lblScreenTitle.InnerHtml = GetTermFromResource("PRE_AND_POST_SCAN_ACTIONS");
        ActionGrid.Columns.FindByUniqueName("Name").HeaderText = GetTermFromResource("NAME");
        ActionGrid.Columns.FindByUniqueName("Command").HeaderText = GetTermFromResource("COMMAND");
        ActionGrid.Columns.FindByUniqueName("TypeName").HeaderText = GetTermFromResource("TYPE");
        m_rtbNewSourceAction.Text = GetTermFromResource("CREATE_NEW_ACTION");
        m_rtbNewSourceAction.ToolTip = GetTermFromResource("CREATE_NEW_ACTION");

        lblNoRecord.InnerText = GetTermFromResource("NO_RECORD_SELECTED");
        lblFName.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("NAME") + ":";
        lblCommand.InnerHtml = k_RequiredFieldLabelPrefix + GetTermFromResource("COMMAND") + ":";
        lbArgument.InnerHtml = GetTermFromResource("ARGUMENTS") + ":";
        
        rqfCommand.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        cvName.ErrorMessage = GetTermFromResource("ACTION_ALREADY_EXISTS");
        rqfFName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        cvCommand.ErrorMessage = GetTermFromResource("EXECUTABLE_NAME_IS_INVALID");

        btnCancel.Text = GetTermFromResource("CANCEL");
        btnUpdate.Text = GetTermFromResource("EDIT");
    }

    /// <summary>
    /// Runs on every request, so the create button and the grid event handlers are added again each
    /// time; inserting at index 0 puts the button first on the toolbar.
    /// </summary>
    protected override void customInitPage()
    {
        ActionGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";

        m_rtbNewSourceAction = new RadToolBarButton();
        m_rtbNewSourceAction.ImageUrl = k_CreateNewSourceActionImage;
        m_rtbNewSourceAction.Value = k_AddSourceAction;
        ActionGrid.AddToobarItemAt(m_rtbNewSourceAction, 0);

        ActionGrid.NeedDataSource += new GridNeedDataSourceEventHandler(ActionGrid_NeedDataSource);
        ActionGrid.PreRender += new EventHandler(ActionGrid_PreRender);

        if (!IsPostBack)
        {
            // The first entry has an empty value, so choosing it selects no executable.
            CommandList.Items.Add(new RadComboBoxItem(GetTermFromResource("NONE"), ""));
            string[] arrExec = m_Helper.GetExecutableList();

            foreach (string exec in arrExec)
            {
                CommandList.Items.Add(new RadComboBoxItem(exec, exec));
            }
        }
        cvName.ServerValidate += new ServerValidateEventHandler(cvName_ServerValidate);
    }

    /// <summary>
    /// The argument choices use the square-bracket tokens users see; save paths turn them into
    /// angle-bracket form.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ArgsDropDownList.Items.Add(new RadComboBoxItem(GetTermFromResource("NONE"), ""));
            ArgsDropDownList.Items.Add(new RadComboBoxItem(GetTermFromResource("SCAN_RESULT_XML"), "[XML_output]"));
            ArgsDropDownList.Items.Add(new RadComboBoxItem(GetTermFromResource("SCAN_RESULT_EXCEL"), "[Excel_output]"));
        }

        if (!PortalUser.IsAllowedToManagePostScanAction)
        {
            m_rtbNewSourceAction.Visible = false;
        }
    }

    /// <summary>
    /// Delete first checks permission and throws instead of ignoring the request. It finds the row
    /// by name, command and type, because the same name may exist for another type.
    /// </summary>
    protected void Grid_ItemCommand(object sender, GridCommandEventArgs e)
    {
        if (e.CommandName == "Delete")
        {
            if (!PortalUser.IsAllowedToManagePostScanAction)
            {
                throw new Exception(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_ACTIONS"));
            }
            DataTable dt = (DataTable)Session["postScan"];
            string name = (e.Item as GridDataItem).GetDataKeyValue("Name").ToString();
            string command = (e.Item as GridDataItem).GetDataKeyValue("Command").ToString();
            int type = (int)((e.Item as GridDataItem).GetDataKeyValue("Type"));

            DataRow drToDelete = dt.AsEnumerable().Where(row => row.Field<string>("Name") == name &&
                row.Field<string>("Command") == command && row.Field<int>("Type") == type).FirstOrDefault();

            dt.Rows.Remove(drToDelete);

            // SaveAllActions receives the whole table, so every remaining row is converted back;
            // "run.bat [XML_output]" is stored as "run.bat <XML_output>".
            foreach (DataRow dr in dt.Rows)
	        {
                string command2 = dr["Command"].ToString().Replace("[XML_output]", "<XML_output>");
                command2 = command2.Replace("[Excel_output]", "<Excel_output>");
                dr["Command"] = command2;
	        }
            
            if (!m_Helper.SaveAllActions(dt))
            {
                ShowInfoMessage(GetTermFromResource("GENERAL_ERROR"));
            }

            // Rebind raises NeedDataSource, which reloads the table from the helper and caches it
            // again.
            ActionGrid.Rebind();
        }
    }

    /// <summary>
    /// Builds the delete link's onclick script. The name is JavaScript-encoded and wrapped in
    /// escaped quotes, so a name Copy yields ConfirmWindow('&lt;message&gt;
    /// \'Copy\'?',event?event:null).
    /// </summary>
    private string getDeleteMessage(string commandName)
    {
        return string.Format("return ConfirmWindow('{0} {1}{2}{1}?',event?event:null);",
            GetTermFromResource("DELETE_ACTION_CONFIRMATION_MESSAGE"), @"\'", HttpUtility.JavaScriptStringEncode(commandName));
    }

    /// <summary>
    /// Selects only the first row whose name matches the hidden Name, ignoring case, even if
    /// several rows share that name.
    /// </summary>
    private void ActionGrid_PreRender(object sender, EventArgs e)
    {
        bool itemAlreadySelected = false;

        foreach (GridDataItem item in (sender as CxGrid).Items)
        {
            if ((!itemAlreadySelected) && 
                (((string)(item.GetDataKeyValue("Name"))).Equals(Name, StringComparison.OrdinalIgnoreCase)))
            {
                item.Selected = true;
                itemAlreadySelected = true;
            }

            HtmlImage imgDelete = item.FindControl("imgDelete") as HtmlImage;
            if (imgDelete != null)
            {
                // DataItem is a DataRowView only when the grid has just been data-bound, so the
                // confirmation script is attached only then.
                if (item.DataItem != null && item.DataItem is DataRowView)
                {
                    (item.FindControl("lbDelete") as LinkButton).OnClientClick =
                        getDeleteMessage((item.DataItem as DataRowView).Row["Name"].ToString());
                }
                imgDelete.Attributes["title"] = GetTermFromResource("DELETE_ACTION_TOOLTIP");
                if (!PortalUser.IsAllowedToManagePostScanAction)
                {
                    imgDelete.Visible = false;
                }
            }
        }

        // The details panel is shown only when the selected action is still in the grid.
        FillPostActionData(itemAlreadySelected);
    }

    /// <summary>
    /// For a selected action, all inputs are disabled and loaded from the hidden fields. origname
    /// keeps the loaded name so cvName can tell whether it was changed.
    /// </summary>
    private void FillPostActionData(bool isItemAlreadySelected)
    {
        if (isItemAlreadySelected)
        {
            txtName.Attributes["disabled"] = "disabled";
            txtCommand.Attributes["disabled"] = "disabled";
            txtArgument.Attributes["disabled"] = "disabled";
            ArgsDropDownList.Attributes["disabled"] = "disabled";
            ArgsDropDownList.Enabled = false;
            CommandList.Attributes["disabled"] = "disabled";
            CommandList.Enabled = false;
            txtName.Text = Name;
            txtName.Attributes["origname"] = Name;

            // HtmlDecode turns entities such as &lt; back into characters. The command is then
            // split at the first space: "run.bat [XML_output] -v" gives command "run.bat" and
            // arguments "[XML_output] -v".
            string tempCommand = Server.HtmlDecode(Command);
            int index = tempCommand.IndexOf(" ");
            if (index != -1)
            {
                txtCommand.Text = tempCommand.Substring(0, index);
                txtArgument.Text = tempCommand.Substring(index + 1);
            }
            else
            {
                txtCommand.Text = tempCommand;
            }
        }

        // Type "0" hides the output argument choices and "1" shows them; any other value leaves
        // their visibility unchanged.
        if (Type == "0")
        {
            ArgsDropDownList.Visible = false; 
        }
        else if (Type == "1")
        {
            ArgsDropDownList.Visible = true; 
        }

        pnlDetails.Visible = isItemAlreadySelected;
        pnlNoRecord.Visible = !(pnlDetails.Visible);
        if (!PortalUser.IsAllowedToManagePostScanAction)
        {
            btnUpdate.Enabled = false;
        }
    }

    /// <summary>
    /// Converts the stored placeholders for display before the grid and the session cache see the
    /// table.
    /// </summary>
    private void ActionGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        DataTable actionTable = m_Helper.GetAllActions();
        foreach (DataRow dr in actionTable.Rows)
        {
            string command = dr["Command"].ToString().Replace("<XML_output>", "[XML_output]");
            command = command.Replace("<Excel_output>", "[Excel_output]");
            dr["Command"] = command;
        }

        // The Name and Command key lets btnUpdate_Click find a row with Rows.Find. Type is not
        // part of it, so the load relies on each name and command pair being unique.
        actionTable.PrimaryKey = new DataColumn[] 
            { actionTable.Columns["Name"], actionTable.Columns["Command"] };

        (sender as CxGrid).DataSource = actionTable;
        // The delete, update and IsValidActionName paths all read this cached copy.
        Session["postScan"] = actionTable;
    }

    /// <summary>
    /// Rejects any value that contains a space, then requires the extension to match exactly:
    /// "run.bat" passes, while "RUN.BAT", "run" and an empty value fail.
    /// </summary>
    public void ServerValidation(object source, ServerValidateEventArgs arguments)
    {
        if (arguments.Value.Contains(" "))
        {
            arguments.IsValid = false;
            return;
        }
        string ext = Path.GetExtension(arguments.Value);
        arguments.IsValid = ((ext == ".exe") || (ext == ".bat") || (ext == ".cmd"));
    }

    /// <summary>
    /// Looks up the row by the original name and command from the hidden fields, because the text
    /// boxes may already hold the new values.
    /// </summary>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        if (!PortalUser.IsAllowedToManagePostScanAction)
        {
            throw new Exception(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_ACTIONS"));
        }
        if (Page.IsValid)
        {
            DataTable dt = (DataTable)this.Session["postScan"];
            DataRow drToUpdate = dt.Rows.Find(new object[] { Name, Command });
            drToUpdate["Name"] = txtName.Text;

            string finalCommand = txtArgument.Text.Replace("[XML_output]", "<XML_output>");
            finalCommand = finalCommand.Replace("[Excel_output]", "<Excel_output>");
            // Joins the command and arguments with one space; "run.exe" with no arguments is
            // stored as "run.exe ".
            drToUpdate["Command"] = txtCommand.Text + " " + finalCommand;

            // Every row is converted again because SaveAllActions writes the whole table.
            foreach (DataRow dr in dt.Rows)
            {
                string command = dr["Command"].ToString().Replace("[XML_output]", "<XML_output>");
                command = command.Replace("[Excel_output]", "<Excel_output>");
                dr["Command"] = command;
            }

            if (!m_Helper.SaveAllActions(dt))
            {
                ShowInfoMessage(GetTermFromResource("GENERAL_ERROR"));
            }

            ActionGrid.Rebind();
        }
    }

    protected void btnUserDetail_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Checks uniqueness only when the name changed, ignoring case, so renaming "Copy" to "copy"
    /// passes without a lookup. Int32.Parse throws if hdnType is empty or not a number.
    /// </summary>
    private void cvName_ServerValidate(object source, ServerValidateEventArgs args)
    {
        if (!(txtName.Text.Equals(txtName.Attributes["origname"], StringComparison.OrdinalIgnoreCase)))
        {
            args.IsValid = IsValidActionName(txtName.Text, Int32.Parse(hdnType.Value));
        }
        else
        {
            args.IsValid = true;
        }
    }

    /// <summary>
    /// Exposed as a page web method so the client can check a name before posting. It returns true
    /// only when the cached table has no row with the same name, ignoring case, and the same type;
    /// with no session or no cached table it returns false.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static bool IsValidActionName(string i_Name, int i_Type)
    {
        if (HttpContext.Current.Session != null && HttpContext.Current.Session["postScan"] is DataTable &&
            (DataTable)HttpContext.Current.Session["postScan"] != null)
        {
            DataTable dt = (DataTable)HttpContext.Current.Session["postScan"];
            return dt.AsEnumerable().
                Where(row => row.Field<string>("name").
                Equals(i_Name, StringComparison.OrdinalIgnoreCase)
                && row.Field<int>("Type") == i_Type).Count() <= 0;
        }
        return false;
    }

}
