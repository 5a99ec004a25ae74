/*
 * Drives a Telerik RadTreeView of repository folders for picking scan paths, holds a portal user's
 * login permissions, and fills a projects DataTable from a web service response. TreeUtil loads
 * each folder layer through the GetRepositoryFileSystemLayer callback when a node is expanded or
 * checked. It tracks checks in two places: a session list under "NewSelectedRadNodes", and a
 * semicolon-separated original selection reached through GetOriginalSelection and
 * SetOriginalSelection. SemiCheckOriginalSelection reapplies both lists to the loaded nodes after
 * binding, expanding, checking or reloading. It gives ancestors of chosen paths a partial state
 * through hidden placeholder children. The public entry points are BindTree for the first load,
 * NodeExpand and NodeCheck with RadTreeView event signatures, ReloadRoot, and
 * ExtractSelectedPaths, which turns checked nodes plus unmatched earlier paths into ScanPath
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Telerik.Web.UI;
using System.Collections;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Web.UI.HtmlControls;
using System.Xml.Xsl;
using System.Globalization;
using Telerik.Web.UI.Skins;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Filters;
using Telerik.Web.UI.Calendar;
using System.Xml.Serialization;


/// <summary>
/// This class is used to allow sharing functionalities between the several SO screens
/// </summary>
public class TreeUtil
{
    /// <summary>
    /// Reassigned from the sender or the tv argument in each public entry point, so every helper
    /// works on the control of the current request.
    /// </summary>
    private RadTreeView PageTreeView;
    private System.Web.SessionState.HttpSessionState Session;
    private string rootLabel;
    /// <summary>
    /// When null, node values are passed to the repository unchanged (see WSGetLayer) and the root
    /// is marked by AbsolutePathSlash alone.
    /// </summary>
    private Func<string, string> GetAbsolutePath;
    private Func<string, string> GetGeneralPath;
    private Func<string> GetOriginalSelection;
    /// <summary>
    /// Marker compared by IsRoot; fixed in the constructor, so later changes to the path callbacks
    /// do not move it.
    /// </summary>
    private string rootSign;
    private string AbsolutePathSlash;
    /// <summary>
    /// When true, new child nodes expand on the client and NodeCheck neither loads nor propagates
    /// checks to children.
    /// </summary>
    private bool IsOneLevelTree;
    /// <summary>
    /// Returns one folder layer for an absolute path; AddNodes reads IsSuccesfull, FolderList and
    /// ErrorMessage from it.
    /// </summary>
    private Func<string, PriroRia.CxWSResponseFileSystemLayer> GetRepositoryFileSystemLayer;
    private Action<string> ShowAlertMessage;
    private Action<string> SetOriginalSelection;
    /// <summary>
    /// When true, NodeCheck keeps at most one checked path in the session list and empties the
    /// original selection.
    /// </summary>
    private bool IsSingleSelect;

    /// <summary>
    /// Session-backed list of configured roots separated by ';'. The setter trims and turns null
    /// into "", so after RootPaths = null the getter returns "" and GetSpecifiedRoots returns null.
    /// </summary>
    protected static string RootPaths
    {
        get
        {
            return HttpContext.Current.Session["RootPaths"] as string;
        }
        set
        {
            HttpContext.Current.Session["RootPaths"] = (value == null ? "" : value).Trim();
        }
    }

    public TreeUtil(RadTreeView tv, 
        System.Web.SessionState.HttpSessionState ses, 
        string rootLabel,
        Func<string, string> GetAbsolutePath,
        Func<string, string> GetGeneralPath,
        Func<string> GetOriginalSelection,
        string AbsolutePathSlash,
        bool IsOneLevelTree,
        bool IsSingleSelect,
        Func<string, PriroRia.CxWSResponseFileSystemLayer> GetRepositoryFileSystemLayer,
        Action<string> ShowAlertMessage,
        Action<string> SetOriginalSelection)
    {
        this.PageTreeView = tv;
        this.Session = ses;
        this.rootLabel = rootLabel;
        this.GetAbsolutePath = GetAbsolutePath;
        this.GetGeneralPath = GetGeneralPath;
        this.GetOriginalSelection = GetOriginalSelection;
        // Reads the constructor parameter, so the root marker is known before any field is
        // assigned.
        this.rootSign = (GetAbsolutePath != null) ? GetAbsolutePath(rootLabel) : AbsolutePathSlash;
        this.AbsolutePathSlash = AbsolutePathSlash;
        this.IsOneLevelTree = IsOneLevelTree;
        this.GetRepositoryFileSystemLayer = GetRepositoryFileSystemLayer;
        this.ShowAlertMessage = ShowAlertMessage;
        this.SetOriginalSelection = SetOriginalSelection;
        this.IsSingleSelect = IsSingleSelect;
    }

    /// <summary>
    /// Adds the single root node with an empty value (so IsRoot is true for it) whose children load
    /// by server callback. It then resets configured roots, seeds the session list from the
    /// original selection and marks the tree.
    /// </summary>
    public void BindTree()
    {
        RadTreeNode node = new RadTreeNode(rootLabel, string.Empty);
        node.ExpandMode = TreeNodeExpandMode.ServerSideCallBack;
        node.ImageUrl = "~/Images/Icons/folder.png";
        PageTreeView.Nodes.Add(node);

        // Stores "", so expanding the root takes the standard repository listing unless roots are
        // stored again.
        RootPaths = null;

        // GetSelectionList returns null for an empty selection; the getter then replaces null with
        // a fresh empty list on its next read.
        NewSelectedNodes = GetSelectionList(GetOriginalSelection());

        // Only the root exists here; with a non-empty original selection it stays indeterminate
        // and, having no children yet, gets the two hidden placeholder children.
        SemiCheckOriginalSelection(GetTreeNodes());
    }

    /// <summary>
    /// Values of nodes checked during this session; the getter creates and stores an empty list the
    /// first time or after it was set to null.
    /// </summary>
    private IList<string> NewSelectedNodes
    {
        get
        {
            object list = Session["NewSelectedRadNodes"];
            if (list == null)
            {
                Session["NewSelectedRadNodes"] = list = new List<string>();
            }
            return list as IList<string>;
        }
        set
        {
            Session["NewSelectedRadNodes"] = value;
        }
    }

    #region ExtractSelectedPaths
    /// <summary>
    /// Filters out the root, indeterminate nodes and, when an original selection exists, nodes
    /// whose value prefixes one of its paths. It then summarizes parent and child checks and maps
    /// each remaining node through GetGeneralPath. Finally it appends original paths that no
    /// remaining node matches; message holds every added path followed by ';'.
    /// </summary>
    public void ExtractSelectedPaths(RadTreeView tv, out string message, out IList<PriroRia.ScanPath> pathList)
    {
        PageTreeView = tv;
        message = string.Empty;

        IList<string> selectedpaths = GetSelectionList(GetOriginalSelection());
        IList<RadTreeNode> checkedNodes;
        if (selectedpaths != null)
        {
            // A node whose value equals an original path is dropped here and comes back once
            // through the original-paths loop below, because no checked node then has that value.
            checkedNodes =
                   PageTreeView.CheckedNodes.Where(n => !IsRoot(n.Value) && !IsSemiSelected(n, selectedpaths) && n.CheckState != TreeNodeCheckState.Indeterminate).ToList();
        }
        else
        {
            checkedNodes =
                    PageTreeView.CheckedNodes.Where(n => !IsRoot(n.Value) && n.CheckState != TreeNodeCheckState.Indeterminate).ToList();
        }

        pathList = new List<PriroRia.ScanPath>(checkedNodes.Count);
        PriroRia.ScanPath pathItem = null;
        string generalpath;

        #region optimize
        #region SummarizeSelection
        // If every child of a node is checked, the children are dropped and the node stands for
        // them. If only some are checked and the node has children, the node itself is dropped and
        // its checked children stay. Items are removed from the list while n moves forward, so n is
        // moved back for each removal at or before it.
        for (int n = 0; n < checkedNodes.Count; n++)
        {
            // allChildChecked ends up true exactly when AllChildrenSelected is false, that is when
            // the node has no loaded children or some child is unchecked.
            RadTreeNode node = checkedNodes[n];
            bool allChildChecked = false;
            if (AllChildrenSelected(node))
            {
                for (int i = checkedNodes.Count - 1; i >= 0; i--)
                {
                    if (checkedNodes[i].ParentNode == node)
                    {
                        checkedNodes.RemoveAt(i);
                        // Example: node at index 3 with checked children at 1 and 5; removing 5
                        // leaves n alone, removing 1 moves n to 2, so the next pass at 3 reaches
                        // the item after the node.
                        if (i <= n) n--;
                    }
                }

            }
            else
            {
                allChildChecked = true;
            }
            // Children of the root are never collapsed into the root; when the parent is fully
            // checked this also removes the current node itself, since it is one of the siblings.
            if (!IsRoot(node.ParentNode.Value) && AllChildrenSelected(node.ParentNode))
            {
                for (int i = checkedNodes.Count - 1; i >= 0; i--)
                {
                    if (checkedNodes[i].ParentNode == node.ParentNode)
                    {
                        checkedNodes.RemoveAt(i);
                        if (i <= n) n--;
                    }
                }
            }

            // Remove returns false if the node was already taken out by the sibling sweep, so n is
            // not moved back twice.
            if (allChildChecked && node.Nodes.Count > 0 && checkedNodes.Remove(node))
            {
                n--;
            }
        }
        #endregion SummarizeSelection

        foreach (RadTreeNode node in checkedNodes)
        {

            // Nodes whose FullPath is root-valued add nothing; the rest add a ScanPath built from
            // GetGeneralPath(FullPath).
            if (!IsRoot(node.FullPath))
            {
                pathItem = new PriroRia.ScanPath();
                generalpath = GetGeneralPath(node.FullPath);
                pathItem.Path = generalpath;
                pathList.Add(pathItem);

                //Log file
                message += generalpath + ";";
            }
        }
        #endregion optimize

        #region LogDiscardedScanPaths
        // Keeps earlier choices that lie in branches never loaded or checked in this view; paths
        // overlapping a toggled node were already removed from the original selection by
        // NodeCheck.
        if (selectedpaths != null)
        {
            foreach (string pathStr in selectedpaths)
            {
                if (!checkedNodes.Any(n => n.Value == pathStr))
                {
                    generalpath = GetGeneralPath(pathStr);
                    pathItem = new PriroRia.ScanPath();
                    pathItem.Path = generalpath;
                    pathList.Add(pathItem);

                    //Log file
                    message += generalpath + ";";
                }
            }
        }
        #endregion LogDiscardedScanPaths
    }
    #endregion ExtractSelectedPaths

    #region RadTreeView Events


    /// <summary>
    /// Loads the expanded node's children from the repository, then reapplies the selection from
    /// the top level down so new children get their states.
    /// </summary>
    public void NodeExpand(object sender, RadTreeNodeEventArgs e)
    {
        PageTreeView = sender as RadTreeView; //superfluity in RAD Ajax Control
        GetNextLayer(e.Node);
        SemiCheckOriginalSelection(GetTreeNodes());
    }

    /// <summary>
    /// Records the check or uncheck in the session list and removes original paths overlapping the
    /// node. In multi-level mode, checking also loads the node's children and checks them all.
    /// </summary>
    public void NodeCheck(object sender, RadTreeNodeEventArgs e)
    {
        bool checkNode;

        PageTreeView = sender as RadTreeView; //superfluity in RAD Ajax Control
        checkNode = e.Node.Checked;

        // In single-select mode the session list and the earlier selection are emptied and checked
        // nodes are unchecked, so at most one path is ever recorded.
        if (IsSingleSelect)
        {
            NewSelectedNodes.Clear();
            SetOriginalSelection("");
            foreach (RadTreeNode node in PageTreeView.CheckedNodes.ToList())
            {
                node.Checked = false;
            }
            if (checkNode)
            {
                e.Node.Checked = true;
                NewSelectedNodes.Add(e.Node.Value);
            }
        }
        else if (checkNode)
        {
            NewSelectedNodes.Add(e.Node.Value);
        }
        else
        {
            // Remove drops a single occurrence of the value from the session list.
            string pathStr = NewSelectedNodes.FirstOrDefault(n => n == e.Node.Value);
            if (pathStr != null)
            {
                NewSelectedNodes.Remove(pathStr);
            }
        }
        // Setting Selected has to come after the check state changes above.
        e.Node.Selected = true; //leave here!!! (must be after uncheck - for events order believe Telerik...)

        IList<string> selectedpaths = GetSelectionList(GetOriginalSelection());
        // Checking or unchecking the root discards the whole original selection.
        if (IsRoot(e.Node.Value))
        {
            //uncheck all other paths
            SetOriginalSelection("");
        }
        else if (selectedpaths != null)
        {
            // Keeps only paths unrelated to the node by plain string prefix. Example: node "/a/b"
            // with "/a/b/c;/a;/x" keeps "/x" and stores it. A path such as "/a/bc" also counts as
            // under "/a/b".
            var paths = selectedpaths.Where(p => !p.StartsWith(e.Node.Value) && !e.Node.Value.StartsWith(p)).ToList();
            if (paths.Count < selectedpaths.Count)
            {
                SetOriginalSelection(string.Join(";", paths.ToArray()));
            }
        }

        // Unchecking does not reload or touch children here; only a check loads the layer and
        // pushes the state down.
        if (!IsOneLevelTree)
        {
            if (e.Node.Checked)
            {
                // AddNodes pre-checks new children when this node is already Checked, and the loop
                // below then sets every loaded descendant.
                GetNextLayer(e.Node);
                foreach (RadTreeNode node in e.Node.GetAllNodes())
                {
                    node.Checked = e.Node.Checked && e.Node.CheckState != TreeNodeCheckState.Indeterminate;
                }

                // A node without a parent (the root) is left unchecked after its children were
                // checked.
                if (e.Node.Checked && e.Node.ParentNode == null)
                {
                    e.Node.Checked = false;
                }

                SemiCheckOriginalSelection(GetTreeNodes());
            }
        }
    }

    /// <summary>
    /// Walks the given nodes and recurses into loaded children of mixed ones; does nothing when the
    /// original selection is empty. A non-root node whose value is in either list is checked with
    /// all descendants. One that prefixes no path in either list is unchecked with all descendants.
    /// Otherwise it stays indeterminate. Example: selection "/a/b" leaves "/a" mixed, checks "/a/b"
    /// and unchecks a sibling "/a/c".
    /// </summary>
    private void SemiCheckOriginalSelection(IList<RadTreeNode> nodes)
    {
        //semicheck inherited paths
        IList<string> selectedpaths = GetSelectionList(GetOriginalSelection());
        if (selectedpaths != null)
        {
            TreeNodeCheckState checkState;
            foreach (RadTreeNode node in nodes)
            {
                string currentPath = node.Value;
                checkState = TreeNodeCheckState.Indeterminate;
                if (!IsRoot(currentPath))
                {
                    if (selectedpaths.Contains(currentPath) || (NewSelectedNodes.Contains(currentPath))) 
                    {
                        checkState = TreeNodeCheckState.Checked;
                        ToggleCheckNode(node,true);
                    }
                    else if(!selectedpaths.Any(p=> p.StartsWith(currentPath))
                        && !(NewSelectedNodes.Any(p => p.StartsWith(currentPath))))
                    {
                        //uncheck parents without checked offspring:
                        checkState = TreeNodeCheckState.Unchecked;
                        ToggleCheckNode(node,false);
                    }
                }

                if (checkState == TreeNodeCheckState.Indeterminate && node.Nodes != null && node.Nodes.Count > 0)
                {
                    SemiCheckOriginalSelection(GetTreeNodes(node.Nodes));
                }

                if (checkState == TreeNodeCheckState.Indeterminate)
                {
                    // A root that already has loaded folders is skipped, so placeholders are never
                    // added beside its real children.
                    if (!IsRoot(currentPath) || node.Nodes == null || node.Nodes.Count == 0)
                    {
                        SemiCheckNode(node);
                    }
                }

            }
        }
    }

    #region Logic Method
    /// <summary>
    /// Copies the collection into a new list, so callers iterate a fixed set of nodes.
    /// </summary>
    private IList<RadTreeNode> GetTreeNodes()
    {
        return GetTreeNodes(PageTreeView.Nodes);
    }

    private IList<RadTreeNode> GetTreeNodes(RadTreeNodeCollection origNodes)
    {
        IList<RadTreeNode> list = new List<RadTreeNode>();
        foreach (RadTreeNode node in origNodes)
        {
            list.Add(node);
        }
        return list;
    }

    /// <summary>
    /// get the root paths stored in the session, each ending with the path separator
    /// </summary>
    /// <returns></returns>
    private IList<string> GetSpecifiedRoots()
    {
        if (RootPaths == string.Empty)
        {
            return null;
        }
        string[] source = RootPaths.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        List<string> paths = source.Select(p => p.Trim()).Where(p => p != string.Empty).ToList();
        for (int n = 0; n < paths.Count; n++)
        {
            if (!paths[n].EndsWith(AbsolutePathSlash))
            {
                paths[n] = paths[n] + AbsolutePathSlash;
            }
        }

        return paths;
    }

    /// <summary>
    /// A node with no loaded children is unchecked and gets one checked and one unchecked hidden
    /// child whose values end in "/semiChildChecked" and "/semiChildUnchecked". It then has mixed
    /// children, and it is collapsed so they stay out of view.
    /// </summary>
    private void SemiCheckNode(RadTreeNode node)
    {
        if (node.Nodes.Count == 0)
        {
            //checked
            RadTreeNode subNode = new RadTreeNode(node.Text + "checked", node.Value + "/" + "semiChildChecked");
            //semicheck node
            node.Checked = false;
            subNode.Checked = true;
            subNode.Visible = false;
            node.Nodes.Add(subNode);
            //unchecked
            subNode = new RadTreeNode(node.Text + "unchecked", node.Value + "/" + "semiChildUnchecked");
            subNode.Checked = false;
            subNode.Visible = false;
            node.Nodes.Add(subNode);
            node.Expanded = false;
        }
        else if (node.Nodes.Count == 2)
        {
            string firstid = node.Nodes[0].Value;
            string secondid = node.Nodes[1].Value;
            if (firstid.Substring(firstid.LastIndexOf('/') + 1).StartsWith("semiChild")
                && secondid.Substring(secondid.LastIndexOf('/') + 1).StartsWith("semiChild"))//restrict to two nodes
            {
                node.Nodes[0].Checked = node.Nodes[0].ID == "semiChildChecked" ? true : false;
                node.Nodes[1].Checked = node.Nodes[1].ID == "semiChildUnChecked" ? false : true;
            }
        }
    }

    /// <summary>
    /// Affects only descendants already loaded; children fetched later get their state from
    /// AddNodes or a later pass.
    /// </summary>
    private void ToggleCheckNode(RadTreeNode node, bool isChecked)
    {
        node.Checked = isChecked;
        foreach (RadTreeNode n in node.GetAllNodes())
        {
            n.Checked = isChecked;
        }
    }

    private IList<string> GetSelectionList(string selection)
    {
        return GetSelectionList(selection, null);
    }

    /// <summary>
    /// URL-decodes the selection, splits on ';', trims trailing whitespace and filters. With
    /// currentPath null, IsRoot(null) is true, so empty and root-valued entries are dropped:
    /// "/a;;/b" gives "/a" and "/b". Returns null rather than an empty list for a null or empty
    /// selection, which is why callers test for null.
    /// </summary>
    private IList<string> GetSelectionList(string selection, string currentPath)
    {
        IList<string> selectedpaths = null;
        if (!String.IsNullOrEmpty(selection))
        {
            selectedpaths = new List<string>();
            Func<string, bool> isValid;
            if (IsRoot(currentPath))
            {
                isValid = (p => !IsRoot(p));
            }
            else
            {
                isValid = (p => p.StartsWith(currentPath));
            }
            string[] selectArray = HttpContext.Current.Server.UrlDecode(selection).Split(';');
            foreach (var path in selectArray.Select(p => p.TrimEnd()).Where(isValid))
            {
                selectedpaths.Add(path);
            }
        }
        return selectedpaths;
    }

    /// <summary>
    /// True for a non-root node whose trimmed value is a prefix of, or equal to, any selected path.
    /// </summary>
    private bool IsSemiSelected(RadTreeNode n, IList<string> selectedpaths)
    {
        if (!IsRoot(n.Value.TrimEnd()))//trim for root where currentpath already trimmed
        {
            return selectedpaths.Any(p => p.StartsWith(n.Value.TrimEnd()));
        }
        return false;
    }

    /// <summary>
    /// Null, empty and the root marker all count as root, so the root node (empty value) and a
    /// root-valued path are treated alike.
    /// </summary>
    private bool IsRoot(string value)
    {
        return (String.IsNullOrEmpty(value) || value == rootSign);
    }
    #endregion Logic Method


    #endregion  RadTreeView Events

    #region settings changes
    /// <summary>
    /// Reloads the first top-level node while the stored roots still apply, and only then resets
    /// them. It then empties the session list, takes the original selection from the SelectPath
    /// query string, and reapplies it.
    /// </summary>
    public void ReloadRoot(RadTreeView tv)
    {
        PageTreeView = tv;
        GetNextLayer(PageTreeView.Nodes[0]);
        RootPaths = null;

        // Stored as null; the getter creates a new empty list on the next read.
        NewSelectedNodes = null;

        SetOriginalSelection(HttpContext.Current.Request.QueryString["SelectPath"]);
        SemiCheckOriginalSelection(GetTreeNodes());
    }
    #endregion settings changes

    #region DataBind Support

    /// <summary>
    /// get the subtree of the multi-level TreeView current selected node
    /// </summary>
    /// <param name="currentNode"></param>
    /// <returns></returns>
    private void GetNextLayer(RadTreeNode currentNode)
    {

        IList<string> specRoots;
        int k;
        RadTreeNode node;
        PriroRia.CxWSResponseFileSystemLayer items;

        if (IsRoot(currentNode.Value))
        {
            if ((specRoots = GetSpecifiedRoots()) != null)
            {
                for (k = 0; k < specRoots.Count; k++)
                {
                    // Example with root marker and separator "/": configured root "/src/" becomes
                    // a child named "src".
                    node = AddNode(Trim(specRoots[k]), currentNode);

                    items = WSGetLayer(node);
                    AddNodes(items, node);
                    node.Expanded = true;
                }
                ExpandNode(currentNode);
                // Skips the standard load so the configured roots are not replaced by the
                // repository's listing of the root.
                return;//!
            }
        }

        //else proceed with standard flow:

        items = WSGetLayer(currentNode);

        AddNodes(items, currentNode);
        ExpandNode(currentNode);
    }

    /// <summary>
    /// Expands the node and every ancestor up to the top so it is visible.
    /// </summary>
    private void ExpandNode(RadTreeNode currentNode)
    {
        currentNode.Expanded = true;
        for (RadTreeNode pNode = currentNode.ParentNode; pNode != null; pNode = pNode.ParentNode)
        {
            pNode.Expanded = true;
        }
    }

    /// <summary>
    /// get the relative path without absolute path and absolute path separators
    /// </summary>
    /// <param name="root"></param>
    /// <returns></returns>
    private string Trim(string root)
    {
        if (root.StartsWith(rootSign))
        {
            root = root.Substring(rootSign.Length);
        }
        else if (root.StartsWith(AbsolutePathSlash))
        {
            root = root.Substring(AbsolutePathSlash.Length);
        }
        if (root.EndsWith(rootSign))
        {
            root = root.Substring(0, root.Length - rootSign.Length);
        }
        else if (root.EndsWith(AbsolutePathSlash))
        {
            root = root.Substring(0, root.Length - AbsolutePathSlash.Length);
        }

        return root;
    }

    /// <summary>
    /// add a child node to the given parent node
    /// </summary>
    /// <param name="relativeValue"></param>
    /// <param name="currentNode"></param>
    /// <returns></returns>
    private RadTreeNode AddNode(string relativeValue, RadTreeNode currentNode)
    {
        RadTreeNode node = new RadTreeNode(relativeValue, GetGeneralPath(currentNode.FullPath) + '/' + relativeValue);
        if (!IsOneLevelTree)
        {
            node.ExpandMode = TreeNodeExpandMode.ServerSideCallBack;
        }
        else
        {
            node.ExpandMode = TreeNodeExpandMode.ClientSide;
        }
        node.ImageUrl = "~/Images/Icons/folder.png";
        currentNode.Nodes.Add(node);
        return node;
    }

    /// <summary>
    /// Replaces the node's children with the returned folders, so a reload also discards
    /// placeholder children. Returns true only when the call succeeded and listed at least one
    /// folder. On failure the error text goes to ShowAlertMessage and false is returned.
    /// </summary>
    private bool AddNodes(PriroRia.CxWSResponseFileSystemLayer items, RadTreeNode currentNode)
    {
        //current (aka previous) check state to copy it to children:
        TreeNodeCheckState checkState = currentNode.CheckState;
        currentNode.Nodes.Clear();

        if (items.IsSuccesfull)
        {
            if (items.FolderList != null)
            {
                RadTreeNode node;
                foreach (string item in items.FolderList)
                {
                    node = AddNode(item, currentNode);
                    // Children of the root are never pre-checked from the root's state.
                    if (!IsRoot(currentNode.Value) && checkState == TreeNodeCheckState.Checked)
                    {
                        //copy the rights
                        node.Checked = true;
                    }
                }

                return items.FolderList.Length > 0;
            }
        }
        else
        {
            ShowAlertMessage(items.ErrorMessage);
        }

        return false;
    }

    /// <summary>
    /// Converts the node value to the absolute form the repository callback expects, or passes it
    /// unchanged when no converter was given.
    /// </summary>
    private PriroRia.CxWSResponseFileSystemLayer WSGetLayer(RadTreeNode currentNode)
    {
        string absolutePath = (GetAbsolutePath != null)
            ? GetAbsolutePath(currentNode.Value)
            : currentNode.Value;
        return GetRepositoryFileSystemLayer(absolutePath);
    }


    /// <summary>
    /// Clears only direct children; deeper descendants keep their state.
    /// </summary>
    private void UnCheckAllChildren(RadTreeNode Node)
    {
        foreach (RadTreeNode item in Node.Nodes)
        {
            item.Checked = false;
        }
    }

    /// <summary>
    /// False for a node with no loaded children, so a leaf never stands in for children. Hidden
    /// placeholder children count like real ones.
    /// </summary>
    private bool AllChildrenSelected(RadTreeNode Node)
    {
        if (Node.Nodes.Count == 0)
        {
            return false;
        }
        foreach (RadTreeNode item in Node.Nodes)
        {
            if (!(item.Checked))
                return false;
        }
        return true;
    }
    #endregion DataBind Support

}


/// <summary>
/// A class to store information about the CxPortal user
/// </summary>
public class CxPortalUser
{
    #region Data Members


    /// <summary>
    /// Copies login flags into settable properties and keeps the user name and password as given.
    /// IsAllowed2ManageSPs and IsAllowed2ManageServer both come from IsAllowedToManageServer, and
    /// credentials management mirrors server management.
    /// </summary>
    public CxPortalUser(PriroRia.CxWSResponseLoginData logindata, string user, string password)
    {
        Username = user;
        Password = password;
        FirstName = logindata.FirstName;
        LastName = logindata.FamilyName;
        IsAllowed2ManageUsers = logindata.IsAllowedToManageUsers;
        IsAllowed2ManageCompanies = logindata.IsAllowedToManageCompanies;
        IsAllowed2ViewCompanies = logindata.IsAllowedToViewCompanies;
        IsAllowed2ManageSPs = logindata.IsAllowedToManageServer;
        IsAllowed2ViewSPs = logindata.IsAllowedToViewSp;
        IsAllowed2ManageServer = logindata.IsAllowedToManageServer;
        IsAllowed2ManageCredentials = IsAllowed2ManageServer;
        IsAllowed2ViewInstallationData = logindata.IsAllowedToViewInstallationData;
        IsScanner = logindata.IsScanner;
        IsAllowed2CreateProject = logindata.IsAllowedToCreateProject;
        IsAllowedToChangeProject = logindata.IsAllowedToChangeProject;
        IsAllowedToManagePredefinedCommand = logindata.isAllowedToManagePredefinedCommand;
        IsAllowedToManagePostScanAction = logindata.IsAllowedToManagePostScanAction;
        IsAllowedToManagePresets = logindata.IsAllowedToManagePresets;
        // CultureInfo throws for an LCID it does not accept, in which case the portal default
        // culture is used.
        try
        {
            UserCulture = new System.Globalization.CultureInfo(logindata.UserPreferedLanguageLCID);
        }
        catch
        {
            UserCulture = CxPortalResourceManager.Instance.PortalDefaultCulture;
        }
    }

    public string Username
    {
        get;
        set;
    }

    public string Password
    {
        get;
        set;
    }

    public string FirstName
    {
        get;
        set;
    }

    public string LastName
    {
        get;
        set;
    }

    public bool IsAllowed2ManageUsers
    {
        get;
        set;
    }

    public bool IsAllowed2ManageCompanies
    {
        get;
        set;
    }

    public bool IsAllowed2ViewCompanies
    {
        get;
        set;
    }

    public bool IsAllowed2ManageSPs
    {
        get;
        set;
    }

    public bool IsAllowed2ViewSPs
    {
        get;
        set;
    }

    public bool IsAllowed2ManageServer
    {
        get;
        set;
    }

    public bool IsAllowed2ManageCredentials
    {
        get;
        set;
    }

    public bool IsAllowed2ViewInstallationData
    {
        get;
        set;
    }

    public bool IsScanner
    {
        get;
        set;
    }

    public bool IsAllowed2CreateProject
    {
        get;
        set;
    }

    public bool IsAllowedToChangeProject
    {
        get;
        set;
    }

    public bool IsAllowedToManagePredefinedCommand
    {
        get;
        set;
    }

    public bool IsAllowedToManagePresets
    {
        get;
        set;
    }

    public bool IsAllowedToManagePostScanAction
    {
        get;
        set;
    }

    public System.Globalization.CultureInfo UserCulture
    {
        get;
        set;
    }
    #endregion
}


/// <summary>
/// Turns the projects display data into rows of m_DataTable using the columns declared in
/// buildDataTable and the ProjectsTableSchema names.
/// </summary>
public class CxProjectsScreenDataHelper : CxBaseDataHelper
{
    /// <summary>
    /// the values must be equal to the fields ID in the backand DB
    /// </summary>
    public static class ProjectsTableSchema
    {
        /// <summary>
        /// Each name is used both to declare a column and to fill it, so renaming one changes both.
        /// </summary>
        public static string ServiceProviderColumn = "ServiceProvider";
        public static string CompanyColumn = "Company";
        public static string ProjectIDColumn = "ProjectID";
        public static string ProjectNameColumn = "ProjectName";
        public static string OwnerColumn = "Owner"; 
        public static string GroupColumn = "Group";
        public static string PresetColumn = "Preset";
        public static string TotalScansColumn = "TotalScans";
        public static string LastScannedColumn = "LastScanned";
        public static string PermisionsColumn = "Permissions";
    }

    /// <summary>
    /// Read once from settings; any exception while reading leaves short group names off.
    /// </summary>
    bool useShortNamesInPrjectTable;

    public CxProjectsScreenDataHelper()
        : base()
    {
        try
        {
            useShortNamesInPrjectTable = CxPortalSettings.Default.UseShortNamesInPrjectTable;
        }
        catch
        {
            useShortNamesInPrjectTable = false;
        }
    }

    /// <summary>
    /// Appends one row per project and returns the same table. This method itself does not clear
    /// the table first. A failed response or null list adds nothing and is not reported.
    /// </summary>
    public System.Data.DataTable GetProjects()
    {
        PriroRia.CxWSResponseProjectsDisplayData response = m_DataGate.GetProjectsDisplayData(ApplicationSessionID);

        if (response.IsSuccesfull && response.projectList != null)
        {
            foreach (PriroRia.ProjectDisplayData item in response.projectList)
            {
                DataRow row = m_DataTable.NewRow();

                row[ProjectsTableSchema.CompanyColumn] = item.Company;
                row[ProjectsTableSchema.ProjectNameColumn] = item.ProjectName;
                row[ProjectsTableSchema.ProjectIDColumn] = item.projectID;
                row[ProjectsTableSchema.ServiceProviderColumn] = item.ServiceProvider;
                row[ProjectsTableSchema.OwnerColumn] = item.Owner;
                row[ProjectsTableSchema.PresetColumn] = item.Preset;
                row[ProjectsTableSchema.TotalScansColumn] = item.TotalScans;
                // handling the case where the web service does not 
                // return a valid value to the "LastScanDate" field                
                DateTime dt = DateTime.MinValue;
                try
                {
                    // Rebuilt from its parts, so fractions of a second are dropped; a date whose
                    // parts equal DateTime.MinValue also ends up as DBNull below.
                    dt = new DateTime(item.LastScanDate.Year, item.LastScanDate.Month, item.LastScanDate.Day,
                        item.LastScanDate.Hour, item.LastScanDate.Minute, item.LastScanDate.Second);
                }
                catch
                {
                }

                if (dt == DateTime.MinValue)
                {
                    row[ProjectsTableSchema.LastScannedColumn] = DBNull.Value;
                }
                else
                {
                    row[ProjectsTableSchema.LastScannedColumn] = dt;
                }



                // Depending on the setting, the group's leading "->" levels are cut off.
                row[ProjectsTableSchema.GroupColumn] = parseGroupName(item.Group);
                row[ProjectsTableSchema.PermisionsColumn] = item.Permission;



                m_DataTable.Rows.Add(row);
            }
        }
        return m_DataTable;
    }

    /// <summary>
    /// When enabled and the name contains "-&gt;", drops everything through the first "-&gt;" and
    /// then through one more. Example: "SP-&gt;Company-&gt;Team" becomes "Team". "A-&gt;" would
    /// become empty, so the full name is kept.
    /// </summary>
    private string parseGroupName(string i_GroupName)
    {
        string parsedName = i_GroupName;
        if (useShortNamesInPrjectTable && i_GroupName.Contains("->"))
        {
            parsedName = i_GroupName.Substring(i_GroupName.IndexOf("->") + 2);
            if (parsedName.Contains("->"))
            {
                parsedName = parsedName.Substring(parsedName.IndexOf("->") + 2);
            }
            if (String.IsNullOrEmpty(parsedName))
            {
                parsedName = i_GroupName;
            }
        }
        return parsedName;
    }

    /// <summary>
    /// Column types must match what GetProjects stores: ProjectID is long, TotalScans Int32,
    /// LastScanned DateTime (filled with DBNull when no date), and Permissions holds
    /// PriroRia.UserPermission values.
    /// </summary>
    protected override void buildDataTable()
    {
        DataColumn column = new DataColumn(ProjectsTableSchema.CompanyColumn, typeof(string));
        m_DataTable.Columns.Add(column);
        column = new DataColumn(ProjectsTableSchema.ProjectNameColumn, typeof(string));
        m_DataTable.Columns.Add(column);
        column = new DataColumn(ProjectsTableSchema.ProjectIDColumn, typeof(long));
        m_DataTable.Columns.Add(column);
        column = new DataColumn(ProjectsTableSchema.ServiceProviderColumn, typeof(string));
        m_DataTable.Columns.Add(column);
        column = new DataColumn(ProjectsTableSchema.OwnerColumn, typeof(string));
        m_DataTable.Columns.Add(column);
        column = new DataColumn(ProjectsTableSchema.GroupColumn, typeof(string));
        m_DataTable.Columns.Add(column);
        column = new DataColumn(ProjectsTableSchema.PresetColumn, typeof(string));
        m_DataTable.Columns.Add(column);
        column = new DataColumn(ProjectsTableSchema.TotalScansColumn, typeof(Int32));
        m_DataTable.Columns.Add(column);
        column = new DataColumn(ProjectsTableSchema.LastScannedColumn, typeof(DateTime));
        m_DataTable.Columns.Add(column);
        column = new DataColumn(ProjectsTableSchema.PermisionsColumn, typeof(PriroRia.UserPermission));
        m_DataTable.Columns.Add(column);
    }
}
