/*
 * Builds a lazily filled tree of analysis queries (language, package type, group, query) from a
 * cached list of query groups, and lets the user export the checked queries as an XML download. On
 * first load only language nodes are added. Each server-side expand then fills the next level by
 * filtering the same list with the ancestors' node values. Export gathers query IDs from the
 * checked nodes, taking them from the cached list for checked package or group nodes that were
 * never expanded. A static page method returns one query's source by its ID.
 */
using System;
using System.Web;
using System.Linq;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Web.Security;
using System.Runtime.Serialization.Json;





using PriroRia;

public partial class QueriesExplorer : CxPortalPage
{
    /// <summary>
    /// Custom node attributes. The "nodetype" value (L, P, G or Q) is what expand and export
    /// dispatch on. Query nodes also carry their CWE and query ID for the client.
    /// </summary>
    protected const string k_NodeTypeAttribute = "nodetype";
    protected const string k_QueryNodeCWEAttribute = "cwe";
    protected const string k_QueryNodeIdAttribute = "qid";

    protected const string k_QueryNode = "Q";

    private const string k_LanguageIconUrl = "images/Icons/language16x16.png";
    private const string k_CxOwnerIconUrl = "images/Icons/cx16.png";
    private const string k_GroupIconUrl = "images/Icons/list16x16.png";
    private const string k_QueryHighIconUrl = "images/Icons/critical16x16.png";
    private const string k_QueryMediumIconUrl = "images/icons/serious16x16.png";
    private const string k_QueryLowIconUrl = "images/icons/warning16x16.png";
    private const string k_QueryInfoIconUrl = "images/icons/information16x16.png";

    /// <summary>
    /// Node values depend on the level: a language node holds the language ID, a package node its
    /// package type name, a group node the group name and a query node the query ID. Lower levels
    /// parse or compare their ancestors' values against these.
    /// </summary>
    private const string k_LanguageNode = "L";
    private const string k_PackageNode = "P";
    private const string k_GroupNode = "G";

    protected RadAjaxLoadingPanel pnlLoading;
    protected RadAjaxManager ajaxMngr;
    protected HtmlGenericControl lblPageTitle;
    protected RadButton btnExport;
    protected RadButton btnImport;
    protected RadTreeView queriesTree;
    protected RadPane treePane;
    protected RadSplitBar Radsplitbar6;
    protected RadPane cwePane;
    protected RadSplitter topSplit;
    protected RadPane topPane;
    protected RadSplitBar downSplit;
    protected System.Web.UI.WebControls.TextBox txtSource;
    protected RadPane codePane;
    protected RadSplitter mainSplitter;
    new protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    new protected global_asax ApplicationInstance
    {
        get
        {
            return (global_asax)this.Context.ApplicationInstance;
        }
    }

    //****** code behind code ******

    List<CxWSQueryGroup> m_QueriesList;
    /// <summary>
    /// Loaded from the cache manager on first access and then kept in the field, so every expand
    /// and export within this page instance filters the same list.
    /// </summary>
    private List<CxWSQueryGroup> QueriesList
    {
        get
        {
            if (m_QueriesList == null)
            {
                m_QueriesList = CxPortalCacheManager.Default.GetAllQueries();
            }
            return m_QueriesList;
        }
    }

    //****** AJAX methods ******
    [WebMethod]
    public static string GetQuerySource(Int64 i_QueryID)
    {
        // Static, so it cannot use the instance QueriesList and reads the cache manager directly.
        // It returns an empty string both when there is no match and when the session lacks the
        // "cxSessionId" entry.
        string result = string.Empty;

        if (HttpContext.Current.Session["cxSessionId"] == null)
        {
            return string.Empty;
        }

        List<CxWSQueryGroup> queriesList = CxPortalCacheManager.Default.GetAllQueries();

        // Groups are scanned in list order and the first query with a matching ID wins. Groups
        // whose Queries is null or empty are skipped.
        foreach (CxWSQueryGroup qGroup in queriesList)
        {
            if (qGroup.Queries != null && qGroup.Queries.Length > 0)
            {
                CxWSQuery query = qGroup.Queries.FirstOrDefault(q => q.QueryId == i_QueryID);
                if (query != null)
                {
                    result = query.Source;
                    break;
                }

            }
        }

        return result;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the language level is built on the first request. Deeper levels come from
        // NodeExpand postbacks, so re-filling on postback would add the language nodes again.
        if (!IsPostBack)
        {
            fillLanguagesLevel();
        }
    }

    protected override void bindlabels()
    {
        lblPageTitle.InnerText = GetTermFromResource("QUERIES_EXPLORER");
        btnExport.Text = btnExport.ToolTip = GetTermFromResource("EXPORT_QUERIES");
        btnImport.Text = btnImport.ToolTip = GetTermFromResource("IMPORT_QUERIES");
    }

    protected override void customInitPage()
    {
        // Handlers are attached here rather than in markup, so expand and export only work once
        // customInitPage has run.
        queriesTree.NodeExpand += queriesTree_NodeExpand;
        btnExport.Click += btnExport_Click;
    }

