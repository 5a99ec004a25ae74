/*
 * Lets a user pick a folder on a shared file system and a source-control action, then stores that
 * choice in session. On first load the action list is filled for the TeamId query value, and a
 * root tree node is added with its first layer of subfolders fetched. Each later expansion calls
 * back to the server to load that node's children. Node values hold the slash-separated path below
 * the root label, which is turned into a backslash path before it is sent to the service. The OK
 * handler builds the pulling request from the selected node and the session credentials.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;

public partial class SourcePullingDialog : CxPortalPage
{
    /// <summary>
    /// Kept in ViewState so that the root label's length is still there on postbacks, where tree
    /// paths are trimmed by it; reads assume bindlabels has already stored the value.
    /// </summary>
    private string rootLabel
    {
        get { return ViewState["rootLabel"].ToString(); }
        set { ViewState["rootLabel"] = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            BindPage();
        }
    }

    protected override void bindlabels()
    {
        this.OkButton.Text = GetTermFromResource("OK");
        this.CancelButton.Text = GetTermFromResource("CANCEL");
        this.IncludeSubFolders.Text = GetTermFromResource("INCLUDESUBFOLDERS");
        this.rootLabel = GetTermFromResource("ROOT");
        this.TitleLabel.Text = GetTermFromResource("SELECT_COMMAND");
    }
    
    private void BindPage()
    {
        this.BindActions();

        // The root's empty value makes GetNextLayer request the top layer with an empty path.
        RadTreeNode rootNode = new RadTreeNode(rootLabel, "");
        rootNode.ExpandMode = TreeNodeExpandMode.ServerSideCallBack;
        rootNode.ImageUrl = @"~/Images/Icons/folder.png";
        this.PageTreeView.Nodes.Add(rootNode);

        this.GetNextLayer(rootNode);
    }

    private void GetNextLayer(RadTreeNode currentNode)
    {
        // Clearing first keeps a repeated expand callback from adding duplicate children.
        currentNode.Nodes.Clear();

        PriroRia.Credentials cred = new PriroRia.Credentials();
        cred.User = Session["cxUserName"].ToString();
        cred.Pass = Session["cxPassword"].ToString();

        string currentPath = string.Empty;
        // Slashes in the stored value become backslashes and a leading backslash is added; the
        // root's empty value is sent unchanged.
        if (!string.IsNullOrEmpty(currentNode.Value))
        {
            if (currentNode.Value.Contains('/'))
            {
                currentPath = currentNode.Value.Replace(@"/", @"\");
            }
            currentPath = @"\" + currentPath;
        }
        
        PriroRia.CxWSResponseFileSystemLayer response = m_DataGate.GetSharedFileSystemLayer(Session["cxSessionId"].ToString(),
            currentPath, cred);
        // On failure no nodes are added and the encoded error text is shown instead; a null folder
        // list leaves the node unexpanded.
        if (response.IsSuccesfull)
        {
            if (response.FolderList != null)
            {
                RadTreeNode newNode;

                foreach (string str in response.FolderList)
                {
                    newNode = new RadTreeNode();
                    newNode.Text = str;
                    // FullPath starts with the root label, so cutting off its length leaves the
                    // parent's path below the root, and the folder name is appended after a slash.
                    newNode.Value = currentNode.FullPath.Substring(this.rootLabel.Length, currentNode.FullPath.Length - this.rootLabel.Length) 
                        + @"/" + str;
                    newNode.ExpandMode = TreeNodeExpandMode.ServerSideCallBack;
                    newNode.ImageUrl = @"~/Images/Icons/folder.png"; 
                    currentNode.Nodes.Add(newNode);
                }

                currentNode.Expanded = true;
            }
        }
        else
        {
            this.ErrorDiv.InnerHtml = HttpUtility.HtmlEncode(response.ErrorMessage);
        }
    }

    protected void PageTreeView_NodeExpand(object sender, RadTreeNodeEventArgs e)
    {
        // Reached because each node uses the server-side callback expand mode.
        this.GetNextLayer(e.Node);
    }

    private void BindActions()
    {
        string teamId = Request.QueryString["TeamId"];
        

        PriroRia.CxWSResponseSourceActionList response = m_DataGate.GetSourceControlActionList(
            (string)Session["cxSessionId"], teamId);
        if (response.IsSuccesfull)
        {
            foreach (PriroRia.Action action in response.ActionList)
            {
                // The action name serves as both text and value, so SelectedValue in the OK
                // handler is the name.
                this.ActionsDropDownList.Items.Add(new RadComboBoxItem(action.ActionName, action.ActionName)); 
            }
        }
        else
        {
            this.ErrorDiv.InnerHtml = HttpUtility.HtmlEncode(response.ErrorMessage);
        }
    }
    protected void OkButton_Click(object sender, EventArgs e)
    {
        PriroRia.ScanPath[] paths = new PriroRia.ScanPath[1];
        PriroRia.ScanPath scanPath = new PriroRia.ScanPath();
        string path = string.Empty;
        // Without a selection an info message is shown and the method returns before anything is
        // stored.
        if (this.PageTreeView.SelectedNode != null)
        {
            // Same trimming as the node values; selecting the root leaves an empty string here,
            // which then becomes a single backslash.
            path = this.PageTreeView.SelectedNode.FullPath.Substring(this.rootLabel.Length, this.PageTreeView.SelectedNode.FullPath.Length - this.rootLabel.Length);
            if (!string.IsNullOrEmpty(this.PageTreeView.SelectedNode.FullPath))
            {
                if (path.Contains('/'))
                {
                    path = path.Replace(@"/", @"\");
                }
                path = @"\" + path;
                scanPath.Path = path;
                paths[0] = scanPath;
            }
            this.PathTextBox.Text = path;
        }
        else
        {
            this.ShowInfoMessage(GetTermFromResource("SOURCEPULLINGISMUST"));
            return;
        }
        // This runs only with a node selected, and the selected path entry is saved to the
        // session.
        CxSourcePulling pulling = new CxSourcePulling();
        pulling.Credentials = new PriroRia.Credentials();
        pulling.Credentials.User = Session["cxUserName"].ToString();
        pulling.Credentials.Pass = Session["cxPassword"].ToString();
        pulling.PathList = paths;
        pulling.Action = this.ActionsDropDownList.SelectedValue;
        // The request is handed over through this session key rather than through the page's
        // response.
        Session["SELECTED_PULLING_SOURCE"] = pulling;

        // Registers the Return2Caller call so that it runs on the client once this response loads.
        ScriptManager.RegisterStartupScript(this, GetType(), "Return2Caller", "Return2Caller()", true);      
    }
}
