/*
 * Builds the scan-results tree on a page's first load: a root node, one child per severity level,
 * and under each severity a node per query with its name, result count and a CWE link. Page_Load
 * shows the error text instead of the form when the project data failed, and otherwise calls
 * fillTree. fillTree asks m_Helper for the scan's queries, groups them by severity from highest to
 * lowest, and tags each node it creates with a nodetype attribute naming its level.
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
using PriroRia;

/// <summary>
/// Implementing IReadOnlySessionState gives the page read-only session access, so ASP.NET does not
/// take the exclusive session lock for its requests.
/// </summary>
public class ViewerTree : CxViewerBasePage, System.Web.SessionState.IReadOnlySessionState
{
    /// <summary>
    /// Attribute key set on each node fillTree creates; its value is the ViewerTreeNodeType name
    /// Root, Severity or Query.
    /// </summary>
    protected const string k_NodeTypeAttributeName = "nodetype";
    private const string k_GroupIconUrl = "images/Icons/list16x16.png";

    private const string k_QueryHighIconUrl = "images/Icons/critical16x16.png";
    private const string k_QueryLowIconUrl = "images/icons/warning16x16.png";
    private const string k_QueryMediumIconUrl = "images/icons/serious16x16.png";
    private const string k_QueryInfoIconUrl = "images/icons/information16x16.png";

    protected RadScriptManager scriptMng;
    protected RadTreeView queriesTree;
    protected HtmlGenericControl diverror;
    protected HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
    protected global_asax ApplicationInstance { get { return (global_asax)Context.ApplicationInstance; } }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The tree is filled only on the first request; postbacks skip fillTree.
        if (!IsPostBack)
        {
            // On failed project data the whole form is hidden and only the error message is shown,
            // and the return stops before any tree is built.
            if (!ProjectData.IsSuccesfull)
            {
                form1.Visible = false;
                diverror.InnerText = ProjectData.ErrorMessage;
                diverror.Visible = true;
                return;
            }
            else
            {
                fillTree();
            }
        }
    }

    private void fillTree()
    {
        // The root's value is "ROOT" and it starts selected; the later steps reach it as
        // queriesTree.Nodes[0].
        RadTreeNode resultsRoot = new RadTreeNode(GetTermFromResource("SCAN_RESULTS"), "ROOT");
        resultsRoot.Selected = true;
        resultsRoot.Attributes[k_NodeTypeAttributeName] = CxViewerHelper.ViewerTreeNodeType.Root.ToString();
        queriesTree.Nodes.Add(resultsRoot);

        // If the call fails or Queries is null, only the root node remains and the failure is
        // logged.
        CxWSResponceQuerisForScan response = m_Helper.GetQueriesForScan(ScanID);
        if (response.IsSuccesfull && response.Queries != null)
        {
            CxWSQueryVulnerabilityData[] queries = response.Queries;
            // Sorting before grouping keeps the groups in descending severity order: severities 3,
            // 1, 3, 2 give groups 3, 2 and 1.
            var queriesByLevel =
                from query in queries
                orderby query.Severity descending
                group query by query.Severity into queryGroup
                select queryGroup;
            foreach (var queriesList in queriesByLevel)
            {
                CxWSQueryVulnerabilityData firstQuery = queriesList.First();
                // A severity node is matched by its value, the severity number as a string, and is
                // created only when none is found.
                RadTreeNode severityNode = queriesTree.Nodes[0].Nodes.FindNodeByValue(firstQuery.Severity.ToString());
                if (severityNode == null)
                {
                    switch (firstQuery.Severity)
                    {
                        case (int)CxWSResultSeverity.cxInfo:
                            severityNode = new RadTreeNode(GetTermFromResource("INFO"), firstQuery.Severity.ToString());
                            severityNode.ImageUrl = k_QueryInfoIconUrl;
                            break;
                        case (int)CxWSResultSeverity.cxLow:
                            severityNode = new RadTreeNode(GetTermFromResource("LOW"), firstQuery.Severity.ToString());
                            severityNode.ImageUrl = k_QueryLowIconUrl;
                            break;
                        case (int)CxWSResultSeverity.cxMedium:
                            severityNode = new RadTreeNode(GetTermFromResource("MEDIUM"), firstQuery.Severity.ToString());
                            severityNode.ImageUrl = k_QueryMediumIconUrl;
                            break;
                        case (int)CxWSResultSeverity.cxHigh:
                            severityNode = new RadTreeNode(GetTermFromResource("HIGH"), firstQuery.Severity.ToString());
                            severityNode.ImageUrl = k_QueryHighIconUrl;
                            break;
                    }
                    // ClientSide expand mode lets the browser expand the node with its children
                    // already rendered.
                    severityNode.ExpandMode = TreeNodeExpandMode.ClientSide;
                    severityNode.ToolTip = GetTermFromResource("VIEW_RESULTS");
                    severityNode.Attributes[k_NodeTypeAttributeName] = CxViewerHelper.ViewerTreeNodeType.Severity.ToString();

                    queriesTree.Nodes[0].Nodes.Add(severityNode);
                }
                // Within one severity, queries are listed alphabetically by name.
                var queriesListSorted = from q in queriesList
                                        orderby q.QueryName
                                        select q;
                foreach (CxWSQueryVulnerabilityData query in queriesListSorted)
                {
                    // The node text is HTML: the encoded query name, the result count in a span
                    // whose id is "q" plus QueryId (QueryId 42 gives q42), and a "?" link that
                    // opens Cwe.aspx for the query's CWE in a window named cwewnd.
                    string queryNodeText = String.Format("{0}&nbsp;&nbsp;&nbsp;(<span id=\"q{5}\">{1}</span>&nbsp;:&nbsp;{4})&nbsp;&nbsp;(<a class=\"cwelink\" target=\"cwewnd\" href=\"Cwe.aspx?cweid={2}\" title=\"{3}\">?</a>)", HttpUtility.HtmlEncode(query.QueryName), query.AmountOfResults, query.CWE, HttpUtility.HtmlEncode(GetTermFromResource("VIEW_CWE_DESCRIPTION")), GetTermFromResource("FOUND"), query.QueryId);

                    // The node's value is the QueryId, so a selected query node identifies its
                    // query.
                    RadTreeNode queryNode = new RadTreeNode(queryNodeText, query.QueryId.ToString());
                    // The icon follows the same severity mapping as the parent node.
                    switch (query.Severity)
                    {
                        case (int)CxWSResultSeverity.cxInfo:
                            queryNode.ImageUrl = k_QueryInfoIconUrl;
                            break;
                        case (int)CxWSResultSeverity.cxLow:
                            queryNode.ImageUrl = k_QueryLowIconUrl;
                            break;
                        case (int)CxWSResultSeverity.cxMedium:
                            queryNode.ImageUrl = k_QueryMediumIconUrl;
                            break;
                        case (int)CxWSResultSeverity.cxHigh:
                            queryNode.ImageUrl = k_QueryHighIconUrl;
                            break;
                    }

                    queryNode.Attributes[k_NodeTypeAttributeName] = CxViewerHelper.ViewerTreeNodeType.Query.ToString();
                    queryNode.ToolTip = GetTermFromResource("VIEW_RESULTS");
                    queryNode.Expanded = true;
                    severityNode.Nodes.Add(queryNode);
                }

            }
        }
        else
        {
            CxLogger.LogError(String.Format("Retrieve queries for scan {0} failed.", ScanID));
        }
        // The root is expanded so the severity nodes are visible when the page loads.
        queriesTree.Nodes[0].Expanded = true;
    }
}