    void btnExport_Click(object sender, EventArgs e)
    {
        exportQueries();
    }

    void exportQueries()
    {
        // An unexpanded package or group node has no child nodes in the tree yet, so its queries
        // are resolved from QueriesList. An expanded one contributes nothing itself and relies on
        // its checked child nodes appearing in CheckedNodes.
        var nodesToExport = queriesTree.CheckedNodes;

        List<long> queriesToExport = new List<long>();
        foreach (RadTreeNode node in nodesToExport)
        {
            if (node.Attributes[k_NodeTypeAttribute] == k_PackageNode && !node.Expanded)
            {
                queriesToExport.AddRange(getPackageQueries(node));
            }

            if (node.Attributes[k_NodeTypeAttribute] == k_GroupNode && !node.Expanded)
            {
                queriesToExport.AddRange(getGroupQueries(node));
            }

            // The value of a query node is its QueryId string, set in fillQueries.
            if (node.Attributes[k_NodeTypeAttribute] == k_QueryNode)
            {
                queriesToExport.Add(long.Parse(node.Value));
            }
        }

        // One query can be reached both through a checked parent and through its own checked node.
        // For example, IDs [10, 11, 10] become [10, 11] before the service call.
        var uniqueQueries = queriesToExport.Distinct().ToArray();

        // The export runs only on the distinct IDs. On success the returned bytes are written as
        // the body of an XML attachment named Queries.xml. On failure the service error message is
        // shown on the client.
        CxWSResponseQueries response = m_DataGate.ExportQueries(ApplicationSessionID, uniqueQueries);
        if (response.IsSuccesfull)
        {
            const string fileFormat = "xml"; // default file format

            Response.ContentType = "text/xml"; // default format type
            Response.AppendHeader("Content-Disposition", CxPortalHttpSanitizer.Instance.SanitizeResponseSplitting(String.Format("attachment;filename=Queries.{0};", fileFormat)));

            Response.Charset = String.Empty;
            Response.BinaryWrite(response.Queries);
            // Response.End stops the rest of the page from running, so nothing is rendered after
            // the file bytes.
            Response.End();
        }
        else
        {
            this.ShowClientError(response.ErrorMessage, response.ErrorMessage);
        }
    }

    List<long> getPackageQueries(RadTreeNode i_PackageNode)
    {
        List<long> queries = new List<long>();

        // A package node's parent is a language node, whose value is the numeric language ID.
        int langID = int.Parse(i_PackageNode.ParentNode.Value);

        var groups = from package in QueriesList
                     where package.Language == langID &&
                         package.PackageTypeName.Equals(i_PackageNode.Value, StringComparison.OrdinalIgnoreCase)
                     orderby package.Name
                     select package;

        foreach (CxWSQueryGroup group in groups)
        {
            // Every group of the given language whose package type name matches case-insensitively
            // adds all of its query IDs. A null Queries array contributes none.
            foreach (var query in
                (group.Queries ?? new CxWSQuery[0]).OrderByDescending(q => q.Severity).ThenBy(q => q.Name))
            {
                queries.Add(query.QueryId);
            }
        }

        return queries;
    }

    List<long> getGroupQueries(RadTreeNode i_GrooupNode)
    {
        List<long> queries = new List<long>();

        // A group node sits two levels below its language node, so the grandparent supplies the
        // language ID and the parent supplies the package type name.
        int langID = int.Parse(i_GrooupNode.ParentNode.ParentNode.Value);
        string packageName = i_GrooupNode.ParentNode.Value;

        // The package type is compared case-insensitively, but the group name with a plain Equals,
        // which is case-sensitive. This is the same filter fillQueries uses when building the
        // group's children.
        var groups = from package in QueriesList
                     where package.Language == langID &&
                         package.PackageTypeName.Equals(packageName, StringComparison.OrdinalIgnoreCase) &&
                         package.Name.Equals(i_GrooupNode.Value)
                     select package;

        foreach (CxWSQueryGroup group in groups)
        {
            foreach (var query in
                (group.Queries ?? new CxWSQuery[0]).OrderByDescending(q => q.Severity).ThenBy(q => q.Name))
            {
                queries.Add(query.QueryId);
            }
        }

        return queries;
    }

    void fillLanguagesLevel()
    {
        // Groups with null Queries are left out. The rest are grouped by language ID, so a
        // language with several groups gets one node. The node text is the first group's
        // LanguageName.
        var languages = from language in QueriesList
                        where language.Queries != null
                        group language.LanguageName by language.Language;

        foreach (var language in languages)
        {
            RadTreeNode node = new RadTreeNode(language.First(), language.Key.ToString());
            node.ExpandMode = TreeNodeExpandMode.ServerSide;
            node.Attributes[k_NodeTypeAttribute] = k_LanguageNode;
            // Language nodes cannot be checked. Export starts from package, group or query nodes.
            node.Checkable = false;
            queriesTree.Nodes.Add(node);
        }
    }

