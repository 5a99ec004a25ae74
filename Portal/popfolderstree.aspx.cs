/*
 * Code-behind for a popup page that lets the user browse and check folders, either in a
 * source-control repository or on network shares, in a Telerik RadTreeView. The kind of tree comes
 * from the "Type" query string. On the first load the page builds a single root node, then expands
 * and checks any paths passed in "SelectPath". Later expansion is served by the static GetNodes
 * web method, which takes the tree kind from the client's context dictionary and takes repository
 * settings or share credentials from session state. The Go button re-roots the tree at a typed
 * path, and SetPath writes the final checked list into session state for other pages to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Telerik.Web.UI;

public partial class popFoldersTree : CxPortalPage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Attribute name set on the node built by addRootNode, so script can tell the synthetic root
    /// apart from real folders.
    /// </summary>
    protected const string k_RootAttribute = "root";
    /// <summary>
    /// Key the client puts in the context dictionary passed to GetNodes; static because GetNodes is
    /// static and cannot read this page's query string.
    /// </summary>
    protected static string TreeTypeContextParamName {get { return "treetype"; } }

    /// <summary>
    /// Repository type name taken from the session settings, or from a freshly built default
    /// settings object when none is stored.
    /// </summary>
    protected string SourceControlRepository
    {
        get
        {
            return m_SourceControlSettings.Repository.ToString();
        }
    }

    /// <summary>
    /// Re-read from the query string on every access. A missing value gives Uknown. A value
    /// Enum.Parse rejects is logged and also gives Uknown. Enum.Parse is case-sensitive and also
    /// accepts numeric strings.
    /// </summary>
    protected BrowseTreeType TreeType
    {
        get
        {
            BrowseTreeType l_TreeType = BrowseTreeType.Uknown;

            if (!String.IsNullOrEmpty(Request.QueryString[k_TreeTypeQueryStringParamName]))
            {
                try
                {
                    l_TreeType = (BrowseTreeType)Enum.Parse(typeof(BrowseTreeType), Request.QueryString[k_TreeTypeQueryStringParamName]);
                }
                catch
                {
                    CxLogger.LogError(String.Format("popFoldersTree.aspx : Invalid tree type {0}", Request.QueryString[k_TreeTypeQueryStringParamName]));
                    l_TreeType = BrowseTreeType.Uknown;
                }

            }

            return l_TreeType;
        }
    }

    /// <summary>
    /// Returns the object stored in the session, so assignments to its members (see
    /// cmbGit_SelectedIndexChanged) change the shared session copy. Without session settings, each
    /// access yields a new object.
    /// </summary>
    protected static PriroRia.SourceControlSettings m_SourceControlSettings
    {
        get
        {
            if (HttpContext.Current != null && HttpContext.Current.Session != null && HttpContext.Current.Session["cxSourceControlSettings"] != null)
            {
                return HttpContext.Current.Session["cxSourceControlSettings"] as PriroRia.SourceControlSettings;
            }
            else
            {
                return new PriroRia.SourceControlSettings();
            }
        }
    }

    /// <summary>
    /// Built from the session user name and password on each access; null when no user name is
    /// stored, which the data-gate calls receive as-is.
    /// </summary>
    private static PriroRia.Credentials m_Credentials
    {
        get
        {
            if (HttpContext.Current != null && HttpContext.Current.Session != null && HttpContext.Current.Session["cxUserName"] != null)
            {
                return new PriroRia.Credentials()
                {
                    User = HttpContext.Current.Session["cxUserName"].ToString(),
                    Pass = HttpContext.Current.Session["cxPassword"].ToString()
                };
            }

            return null;
        }
    }

    /// <summary>
    /// Reads txtPath after HTML-encoding it and normalizes the result for the repository type. For
    /// TFS: "proj" becomes "$/proj", "/proj" becomes "$/proj", "$proj" becomes "$/proj" and "$"
    /// becomes "$/". For SVN: "trunk" becomes "/trunk". TFS_GIT and network paths are returned only
    /// encoded.
    /// </summary>
    private string m_RootPath
    {
        get
        {
            string l_RetVal = Server.HtmlEncode(txtPath.Text);
            if (TreeType == BrowseTreeType.SourceControl)
            {
                if (m_SourceControlSettings.Repository == PriroRia.RepositoryType.TFS)
                {
                    if (!l_RetVal.StartsWith("$"))
                    {
                        if (!l_RetVal.StartsWith("/"))
                        {
                            l_RetVal = "$/" + l_RetVal;
                        }
                        else
                        {
                            l_RetVal = "$" + l_RetVal;
                        }
                    }
                    else
                    {
                        // Covers a "$" that is not followed by "/": the "$" is dropped and "$/" is
                        // put in front of the rest.
                        if (l_RetVal.Length < 2 || l_RetVal.Substring(1, 1) != "/")
                        {
                            l_RetVal = "$/" + l_RetVal.Substring(1);
                        }
                    }
                }
                else if (m_SourceControlSettings.Repository == PriroRia.RepositoryType.SVN)
                {
                    if (!l_RetVal.StartsWith("/"))
                    {
                        l_RetVal = "/" + l_RetVal;
                    }
                }
            }

            return l_RetVal;
        }
    }

    /// <summary>
    /// Prefix that folder values in the source-control tree start with: "$/" for TFS, "/" for SVN,
    /// and empty for TFS_GIT, for network trees and for unknown types. It is also the value of the
    /// root node, so the first web-service expansion asks for that path.
    /// </summary>
    private string m_RootPathPrefix
    {
        get
        {
            string l_RetVal = String.Empty;
            if (TreeType == BrowseTreeType.SourceControl)
            {
                switch (m_SourceControlSettings.Repository)
                {
                    case PriroRia.RepositoryType.TFS:
                        {
                            l_RetVal = "$/";
                        } break;

                    case PriroRia.RepositoryType.SVN:
                        {
                            l_RetVal = "/";
                        } break;
                    case PriroRia.RepositoryType.TFS_GIT:
                        {
                            l_RetVal = String.Empty;
                        } break;
                }
            }
            else if (TreeType == BrowseTreeType.Network)
            {
                l_RetVal = String.Empty;
            }

            return l_RetVal;
        }
    }

    /// <summary>
    /// Lazily filled cache behind SelectedPaths, kept for the life of one page instance.
    /// </summary>
    private List<string> m_SelectedPaths;
    /// <summary>
    /// Parses "SelectPath" as a ';'-separated list, dropping empty entries. Entries are sorted with
    /// the default string comparer, then trailing '/' and surrounding spaces are trimmed. For
    /// example "b/;a" yields ["a","b"]. Sorting puts a parent such as "a" before "a/b".
    /// </summary>
    private List<string> SelectedPaths
    {
        get
        {
            if (m_SelectedPaths == null)
            {
                m_SelectedPaths = new List<string>();

                if (!String.IsNullOrEmpty(Request.QueryString[k_SelectPathQueryStringParamName]))
                {
                    string[] splitter = Request.QueryString[k_SelectPathQueryStringParamName].Trim().Split(new char[] { ';' },
                                                                                                           StringSplitOptions.RemoveEmptyEntries);
                    var items = from path in splitter.OrderBy(path => path)                       
                                select path.TrimEnd(new char[] { '/' }).Trim();

                    m_SelectedPaths.AddRange(items);
                }
            }

            return m_SelectedPaths;
        }
    }


    /// <summary>
    /// Load-on-demand handler that the tree calls when a node with WebService expand mode is
    /// opened. It returns child nodes for node.Value. An unknown tree type, a failed lookup or an
    /// empty folder list all return an empty array.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static RadTreeNodeData[] GetNodes(RadTreeNodeData node, object context)
    {
        RadTreeNodeData[] l_RetVal = new RadTreeNodeData[0];

        string l_Path = node.Value;

        BrowseTreeType l_TreeType = BrowseTreeType.Uknown;
        // Context arrives as a dictionary from the client; anything else leaves the type Uknown
        // and no lookup is made.
        if (context != null && context is Dictionary<string, object> && 
            ((context as Dictionary<string, object>).ContainsKey(TreeTypeContextParamName)))
        {
            try
            {
                l_TreeType = (BrowseTreeType)Enum.Parse(typeof(BrowseTreeType), (context as Dictionary<string, object>)[TreeTypeContextParamName].ToString());
            }
            catch
            {
                CxLogger.LogError(String.Format("popFoldersTree.aspx : Invalid tree type {0}", (context as Dictionary<string, object>)[TreeTypeContextParamName].ToString()));
                l_TreeType = BrowseTreeType.Uknown;
            } 
        }

        CxDataGate l_DataGate = new CxDataGate();
        PriroRia.CxWSResponseFileSystemLayer l_FileSystemLayerWebResponse = null;
        // Repository children get TFS_GIT nodes that expand client-side, so no further web-service
        // calls are made for them; other repository nodes call back here when expanded.
        if (l_TreeType == BrowseTreeType.SourceControl)
        {
            l_FileSystemLayerWebResponse = l_DataGate.GetRepositoryFileSystemLayer(
                                                         HttpContext.Current.Session["cxSessionId"].ToString(), l_Path, m_SourceControlSettings);

            if ((l_FileSystemLayerWebResponse.IsSuccesfull) &&
                (l_FileSystemLayerWebResponse.FolderList != null) && l_FileSystemLayerWebResponse.FolderList.Length > 0)
            {
                List<RadTreeNodeData> l_RetValList = new List<RadTreeNodeData>(l_FileSystemLayerWebResponse.FolderList.Length);
                foreach (string folder in l_FileSystemLayerWebResponse.FolderList)
                {
                    RadTreeNodeData retNode = new RadTreeNodeData();
                    retNode.Text = folder;
                    retNode.ExpandMode = (m_SourceControlSettings.Repository == PriroRia.RepositoryType.TFS_GIT) ? TreeNodeExpandMode.ClientSide : TreeNodeExpandMode.WebService;
                    retNode.ImageUrl = k_FolderClosedImage;
                    retNode.ExpandedImageUrl = k_FolderOpenImage;
                    // Child value is the parent path plus "/folder", or plus "folder" when the
                    // parent already ends in "/". For example, "$/proj" gives "$/proj/src".
                    retNode.Value = l_Path.EndsWith("/") ? l_Path + folder : string.Format("{0}/{1}",l_Path, folder);
                    l_RetValList.Add(retNode);
                }

                l_RetVal = l_RetValList.ToArray();
            }
        }
        else if (l_TreeType == BrowseTreeType.Network)
        {
            // An empty path asks for the top level of the network, which this method treats as a
            // list of servers.
            l_FileSystemLayerWebResponse = l_DataGate.GetSharedFileSystemLayer(HttpContext.Current.Session["cxSessionId"].ToString(), l_Path,m_Credentials);
            if (l_FileSystemLayerWebResponse.IsSuccesfull && l_FileSystemLayerWebResponse.FolderList != null &&
                         l_FileSystemLayerWebResponse.FolderList.Length > 0)
            {
                List<RadTreeNodeData> l_RetValList = new List<RadTreeNodeData>(l_FileSystemLayerWebResponse.FolderList.Length);

                string folderClosedImage = k_FolderClosedImage;
                string folderOpenImage = k_FolderOpenImage;

                // Top-level entries become server nodes: "\\" is put in front of the name and the
                // server icon is used. For example "srv" gets the value "\\srv".
                if (String.IsNullOrEmpty(l_Path))
                {
                    l_Path = @"\\";
                                      
                    folderClosedImage = folderOpenImage = k_ServerImage;
                }
                else
                {
                    // Deeper levels add a backslash separator. For example "\\srv\share" plus
                    // "docs" gives "\\srv\share\docs".
                    l_Path += @"\";
                }

                foreach (string folder in l_FileSystemLayerWebResponse.FolderList)
                {
                    RadTreeNodeData retNode = new RadTreeNodeData();
                    retNode.Text = folder;
                    retNode.ExpandMode = TreeNodeExpandMode.WebService;
                    retNode.ImageUrl = folderClosedImage;
                    retNode.ExpandedImageUrl = folderOpenImage;
                    retNode.Value = string.Format("{0}{1}", l_Path, folder);
                    l_RetValList.Add(retNode);
                }

                l_RetVal = l_RetValList.ToArray();
            }
        }

        return l_RetVal;
    }

    /// <summary>
    /// Receives the user's final choice as a ';'-separated path list plus the tree type name. It
    /// stores a CxSourceControl or a CxSharedSource under a fixed session key; for any other type
    /// nothing is stored.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static void SetPath(string i_Path, string i_TreeType)
    {
        // Empty entries produced by consecutive or trailing ';' are skipped below, and each kept
        // entry is trimmed.
        string[] splitter = i_Path.Split(new char[] { ';' });

        List<PriroRia.ScanPath> pathList = new List<PriroRia.ScanPath>(splitter.Length);
        foreach (string scanPath in splitter)
        {
            if (!String.IsNullOrEmpty(scanPath))
            {
                pathList.Add(new PriroRia.ScanPath() { Path = scanPath.Trim() });
            }
        }

        BrowseTreeType l_TreeType = BrowseTreeType.Uknown;
        if (!String.IsNullOrEmpty(i_TreeType))
        {
            try
            {
                l_TreeType = (BrowseTreeType)Enum.Parse(typeof(BrowseTreeType), i_TreeType);
            }
            catch
            {
                l_TreeType = BrowseTreeType.Uknown;
            }
        }

        if (l_TreeType == BrowseTreeType.SourceControl)
        {
            CxSourceControl l_SessionVariable = new CxSourceControl();
            // Stores the current session settings object together with the paths, so any later
            // change to those settings is seen through this object as well.
            l_SessionVariable.Settings = m_SourceControlSettings;
            l_SessionVariable.PathList = pathList.ToArray();
            HttpContext.Current.Session["SELECTED_SOURCE_CONTROL"] = l_SessionVariable;
        }
        else if (l_TreeType == BrowseTreeType.Network)
        {
            CxSharedSource l_SessionVariable = new CxSharedSource();
            // Credentials may be null when no user name is in the session; they are stored as they
            // are.
            l_SessionVariable.Credentials = m_Credentials;
            l_SessionVariable.PathList = pathList.ToArray();
            HttpContext.Current.Session["SELECTED_SHARED_SOURCE"] = l_SessionVariable;
        }
    }

    /// <summary>
    /// The title is set only for the two known tree types; other labels and buttons are localized
    /// in every case.
    /// </summary>
    protected override void bindlabels()
    {
        if (TreeType == BrowseTreeType.SourceControl)
        {
            lblTitle.Text = GetTermFromResource("CHOOSESOURCEFOLDERS");
        }
        else if (TreeType == BrowseTreeType.Network)
        {
            lblTitle.Text = GetTermFromResource("CHOOSESHAREDFOLDERS");
        }

        lblRoot.InnerText = GetTermFromResource("ROOT_PATH");        

        btnCancel.Text = btnCancel.ToolTip = GetTermFromResource("CANCEL");
        btnOk.Text = btnOk.ToolTip = GetTermFromResource("OK");
        btnGo.Text = btnGo.ToolTip = GetTermFromResource("GO");

    }

    /// <summary>
    /// Runs only on the first request: the root node must exist before selectPaths, because the
    /// selection code uses Nodes[0]. Postbacks keep the tree from view state.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!IsPostBack)
        {
            setupTree();            
            selectPaths();
        }
    }

    /// <summary>
    /// Handlers are attached before base.OnInit so they are in place before postback events are
    /// raised.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        btnGo.Click +=new EventHandler(btnGo_Click);
        cmbGit.SelectedIndexChanged +=new RadComboBoxSelectedIndexChangedEventHandler(cmbGit_SelectedIndexChanged);
        base.OnInit(e);
    }

    /// <summary>
    /// Anything that is not a network tree, Uknown included, goes through the source-control
    /// branch.
    /// </summary>
    private void selectPaths()
    {
        if (SelectedPaths.Count > 0)
        {
            if (TreeType == BrowseTreeType.Network)
            {
                selectPaths4UNC();
            }
            else
            {
                selectPaths4SourceControl();
            }
        }
    }

    /// <summary>
    /// Rebuilds the tree around the server of the first sorted selected path and checks each
    /// selected path, loading only the ancestors it needs. For example "\\srv\share\a" splits into
    /// ["srv","share","a"], so the root becomes "\\srv".
    /// </summary>
    private void selectPaths4UNC()
    {
        string[] exploded = SelectedPaths[0].Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
        string pathStart = @"\\" + exploded[0];

        // The root from addRootNode is reused: it is renamed to the server and filled with that
        // server's shares.
        RadTreeNode l_ParentNode = rdFoldersTree.Nodes[0];

        PriroRia.CxWSResponseFileSystemLayer l_rootfileSystemLayerResponse = m_DataGate.GetSharedFileSystemLayer(base.ApplicationSessionID, pathStart, m_Credentials);
        if (l_rootfileSystemLayerResponse.IsSuccesfull && l_rootfileSystemLayerResponse.FolderList != null && l_rootfileSystemLayerResponse.FolderList.Length > 0)
        {
            rdFoldersTree.Nodes[0].Text = pathStart;
            rdFoldersTree.Nodes[0].Value = pathStart;
            rdFoldersTree.Nodes[0].ImageUrl = k_FolderClosedImage;
            rdFoldersTree.Nodes[0].ExpandedImageUrl = k_FolderOpenImage;

            RadTreeNode l_NewNode;
            foreach (string folder in l_rootfileSystemLayerResponse.FolderList)
            {
                l_NewNode = new RadTreeNode();
                l_NewNode.Text = folder;
                l_NewNode.ExpandMode = TreeNodeExpandMode.WebService;
                l_NewNode.ImageUrl = k_FolderClosedImage;
                l_NewNode.ExpandedImageUrl = k_FolderOpenImage;
                l_NewNode.Value = String.Format(@"{0}\{1}", pathStart, folder);
                l_ParentNode.Nodes.Add(l_NewNode);
            }

            // After its children are added, the root is marked client-side, so the browser does
            // not fetch them again.
            l_ParentNode.Expanded = true;
            l_ParentNode.ExpandMode = TreeNodeExpandMode.ClientSide;

            foreach (string selectedPath in SelectedPaths)
            {
                // An entry with no segments ends the loop, so the paths after it are not
                // processed.
                string[] subfolders = selectedPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                if ((subfolders == null) || (subfolders.Length == 0))
                {
                    break;
                }

                //check if already exists
                l_ParentNode = rdFoldersTree.FindNodeByValue(selectedPath);

                if (l_ParentNode != null)
                {
                    l_ParentNode.Checked = true;
                }
                else
                {
                    //start from root
                    l_ParentNode = rdFoldersTree.FindNodeByValue(@"\\" + subfolders[0]);
                    if (l_ParentNode != null)
                    {
                        string path = @"\\";

                        // Walks every ancestor except the last segment. For "\\srv\share\a" the
                        // paths are "\\srv" and then "\\srv\share". Each ancestor not yet expanded
                        // is filled from the data gate and marked client-side.
                        for (int i = 0; i < subfolders.Length - 1; i++)
                        {
                            path += (i == 0 ? String.Empty : @"\") + subfolders[i];

                            l_ParentNode = rdFoldersTree.FindNodeByValue(path);
                            if ((l_ParentNode == null) || !l_ParentNode.Expanded)
                            {
                                if (l_ParentNode != null)
                                {
                                    l_ParentNode.Expanded = true;
                                    l_ParentNode.ExpandMode = TreeNodeExpandMode.ClientSide;
                                }
                                else if (l_ParentNode == null) break;


                                l_rootfileSystemLayerResponse = m_DataGate.GetSharedFileSystemLayer(base.ApplicationSessionID, path, m_Credentials);
                                if (l_rootfileSystemLayerResponse.IsSuccesfull && l_rootfileSystemLayerResponse.FolderList != null && 
                                    l_rootfileSystemLayerResponse.FolderList.Length > 0)
                                {
                                    foreach (string folder in l_rootfileSystemLayerResponse.FolderList)
                                    {
                                        l_NewNode = new RadTreeNode();
                                        l_NewNode.Text = folder;
                                        l_NewNode.ExpandMode = TreeNodeExpandMode.WebService;
                                        l_NewNode.ImageUrl = k_FolderClosedImage;
                                        l_NewNode.ExpandedImageUrl = k_FolderOpenImage;
                                        l_NewNode.Value = String.Format(@"{0}\{1}", path, folder);
                                        l_ParentNode.Nodes.Add(l_NewNode);
                                    }
                                }
                            }
                        }

                        // The target is looked up only among the direct children of its deepest
                        // ancestor, where the walk has just loaded it.
                        RadTreeNode l_SelectedNode = l_ParentNode != null ? l_ParentNode.Nodes.FindNodeByValue(selectedPath) : null;
                        if (l_SelectedNode != null)
                        {
                            l_SelectedNode.Checked = true;
                        }
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// Same approach as selectPaths4UNC, but for repositories: the root is filled from
    /// m_RootPathPrefix and segments are joined with "/".
    /// </summary>
    private void selectPaths4SourceControl()
    {
        RadTreeNode l_ParentNode = rdFoldersTree.Nodes[0];

        PriroRia.CxWSResponseFileSystemLayer l_rootfileSystemLayerResponse = m_DataGate.GetRepositoryFileSystemLayer(base.ApplicationSessionID, m_RootPathPrefix, m_SourceControlSettings);
        if (l_rootfileSystemLayerResponse.IsSuccesfull && l_rootfileSystemLayerResponse.FolderList != null && l_rootfileSystemLayerResponse.FolderList.Length > 0)
        {
            RadTreeNode l_NewNode;
            foreach (string folder in l_rootfileSystemLayerResponse.FolderList)
            {
                l_NewNode = new RadTreeNode();
                l_NewNode.Text = folder;
                l_NewNode.ExpandMode = (m_SourceControlSettings.Repository == PriroRia.RepositoryType.TFS_GIT) ? TreeNodeExpandMode.ClientSide : TreeNodeExpandMode.WebService;
                l_NewNode.ImageUrl = k_FolderClosedImage;
                l_NewNode.ExpandedImageUrl = k_FolderOpenImage;     
                // Top-level values: TFS_GIT joins the empty prefix with "/" (for example "/proj");
                // other types append to the prefix (for example "$/" plus "proj" gives "$/proj").
                if (m_SourceControlSettings.Repository == PriroRia.RepositoryType.TFS_GIT)
                {
                    l_NewNode.Value = String.Format("{0}/{1}",m_RootPathPrefix, folder);
                }
                else
                {
                    l_NewNode.Value = String.Format("{0}{1}", m_RootPathPrefix, folder);
                }
                l_ParentNode.Nodes.Add(l_NewNode);
            }

            l_ParentNode.Expanded = true;
            l_ParentNode.ExpandMode = TreeNodeExpandMode.ClientSide;

            foreach (string selectedPath in SelectedPaths)
            {
                // The prefix is added only when it is missing. With TFS, "proj/src" becomes
                // "$/proj/src", and the segments after the prefix are ["proj","src"].
                string pathFullValue = (selectedPath.StartsWith(m_RootPathPrefix) ? String.Empty : m_RootPathPrefix) + selectedPath;
                string[] subfolders = pathFullValue.Substring(m_RootPathPrefix.Length).Split(new char[] {'/'} , StringSplitOptions.RemoveEmptyEntries);

                if ((subfolders == null) || (subfolders.Length == 0))
                {
                    break;
                }

                //check if already exists
                l_ParentNode = rdFoldersTree.FindNodeByValue(pathFullValue );

                if (l_ParentNode != null)
                {
                    l_ParentNode.Checked = true;
                }
                else
                {
                    //start from root
                    l_ParentNode = rdFoldersTree.FindNodeByValue(m_RootPathPrefix + subfolders[0]);
                    if (l_ParentNode != null)
                    {
                        string path = m_RootPathPrefix;

                        // Builds each ancestor value from the prefix. For the example above the
                        // only ancestor is "$/proj", which is expanded and filled with
                        // "$/proj/<folder>" children when needed.
                        for (int i = 0; i < subfolders.Length - 1; i++)
                        {
                            path += (i == 0 ? String.Empty : "/") + subfolders[i];

                            l_ParentNode = rdFoldersTree.FindNodeByValue(path);
                            if ((l_ParentNode == null) || !l_ParentNode.Expanded)
                            {
                                if (l_ParentNode != null)
                                {
                                    l_ParentNode.Expanded = true;
                                    l_ParentNode.ExpandMode = TreeNodeExpandMode.ClientSide;
                                }
                                else if (l_ParentNode == null) break;


                                l_rootfileSystemLayerResponse = m_DataGate.GetRepositoryFileSystemLayer(base.ApplicationSessionID, path, m_SourceControlSettings);
                                if (l_rootfileSystemLayerResponse.IsSuccesfull && l_rootfileSystemLayerResponse.FolderList != null && 
                                    l_rootfileSystemLayerResponse.FolderList.Length > 0)
                                {
                                    foreach (string folder in l_rootfileSystemLayerResponse.FolderList)
                                    {
                                        l_NewNode = new RadTreeNode();
                                        l_NewNode.Text = folder;
                                        l_NewNode.ExpandMode = (m_SourceControlSettings.Repository == PriroRia.RepositoryType.TFS_GIT) ? TreeNodeExpandMode.ClientSide : TreeNodeExpandMode.WebService;
                                        l_NewNode.ImageUrl = k_FolderClosedImage;
                                        l_NewNode.ExpandedImageUrl = k_FolderOpenImage;
                                        l_NewNode.Value = String.Format("{0}/{1}", path, folder);
                                        l_ParentNode.Nodes.Add(l_NewNode);
                                    }
                                }
                            }
                        }

                        RadTreeNode l_SelectedNode = l_ParentNode != null ? l_ParentNode.Nodes.FindNodeByValue(pathFullValue ) : null;
                        if (l_SelectedNode != null)
                        {
                            l_SelectedNode.Checked = true;
                        }
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// For TFS_GIT repositories the Git view row is shown and the root-path row is hidden before
    /// the root node is added.
    /// </summary>
    private void setupTree()
    {
        if (TreeType == BrowseTreeType.SourceControl && m_SourceControlSettings.Repository == PriroRia.RepositoryType.TFS_GIT)
        {
            trgit.Visible = true;
            trselectroot.Visible = false;
            fillGitCombo();
        }

        addRootNode();       
    }

    /// <summary>
    /// Item values are GitLsRemoteViewType names so the change handler can parse them back. The
    /// item matching the stored view type is preselected, and none is selected when nothing
    /// matches.
    /// </summary>
    private void fillGitCombo()
    {
        trgit.Visible = true;
        cmbGit.Items.Add(new RadComboBoxItem(GetTermFromResource("GITBRANCHTAGSANDHEADS"), PriroRia.GitLsRemoteViewType.BRANCHTAGSANDHEADS.ToString()));
        cmbGit.Items.Add(new RadComboBoxItem(GetTermFromResource("GITBRANCHTAG"), PriroRia.GitLsRemoteViewType.TAGS.ToString()));
        cmbGit.Items.Add(new RadComboBoxItem(GetTermFromResource("GITBRANCHHEAD"), PriroRia.GitLsRemoteViewType.HEADS.ToString()));
        RadComboBoxItem l_CurrentLsType = cmbGit.Items.FindItemByValue(m_SourceControlSettings.GitLsViewType.ToString());

        if (l_CurrentLsType != null)
        {
            l_CurrentLsType.Selected = true;
        }
        
    }

    private void btnGo_Click(object sender, EventArgs e)
    {
        applyNewRoot();
    }

    /// <summary>
    /// Replaces the tree with one checked root at the normalized typed path. An empty path restores
    /// the default root. If the lookup fails, the current tree is kept and the "does not exist"
    /// message is shown through top.openInfo.
    /// </summary>
    private void applyNewRoot()
    {
        string l_PathToGetFoldersFrom = m_RootPath;
        PriroRia.CxWSResponseFileSystemLayer l_rootfileSystemLayerResponse = null;

        // An empty box resets to the default root without any data-gate call.
        if (String.IsNullOrEmpty(m_RootPath))
        {
            rdFoldersTree.Nodes.Clear();

            addRootNode();
            return;
        }

        if (TreeType == BrowseTreeType.SourceControl)
        {
            l_rootfileSystemLayerResponse = m_DataGate.GetRepositoryFileSystemLayer(base.ApplicationSessionID, l_PathToGetFoldersFrom, m_SourceControlSettings);

            // The tree is cleared as soon as the call succeeds. If the folder list is null in that
            // case, the tree stays empty.
            if (l_rootfileSystemLayerResponse.IsSuccesfull)
            {
                rdFoldersTree.Nodes.Clear();
                if (l_rootfileSystemLayerResponse.FolderList != null && l_rootfileSystemLayerResponse.FolderList.Length > 0)
                {
                    RadTreeNode l_RootNode = new RadTreeNode(m_RootPath,l_PathToGetFoldersFrom);
                    l_RootNode.ExpandMode = TreeNodeExpandMode.WebService;
                    l_RootNode.Checked = true;
                    l_RootNode.ImageUrl = k_FolderClosedImage;
                    l_RootNode.ExpandedImageUrl = k_FolderOpenImage;
                    rdFoldersTree.Nodes.Add(l_RootNode);


                    foreach (string folder in l_rootfileSystemLayerResponse.FolderList)
                    {
                        // Avoids a double slash: "$/" plus "proj" gives "$/proj", while "$/proj"
                        // plus "src" gives "$/proj/src".
                        RadTreeNode l_NewNode = new RadTreeNode(folder, l_PathToGetFoldersFrom.EndsWith("/") ? l_PathToGetFoldersFrom + folder : String.Format("{0}/{1}", l_PathToGetFoldersFrom, folder));
                        l_NewNode.ExpandMode = TreeNodeExpandMode.WebService;
                        l_NewNode.ImageUrl = k_FolderClosedImage;
                        l_NewNode.ExpandedImageUrl = k_FolderOpenImage;
                        l_RootNode.Nodes.Add(l_NewNode);
                    }
                    l_RootNode.Expanded = l_RootNode.Nodes.Count > 0;
                }
                else if (l_rootfileSystemLayerResponse.IsSuccesfull && l_rootfileSystemLayerResponse.FolderList != null &&
                         l_rootfileSystemLayerResponse.FolderList.Length == 0)
                {
                    RadTreeNode l_RootNode = new RadTreeNode(m_RootPath,l_PathToGetFoldersFrom);
                    l_RootNode.ExpandMode = TreeNodeExpandMode.WebService;
                    l_RootNode.Checked = true;
                    l_RootNode.Expanded = true;
                    l_RootNode.ImageUrl = k_FolderClosedImage;
                    l_RootNode.ExpandedImageUrl = k_FolderOpenImage;
                    rdFoldersTree.Nodes.Add(l_RootNode);
                }
            }
            else
            {
                // Guid.Empty gives a fixed script key, so only one such message block is
                // registered per request for this page type.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), Guid.Empty.ToString(),
                    string.Format("top.openInfo('{0}',null)", GetTermFromResource("FOLDER_DOES_NOT_EXIST")), true);
            }
        }
        else if (TreeType == BrowseTreeType.Network)
        {
            l_rootfileSystemLayerResponse = m_DataGate.GetSharedFileSystemLayer(base.ApplicationSessionID, l_PathToGetFoldersFrom, m_Credentials);
            if (l_rootfileSystemLayerResponse.IsSuccesfull)
            {
                rdFoldersTree.Nodes.Clear();
                if (l_rootfileSystemLayerResponse.FolderList!= null && l_rootfileSystemLayerResponse.FolderList.Length > 0)
                {
                    RadTreeNode l_RootNode = new RadTreeNode(m_RootPath,l_PathToGetFoldersFrom);
                    l_RootNode.ExpandMode = TreeNodeExpandMode.WebService;
                    l_RootNode.Checked = true;
                    l_RootNode.ImageUrl = k_FolderClosedImage;
                    l_RootNode.ExpandedImageUrl = k_FolderOpenImage;
                    rdFoldersTree.Nodes.Add(l_RootNode);


                    foreach (string folder in l_rootfileSystemLayerResponse.FolderList)
                    {
                        // Network children are always joined with a backslash, for example
                        // "\\srv\share" plus "docs" gives "\\srv\share\docs".
                        RadTreeNode l_NewNode = new RadTreeNode(folder, string.Format(@"{0}\{1}",l_PathToGetFoldersFrom, folder));
                        l_NewNode.ExpandMode = TreeNodeExpandMode.WebService;
                        l_NewNode.ImageUrl = k_FolderClosedImage;
                        l_NewNode.ExpandedImageUrl = k_FolderOpenImage;
                        l_RootNode.Nodes.Add(l_NewNode);
                    }

                    l_RootNode.Expanded = ((l_RootNode.Nodes.Count > 0));
                }
                else if(l_rootfileSystemLayerResponse.IsSuccesfull && l_rootfileSystemLayerResponse.FolderList != null &&
                         l_rootfileSystemLayerResponse.FolderList.Length == 0)
                {
                    RadTreeNode l_RootNode = new RadTreeNode(m_RootPath, l_PathToGetFoldersFrom);
                    l_RootNode.ExpandMode = TreeNodeExpandMode.WebService;
                    l_RootNode.Checked = true;
                    l_RootNode.Expanded = true;
                    l_RootNode.ImageUrl = k_FolderClosedImage;
                    l_RootNode.ExpandedImageUrl = k_FolderOpenImage;
                    rdFoldersTree.Nodes.Add(l_RootNode);
                }
            }
            else
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), Guid.Empty.ToString(),
                    string.Format("top.openInfo('{0}',null)", GetTermFromResource("FOLDER_DOES_NOT_EXIST")), true);
            }

        }
    }

    /// <summary>
    /// Query string names for the preselected path list and the tree type.
    /// </summary>
    private const string k_SelectPathQueryStringParamName = "SelectPath";
    private const string k_TreeTypeQueryStringParamName = "Type";

    /// <summary>
    /// Icon paths used by both the page-side and web-method node builders.
    /// </summary>
    private const string k_FolderClosedImage = "Images/Icons/ico/Folder_Closed.png";
    private const string k_FolderOpenImage = "Images/Icons/ico/Folder_Open.png";
    private const string k_ServerImage = "Images/Icons/ico/comp.png";
    private const string k_NetworkImage = "Images/Icons/ico/Network.png";

    /// <summary>
    /// Builds the default root, labelled NETWORK or ROOT. Its value is the type's prefix and its
    /// expand mode is WebService, so the first expansion calls GetNodes with that prefix. A network
    /// root's empty value returns the server list. The root attribute is stored as the string
    /// "True".
    /// </summary>
    private void addRootNode()
    {
        RadTreeNode l_RootNode = new RadTreeNode(TreeType == BrowseTreeType.Network ? GetTermFromResource("NETWORK"): GetTermFromResource("ROOT"), m_RootPathPrefix);
        l_RootNode.ExpandMode = TreeNodeExpandMode.WebService;
        l_RootNode.ImageUrl = TreeType == BrowseTreeType.Network ? k_NetworkImage : k_FolderClosedImage;
        l_RootNode.Value = m_RootPathPrefix;
        l_RootNode.Attributes[k_RootAttribute] = true.ToString();
        l_RootNode.ExpandedImageUrl = TreeType == BrowseTreeType.Network ? k_NetworkImage : k_FolderOpenImage;
        rdFoldersTree.Nodes.Add(l_RootNode);
    }

    /// <summary>
    /// Parses the chosen item value back into the enum and writes it into the session settings, so
    /// later repository calls use the new view. The tree is then reset to the default root so no
    /// nodes from the old view remain.
    /// </summary>
    private void cmbGit_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        if (TreeType == BrowseTreeType.SourceControl && m_SourceControlSettings.Repository == PriroRia.RepositoryType.TFS_GIT)
        {
            m_SourceControlSettings.GitLsViewType = (PriroRia.GitLsRemoteViewType)Enum.Parse(typeof(PriroRia.GitLsRemoteViewType), e.Value);

            rdFoldersTree.Nodes.Clear();
            addRootNode();
        }
    }
}