    void queriesTree_NodeExpand(object sender, RadTreeNodeEventArgs e)
    {
        // Query nodes expand client side, so only language, package and group nodes reach this
        // server handler.
        if (e.Node.Attributes[k_NodeTypeAttribute].Equals(k_LanguageNode, StringComparison.OrdinalIgnoreCase)) //languages
        {
            fillPackages(e.Node);
        }
        else if (e.Node.Attributes[k_NodeTypeAttribute].Equals(k_PackageNode, StringComparison.OrdinalIgnoreCase))
        {
            fillQueryGroups(e.Node);
        }
        else if (e.Node.Attributes[k_NodeTypeAttribute].Equals(k_GroupNode, StringComparison.OrdinalIgnoreCase))
        {
            fillQueries(e.Node);
        }
    }

    void fillQueries(RadTreeNode i_GrooupNode)
    {
        int langID = int.Parse(i_GrooupNode.ParentNode.ParentNode.Value);
        string packageName = i_GrooupNode.ParentNode.Value;
        var groups = from package in QueriesList
                     where package.Language == langID &&
                         package.PackageTypeName.Equals(packageName, StringComparison.OrdinalIgnoreCase) &&
                         package.Name.Equals(i_GrooupNode.Value)
                     select package;

        foreach (CxWSQueryGroup group in groups)
        {
            foreach (var query in
                (group.Queries ?? new CxWSQuery[0]).OrderByDescending(q=>q.Severity).ThenBy(q=>q.Name))
            {
                RadTreeNode node = new RadTreeNode(query.Name, query.QueryId.ToString());
                // Severity is mapped to an icon: 3 to critical, 2 to serious, 1 to warning and 0
                // to information. Any other value leaves the node without an icon.
                if (query.Severity == 3)
                {
                    node.ImageUrl = k_QueryHighIconUrl;
                }
                else if (query.Severity == 2)
                {
                    node.ImageUrl = k_QueryMediumIconUrl;
                }
                else if (query.Severity == 1)
                {
                    node.ImageUrl = k_QueryLowIconUrl;
                }
                else if (query.Severity == 0)
                {
                    node.ImageUrl = k_QueryInfoIconUrl;
                }


                // Children copy the group's Checkable and Checked state when they are created.
                // Expanding a checked group therefore yields checked query nodes, which keeps
                // export working after the group is expanded.
                node.Checkable = i_GrooupNode.Checkable;
                node.Checked = i_GrooupNode.Checked;
                
                node.ExpandMode = TreeNodeExpandMode.ClientSide;
                node.Attributes[k_NodeTypeAttribute] = k_QueryNode;
                // Cwe and QueryId are stored as attributes so the client can read them without
                // another request.
                node.Attributes[k_QueryNodeCWEAttribute] = query.Cwe.ToString();
                node.Attributes[k_QueryNodeIdAttribute] = query.QueryId.ToString();
                i_GrooupNode.Nodes.Add(node);
            }
        }
    }

    void fillQueryGroups(RadTreeNode i_PackageNode)
    {
        int langID = int.Parse(i_PackageNode.ParentNode.Value);
        var groups = from package in QueriesList
                     where package.Language == langID &&
                         package.PackageTypeName.Equals(i_PackageNode.Value, StringComparison.OrdinalIgnoreCase)
                     orderby package.Name
                     select package;

        foreach (CxWSQueryGroup group in groups)
        {
            if (i_PackageNode.Nodes.FindNodeByValue(group.PackageTypeName.ToString()) == null)
            {
                RadTreeNode node = new RadTreeNode(group.Name, group.Name);
                node.ImageUrl = k_GroupIconUrl;
                node.ExpandMode = TreeNodeExpandMode.ServerSide;
                node.Attributes[k_NodeTypeAttribute] = k_GroupNode;
                // Groups copy the package's checkability, so groups under a non-checkable package
                // cannot be checked either, nor can their queries.
                node.Checkable = i_PackageNode.Checkable;
                node.Checked = i_PackageNode.Checked;
                i_PackageNode.Nodes.Add(node);
            }
        }
    }

    void fillPackages(RadTreeNode i_LanguageNode)
    {
        int langID = int.Parse(i_LanguageNode.Value);

        var packages = from package in QueriesList
                        where package.Language == langID
                        select package;

        foreach (CxWSQueryGroup package in packages)
        {
            // Several groups share one package type name, so this lookup adds at most one node per
            // distinct package type under the language.
            if (i_LanguageNode.Nodes.FindNodeByValue(package.PackageTypeName.ToString()) == null)
            {
                RadTreeNode node = new RadTreeNode(package.PackageTypeName, package.PackageTypeName.ToString());
                node.ImageUrl = k_LanguageIconUrl;
                node.ExpandMode = TreeNodeExpandMode.ServerSide;
                node.Attributes[k_NodeTypeAttribute] = k_PackageNode;
                // Packages of type CxQueriesValue get their own icon and cannot be checked.
                // Through the inheritance in fillQueryGroups and fillQueries, none of their groups
                // or queries can be checked for export.
                if (package.PackageType == CxWSPackageTypeEnum.CxQueriesValue)
                {
                    node.ImageUrl = k_CxOwnerIconUrl;
                    node.Checkable = false;
                }
                i_LanguageNode.Nodes.Add(node);
            }
        }

    }
}
