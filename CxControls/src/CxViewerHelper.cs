/*
 * Fetches scan results, source text, result paths and project users through the base class's data
 * gate, and turns web-service responses into CxResult lists. Unsuccessful responses are logged
 * rather than thrown. Result conversion resolves state, severity and query names through two lists
 * loaded lazily from the portal cache, once per helper instance. BuildGraph fetches every path of
 * one query and builds a graph with one node per distinct DOM_Id, in one of three shapes. It
 * greedily marks some high-traffic nodes red and renders the graph as JavaScript statements that
 * insert vertices and edges. Building stops once a node cap is reached, and the result reports
 * that through Partial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using PriroRia;
using System.Data;
using Telerik.Web.UI;


/// <summary>
/// m_DataGate and ApplicationSessionID are not declared here and reach this class through
/// CxBaseDataHelper; the overridden buildDataTable hook is left empty.
/// </summary>
public class CxViewerHelper : CxBaseDataHelper
{

    /// <summary>
    /// C'tors
    /// </summary>

    public CxViewerHelper() { }

    #region Public Static Consts

    public static readonly string ScanIDQueryStringParameterName  = "scanid";
    public static readonly string ProjectIDQueryStringParameterName = "projectid";
    public static readonly string PathIDQueryStringParameterName = "pathid";

    #endregion

    #region Public Enums

    public enum ViewerTreeNodeType
    {
        Root = 1,
        QueryGroup = 2,
        Query = 3,
        Severity = 4,
        Uknown = 10000
    }

    /// <summary>
    /// Selects the builder in buildMxGraph. Full keeps every step, KeyPoints collapses nodes with
    /// exactly one incoming and one outgoing edge, and Ends keeps only each path's first and last
    /// node.
    /// </summary>
    public enum FullGraphView
    {
        Full,
        KeyPoints,
        Ends
    }

    #endregion

    #region Private Consts


    private const int k_RedNodesCount = 5;

    #endregion

    #region Private Members

    /// <summary>
    /// Filled on first access by the properties below and never refreshed, so a new helper instance
    /// is needed to see later changes in the portal cache.
    /// </summary>
    private List<ResultState> m_ResultStateList;

    private List<CxWSQuery> m_QueriesList;

    #endregion

    #region Private Properties

    /// <summary>
    /// Lazy loader: the first read asks CxPortalCacheManager.Default for the list, and later reads
    /// reuse the stored one.
    /// </summary>
    private List<ResultState> ResultStateList
    {
        get
        {
            if (m_ResultStateList == null)
            {
                m_ResultStateList = CxPortalCacheManager.Default.GetResultStateList();
            }

            return m_ResultStateList;
        }
    }

    /// <summary>
    /// Flattens every query group from the portal cache into one list, so getQueryName can search
    /// by ID without walking the groups; it is built once per instance.
    /// </summary>
    private List<CxWSQuery> QueriesList
    {
        get
        {
            if (m_QueriesList == null)
            {
                List<CxWSQueryGroup> groups = CxPortalCacheManager.Default.GetAllQueries();
                m_QueriesList = new List<CxWSQuery>();

                foreach (CxWSQueryGroup group in groups)
                {
                    m_QueriesList.AddRange(group.Queries);
                }
            }

            return m_QueriesList;
        }
    }

    #endregion

    #region Public Static Properties

    /// <summary>
    /// The character with code point 255, which getLatestComment uses to split the stored comment
    /// history into separate entries.
    /// </summary>
    public static char CommentSeparator
    {
        get
        {
            return char.ConvertFromUtf32(255)[0];
        }
    }

    public static int NumOfRemarkChars2Display
    {
        get
        {
            return 100;
        }
    }

    #endregion

    #region Public Methods

    public List<ResultState> GetResultStateList()
    {
        return ResultStateList;
    }

    public CxWSResponceQuerisForScan GetQueriesForScan(long i_ScanID)
    {
        return m_DataGate.GetQueriesForScan(ApplicationSessionID, i_ScanID);
    }

    /// <summary>
    /// Numbers results 1, 2, 3… in the order the service returns them, replacing the 0 set by
    /// convertWSresult2CxResult. These numbers are positions in this list, not PathIDs. A list is
    /// always returned: it is empty after a failed call (logged as an error) or an empty answer
    /// (logged as information).
    /// </summary>
    public List<CxResult> GetResultsForQuery(long i_ScanID, long i_QueryID)
    {
        List<CxResult> ret = null;

        CxWSResponceScanResults res = m_DataGate.GetResultsForQuery(ApplicationSessionID, i_ScanID, i_QueryID);
        if (res.IsSuccesfull && res.Results != null && res.Results.Length > 0)
        {
            ret = new List<CxResult>(res.Results.Length);

            int i = 1;
            CxResult result;
            foreach (CxWSSingleResultData data in res.Results)
            {
                result = convertWSresult2CxResult(data);
                result.ResultID = i++;
                ret.Add(result);
            }
        }

        else if (!res.IsSuccesfull)
        {
            ret = new List<CxResult>();
            CxLogger.LogError(string.Format("Retrieve results for scanid {0} , queryid {1} is failed : {2}", i_ScanID, i_QueryID, res.ErrorMessage));
        }

        else
        {
            ret = new List<CxResult>();
            CxLogger.LogInformation(string.Format("No results for scanid {0} , queryid {1}", i_ScanID, i_QueryID));
        }

        return ret;
    }

    /// <summary>
    /// Same shape as GetResultsForQuery, filtered by query group; numbering restarts at 1 on every
    /// call.
    /// </summary>
    public List<CxResult> GetResultsForQueryGroup(long i_ScanID, long i_QueryGroupID)
    {
        List<CxResult> ret = null;

        CxWSResponceScanResults res = m_DataGate.GetResultsForQueryQroup(ApplicationSessionID, i_ScanID, i_QueryGroupID);
        if (res.IsSuccesfull && res.Results != null && res.Results.Length > 0)
        {
            ret = new List<CxResult>(res.Results.Length);

            int i = 1;
            CxResult result;
            foreach (CxWSSingleResultData data in res.Results)
            {
                result = convertWSresult2CxResult(data);
                result.ResultID = i++;
                ret.Add(result);
            }
        }

        else if (!res.IsSuccesfull)
        {
            ret = new List<CxResult>();
            CxLogger.LogError(string.Format("Retrieve results for scanid {0} , group id {1} is failed : {2}", i_ScanID, i_QueryGroupID, res.ErrorMessage));
        }

        else
        {
            ret = new List<CxResult>();
            CxLogger.LogInformation(string.Format("No results for scanid {0} , group id {1}", i_ScanID, i_QueryGroupID));
        }

        return ret;
    }

    /// <summary>
    /// Same pattern filtered by severity; the severity value is passed to the service unchanged.
    /// </summary>
    public List<CxResult> GetResultsForSeverity(long i_ScanID, long Severity)
    {
        List<CxResult> ret = null;

        CxWSResponceScanResults res = m_DataGate.GetResultsBySeverity(ApplicationSessionID, i_ScanID, Severity);
        if (res.IsSuccesfull && res.Results != null && res.Results.Length > 0)
        {
            ret = new List<CxResult>(res.Results.Length);

            int i = 1;
            CxResult result;
            foreach (CxWSSingleResultData data in res.Results)
            {
                result = convertWSresult2CxResult(data);
                result.ResultID = i++;
                ret.Add(result);
            }
        }

        else if (!res.IsSuccesfull)
        {
            ret = new List<CxResult>();
            CxLogger.LogError(string.Format("Retrieve results for scanid {0} , Severity id {1} is failed : {2}", i_ScanID, Severity, res.ErrorMessage));
        }

        else
        {
            ret = new List<CxResult>();
            CxLogger.LogInformation(string.Format("No results for scanid {0} , Severity id {1}", i_ScanID, Severity));
        }

        return ret;
    }

    /// <summary>
    /// Returns an empty string, not null, when the call fails or carries no source, so a caller
    /// cannot tell a failure from an empty file.
    /// </summary>
    public string GetSource(long i_ScanID, string i_FileName)
    {
        CxWSResponseSourceContent res = m_DataGate.GetSourceByScanID(ApplicationSessionID, i_ScanID, i_FileName);
        if (res.IsSuccesfull  && res.Source != null)
        {
            return res.Source;
        }

        return string.Empty;
    }

    /// <summary>
    /// Same numbering and empty-list rules as GetResultsForQuery, applied to every result of the
    /// scan.
    /// </summary>
    public List<CxResult> GetResultsForScan(long i_ScanID)
    {
        List<CxResult> ret = null;

        CxWSResponceScanResults res = m_DataGate.GetResultsForScan(ApplicationSessionID, i_ScanID);
        if (res.IsSuccesfull && res.Results != null && res.Results.Length > 0)
        {
            ret = new List<CxResult>(res.Results.Length);

            int i = 1;
            CxResult result;
            foreach (CxWSSingleResultData data in res.Results)
            {
                result = convertWSresult2CxResult(data);
                result.ResultID = i++;
                ret.Add(result);
            }
        }

        else if (!res.IsSuccesfull)
        {
            ret = new List<CxResult>();
            CxLogger.LogError(string.Format("Retrieve results for scanid {0} is failed : {1}", i_ScanID, res.ErrorMessage));
        }

        else
        {
            ret = new List<CxResult>();
            CxLogger.LogInformation(string.Format("No results for scanid {0} ", i_ScanID));
        }

        return ret;
    }

    /// <summary>
    /// Returns null unless the call succeeds and the path has at least one node. A successful
    /// answer with no nodes is logged as information, and a failure as an error.
    /// </summary>
    public CxWSResultPath GetResultPath(long i_ScanID, long i_PathID)
    {
        CxWSResultPath ret = null;

        CxWSResponceResultPath res = m_DataGate.GetResultPath(ApplicationSessionID, i_ScanID, i_PathID);
        if (res.IsSuccesfull && res.Path != null && res.Path.Nodes != null && res.Path.Nodes.Length > 0)
        {
            ret = res.Path;
        }

        else if (!res.IsSuccesfull)
        {
            CxLogger.LogError(string.Format("Retrieve result path for scanid {0} , pathid id {1} is failed : {2}", i_ScanID, i_PathID, res.ErrorMessage));
        }

        else
        {
            CxLogger.LogInformation(string.Format("No result path for scanid {0} , pathid {1}", i_ScanID, i_PathID));
        }

        return ret;
    }

    /// <summary>
    /// Unlike the result getters, returns null both on failure and when the service sends no names;
    /// only a failure is logged.
    /// </summary>
    public string[] GetFileNamesForPath(long i_ScanID, long i_PathID)
    {
        string[] ret = null;

        CxWSResponceFileNames res = m_DataGate.GetFileNamesForPath(ApplicationSessionID, i_ScanID, i_PathID);
        if (res.IsSuccesfull && res.fileNames != null)
        {
            ret = res.fileNames;
        }

        else if (!res.IsSuccesfull)
        {
            CxLogger.LogError(string.Format("Retrieve result path for scanid {0} , pathid id {1} is failed : {2}", i_ScanID, i_PathID, res.ErrorMessage));
        }

        return ret;
    }

    /// <summary>
    /// Stores the comment through UpdateResultState with the RemarkMask label type and an empty
    /// last argument. A failure is only logged and is not reported to the caller.
    /// </summary>
    public void SaveResultCmmt(long i_ScanID, long i_PathID, long i_ProjectID, string i_Comment)
    {
        CxWSBasicRepsonse res = m_DataGate.UpdateResultState(ApplicationSessionID, i_ScanID, i_PathID, i_ProjectID, i_Comment, (int)CxWSResultLabelType.RemarkMask, string.Empty);
        if (!res.IsSuccesfull)
        {
            CxLogger.LogError(string.Format("UpdateResultUser for scanid {0}  pathid {1} is failed : {2}", i_ScanID, i_PathID, res.ErrorMessage));
        }


        // Uses the same condition as the check above, so a failure writes two error entries, and
        // the second one names the project.
        if (!res.IsSuccesfull)
        {
            CxLogger.LogError(string.Format("Save comment failed for scanid {0} , projectid {1}, pathid {2} ", i_ScanID, i_ProjectID, i_PathID));
        }
    }
    /// <summary>
    /// Returns an empty array rather than null on failure, and logs nothing.
    /// </summary>
    public UserData[] GetProjectUsers(long i_ProjectID)
    {
        CxWSResponseUserData res = m_DataGate.GetProjectAssignUsers(ApplicationSessionID, i_ProjectID);

        if (res.IsSuccesfull)
        {
            return  res.UserDataList;
        }

        return new UserData[] { };
    }

    /// <summary>
    /// Sends the whole batch in one call; a failure is logged and not rethrown.
    /// </summary>
    public void UpdateResultState(ResultStateData[] dataArr)
    {
        CxWSBasicRepsonse res = m_DataGate.UpdateResultState(ApplicationSessionID, dataArr);

        if (!res.IsSuccesfull)
        {
            CxLogger.LogError(string.Format("UpdateResultState is failed : {0}", res.ErrorMessage));
        }
    }

    /// <summary>
    /// Returns null, after logging the response's error message, when the call fails or returns no
    /// paths. i_MaxNodes caps node creation, and i_ShowNotExploitable decides whether paths with
    /// State 1 take part.
    /// </summary>
    public MxFullGraph BuildGraph(long i_ScanID, long i_QueryID, FullGraphView i_GraphType, int i_MaxNodes, bool i_ShowNotExploitable)
    {
        MxFullGraph ret = null;

        CxWSResponseResultPaths res = m_DataGate.GetResultPathsForQuery(ApplicationSessionID, i_ScanID, i_QueryID);

        if (res.IsSuccesfull && res.Paths != null && res.Paths.Length > 0)
        {
            ret = buildMxGraph(res.Paths, i_ScanID, i_GraphType, i_MaxNodes, i_ShowNotExploitable);
        }

        else
        {
            CxLogger.LogError(string.Format("ERROR: CxViewerHelper.BuildGraph: {0}", res.ErrorMessage));
        }

        return ret;
    }

    #endregion

    #region Overriden Methods

    protected override void buildDataTable()
    {
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Maps the high, medium and low severity values to resource terms; any other value, including
    /// 0, gets the INFO term.
    /// </summary>
    protected string getSeverityDescription(int i_Severityr)
    {
        string des = CxPortalResourceManager.Instance.GetTermFromResource("INFO");

        switch (i_Severityr)
        {
            case (int)CxWSResultSeverity.cxHigh://High
                des = CxPortalResourceManager.Instance.GetTermFromResource("HIGH");
                break;
            case (int)CxWSResultSeverity.cxMedium://Medium
                des = CxPortalResourceManager.Instance.GetTermFromResource("MEDIUM");
                break;
            case (int)CxWSResultSeverity.cxLow://Low
                des = CxPortalResourceManager.Instance.GetTermFromResource("LOW");
                break;
            default://Case 0 - Info
                des = CxPortalResourceManager.Instance.GetTermFromResource("INFO");
                break;
        }

        return des;
    }

    /// <summary>
    /// Linear search of the cached state list by ResultID; an unknown state yields an empty string.
    /// </summary>
    protected string getStateDescription(int i_State)
    {
        ResultState resState = ResultStateList.Find(delegate(ResultState state)
        {
            return state.ResultID == i_State;
        });

        if (resState != null)
        {
            return resState.ResultName;
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the last non-empty entry of the separator-joined history, minus everything up to and
    /// including its first "]:". Example: "[u1]: a" + separator + "[u2]: b" gives " b", keeping the
    /// leading space. An entry without "]:" is returned whole, and null or empty input gives an
    /// empty string.
    /// </summary>
    protected string getLatestComment(string i_Comments)
    {
        string ret = string.Empty;

        if (!string.IsNullOrEmpty(i_Comments))
        {
            // Reversing puts the final segment at index 0, and RemoveEmptyEntries stops a trailing
            // separator from producing an empty last entry.
            string[] arr = i_Comments.Split(new char[] { CommentSeparator }, StringSplitOptions.RemoveEmptyEntries).Reverse().ToArray();
            if (arr != null && arr.Length > 0)
            {
                int i = arr[0].IndexOf("]:");
                if (i >= 0)
                {
                    ret = arr[0].Substring(i + 2);
                }

                else
                {
                    ret = arr[0];
                }
            }
        }

        return ret;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Builds the graph in the requested shape and picks the red nodes. It then writes one
    /// insertVertex statement per node and one insertEdge statement per edge into a single script
    /// string. The script expects variables named graph and parent in scope, and each node's DOM_Id
    /// serves both as the vertex ID and in its v-prefixed variable name.
    /// </summary>
    private MxFullGraph buildMxGraph(CxWSResultPath[] i_Paths, long i_ScanID, FullGraphView i_GraphType, int i_MaxNodes, bool i_ShowNotExploitable)
    {
        StringBuilder nodes = null;

        GraphData graphData = null;

        int edgeNumber = 0;

        if (i_GraphType == FullGraphView.Full)
        {
            graphData = buildFullGraph(i_Paths, i_MaxNodes, i_ShowNotExploitable);
        }

        else if (i_GraphType == FullGraphView.Ends)
        {
            graphData = buildEndsGraph(i_Paths, i_MaxNodes, i_ShowNotExploitable);
        }

        else if (i_GraphType == FullGraphView.KeyPoints)
        {
            graphData = buildKeyPointsGraph(i_Paths, i_MaxNodes, i_ShowNotExploitable);
        }

        // The capacity is only a size estimate of about 220 characters per vertex statement and 80
        // per edge statement; the builder grows past it when needed.
        nodes = new StringBuilder(graphData.Graph.Nodes.Count() * 220 + graphData.Graph.Edges.Count() * 80);

        // Deferred LINQ query: it is re-run on every Count() and First() below, so it always sees
        // the counts as the loop lowers them, and nodes at zero or below drop out.
        IEnumerable<KeyValuePair<int, NodeData>> nodesWithPaths = graphData.NodesData.Where(item =>item.Value.Count > 0).OrderByDescending(v => v.Value.Count);

        List<int> redNodes = new List<int>();

        // Greedy pick: take the node on the most remaining paths, mark it red, subtract one from
        // every node on each of its paths, then zero it. Example: A is on p1, p2, p3 (count 3), B
        // on p1 (1), C on p4 (1). A is taken and B drops to 0, then C is taken, so A and C are
        // red. Each pass zeroes one node and counts only fall, so the loop ends.
        while (nodesWithPaths.Count() > 0)
        {
            KeyValuePair<int, NodeData> max = nodesWithPaths.First();

            redNodes.Add(max.Key);

            foreach (CxWSResultPath p in max.Value.Paths)
            {
                foreach (CxWSPathNode n in p.Nodes)
                {
                    // Nodes removed by the key-points pass, and inner nodes in the ends view, have
                    // no NodesData entry, so this check skips them.
                    if (graphData.NodesData.ContainsKey(n.DOM_Id))
                    {
                        graphData.NodesData[n.DOM_Id].Count--;
                    }
                }
            }

            max.Value.Count = 0;
        }



        // Colour rules, in order: State 1 paints the node gray even if it was picked as red, red
        // nodes get a red fill with white text, and all others use the default style. PathID in
        // the vertex data is the path that created the node, and Paths lists every path merged
        // into it.
        foreach (CxPathNode n in graphData.Graph.Nodes)
        {
            //State = 1 -> Not exploitable
            if (n.State == 1)
            {
                // Name and FullName are JavaScript-escaped because they sit inside single-quoted
                // literals; the doubled braces emit the object literal's own braces.
                nodes.AppendFormat("var v{0} = graph.insertVertex(parent, {0}, {{ScanID : {1}, PathID : {2} , NodeID : {0} , Name : '{3}', FullName : '{4}' , Paths : [{5}]}}, 0, 0, 110, 30,'fillColor=#c6c6c6;');",
                    n.DOM_Id, i_ScanID, n.PathIDs[0], HttpUtility.JavaScriptStringEncode(n.Name), HttpUtility.JavaScriptStringEncode(n.FullName), convertList2JsonArray(n.PathIDs));
            }

            else if (redNodes.Contains(n.DOM_Id))
            {
                nodes.AppendFormat("var v{0} = graph.insertVertex(parent, {0}, {{ScanID : {1}, PathID : {2} , NodeID : {0} , Name : '{3}', FullName : '{4}' , Paths : [{5}]}}, 0, 0, 110, 30,'fillColor=#ea4c3c;fontColor=White;');",
                    n.DOM_Id, i_ScanID, n.PathIDs[0], HttpUtility.JavaScriptStringEncode(n.Name), HttpUtility.JavaScriptStringEncode(n.FullName), convertList2JsonArray(n.PathIDs));
            }

            else
            {
                nodes.AppendFormat("var v{0} = graph.insertVertex(parent, {0}, {{ScanID : {1}, PathID : {2} , NodeID : {0} , Name : '{3}', FullName : '{4}' , Paths : [{5}] }}, 0, 0, 110, 30);",
                    n.DOM_Id, i_ScanID, n.PathIDs[0], HttpUtility.JavaScriptStringEncode(n.Name), HttpUtility.JavaScriptStringEncode(n.FullName), convertList2JsonArray(n.PathIDs));
            }
        }

        // Edges refer to vertices through the v{DOM_Id} variables written above, so the vertex
        // statements must come first; edge variables are numbered in enumeration order.
        foreach (Edge<CxPathNode, object> e in graphData.Graph.Edges)
        {
            nodes.AppendFormat("var e{0} = graph.insertEdge(parent, null, '', v{1}, v{2});",
                edgeNumber++,
                e.Start.DOM_Id,
                e.End.DOM_Id);
        }

        return new MxFullGraph() { NodesCount = graphData.Graph.Nodes.Count(), EdgesCount = graphData.Graph.Edges.Count(), Data = nodes.ToString(), Partial = graphData.Partial };
    }

    /// <summary>
    /// Joins the IDs with commas and no brackets, e.g. [12, 40] gives "12,40", and an empty list
    /// gives an empty string; the caller's format string adds the brackets.
    /// </summary>
    private string convertList2JsonArray(List<long> i_List)
    {
        return string.Join(",", i_List.Select(i => i.ToString()).ToArray());
    }

    /// <summary>
    /// Builds the full graph, then removes each node with exactly one incoming and one outgoing
    /// edge and links its predecessor straight to its successor. Branch points, joins and path ends
    /// stay.
    /// </summary>
    private GraphData buildKeyPointsGraph(CxWSResultPath[] i_Paths, int i_MaxNodes, bool i_ShowNotExploitable)
    {
        GraphData graphData = buildFullGraph(i_Paths, i_MaxNodes, i_ShowNotExploitable);

        // Candidates are chosen once, before any removal. A chain A→B→C→D loses B (adding A→C) and
        // then C (adding A→D), because C still has one edge each way.
        CxPathNode[] nodesToRemove = graphData.Graph.Nodes.Where(n => graphData.Graph.CountFromConnections(n) == 1 && graphData.Graph.CountToConnections(n) == 1).ToArray<CxPathNode>();

        foreach (CxPathNode n in nodesToRemove)
        {
            Edge<CxPathNode, object> edge2remove = graphData.Graph.GetEdgesFrom(n).First();

            // Compares the outgoing edge's start with its end, so a node whose only edges form a
            // self-loop is left in place.
            if (edge2remove.Start != graphData.Graph.GetEdgesFrom(n).First().End)
            {
                // Dropping the NodesData entry keeps the removed node out of red-node selection
                // and out of the node count used for Partial below.
                graphData.NodesData.Remove(n.DOM_Id);

                CxPathNode successor = graphData.Graph.GetEdgesFrom(n).First().End;
                CxPathNode predecessor = graphData.Graph.GetEdgesTo(n).First().Start;
                graphData.Graph.AddEdge(predecessor, successor);
                graphData.Graph.Remove(n);
            }
        }

        // Partial stays set if the full graph was cut short, and is also set when the nodes left
        // after removal exceed the cap.
        graphData.Partial = graphData.Partial || graphData.NodesData.Count > i_MaxNodes;

        return graphData;
    }

    /// <summary>
    /// Keeps only the first and last node of each path and joins them with one edge; a single-node
    /// path turns into a self-loop. Each path must have at least one node. Unlike buildFullGraph, a
    /// node keeps the State of the path that created it.
    /// </summary>
    private GraphData buildEndsGraph(CxWSResultPath[] i_Paths, int i_MaxNodes, bool i_ShowNotExploitable)
    {
        CxPathNode firstNode, lastNode;

        GraphData graphData = new GraphData() { Graph = new Graph<CxPathNode>(true, true), NodesData = new Dictionary<int, NodeData>() };

        int nodesCount = 0;
        foreach (CxWSResultPath path in i_Paths)
        {
            // State 1 paths are skipped unless requested, and skipped paths never reach the cap
            // check.
            if (i_ShowNotExploitable || path.State != 1)

            {
                firstNode = new CxPathNode(path, path.Nodes[0]);
                lastNode = new CxPathNode(path, path.Nodes[path.Nodes.Length - 1]);

                // NodesData tracks, per DOM_Id, the distinct paths ending at that node. Count
                // equals Paths.Count until red-node selection lowers it.
                if (!graphData.NodesData.Keys.Contains(firstNode.DOM_Id))
                {
                    graphData.NodesData[firstNode.DOM_Id] = new NodeData();
                }

                if (!graphData.NodesData.Keys.Contains(lastNode.DOM_Id))
                {
                    graphData.NodesData[lastNode.DOM_Id] = new NodeData();
                }

                if (!graphData.NodesData[firstNode.DOM_Id].Paths.Contains(path))
                {
                    graphData.NodesData[firstNode.DOM_Id].Paths.Add(path);
                    graphData.NodesData[firstNode.DOM_Id].Count++;
                }
                if (!graphData.NodesData[lastNode.DOM_Id].Paths.Contains(path))
                {
                    graphData.NodesData[lastNode.DOM_Id].Paths.Add(path);
                    graphData.NodesData[lastNode.DOM_Id].Count++;
                }

                // When a node with this DOM_Id is already stored, the new instance is not added;
                // instead, the stored instance found by DOM_Id receives the path ID.
                if (!graphData.Graph.Contains(firstNode))
                {
                    graphData.Graph.Add(firstNode);
                    nodesCount++;
                }
                else
                {
                    // The PathIDs filter adds each path ID only once, so a path that reaches the
                    // same node twice does not repeat it.
                    CxPathNode fn = graphData.Graph.Nodes.FirstOrDefault(node => node.DOM_Id == firstNode.DOM_Id && !node.PathIDs.Contains(path.PathId));
                    if (fn != null)
                    {
                        fn.PathIDs.Add(path.PathId);
                    }
                }
                if (!graphData.Graph.Contains(lastNode))
                {
                    graphData.Graph.Add(lastNode);
                    nodesCount++;
                }
                else
                {
                    CxPathNode ln = graphData.Graph.Nodes.FirstOrDefault(node => node.DOM_Id == lastNode.DOM_Id && !node.PathIDs.Contains(path.PathId));
                    if (ln != null)
                    {
                        ln.PathIDs.Add(path.PathId);
                    }
                }

                if (!graphData.Graph.ContainsEdge(firstNode, lastNode))
                {
                    graphData.Graph.AddEdge(firstNode, lastNode);
                }

                // The cap is checked after each whole path, so the count can overshoot. Example:
                // with a cap of 10 and 9 nodes stored, a path adding 2 new nodes ends at 11. The
                // remaining paths are dropped and Partial is set.
                if (nodesCount >= i_MaxNodes)
                {
                    graphData.Partial = true;
                    break;
                }
            }
        }

        return graphData;
    }

    /// <summary>
    /// Adds one node per path step and one edge per pair of consecutive steps, merging steps that
    /// share a DOM_Id across paths. A single-node path gets a self-loop so it still has an edge.
    /// </summary>
    private GraphData buildFullGraph(CxWSResultPath[] i_Paths, int i_MaxNodes, bool i_ShowNotExploitable)
    {
        CxPathNode firstNode, lastNode;

        GraphData graphData = new GraphData() { Graph = new Graph<CxPathNode>(true, true), NodesData = new Dictionary<int, NodeData>() };

        int nodesCount = 0;
        foreach (CxWSResultPath path in i_Paths)
        {
            if (i_ShowNotExploitable || path.State != 1)
            {
                if (path.Nodes.Length == 1)
                {
                    firstNode = new CxPathNode(path, path.Nodes[0]);

                    if (!graphData.NodesData.Keys.Contains(firstNode.DOM_Id))
                    {
                        graphData.NodesData[firstNode.DOM_Id] = new NodeData();
                    }

                    if (!graphData.NodesData[firstNode.DOM_Id].Paths.Contains(path))
                    {
                        graphData.NodesData[firstNode.DOM_Id].Paths.Add(path);
                        graphData.NodesData[firstNode.DOM_Id].Count++;
                    }

                    if (!graphData.Graph.Contains(firstNode))
                    {
                        graphData.Graph.Add(firstNode);
                        nodesCount++;
                    }

                    else
                    {
                        CxPathNode fn = graphData.Graph.Nodes.FirstOrDefault(node => node.DOM_Id == firstNode.DOM_Id && !node.PathIDs.Contains(path.PathId));
                        if (fn != null)
                        {
                            fn.PathIDs.Add(path.PathId);
                            // A later path whose State is not 1 overwrites the stored State.
                            // Example: a node created by p1 with State 1 and later reached by p2
                            // with State 0 ends with State 0 and is not drawn gray.
                            if (path.State != 1)
                            {
                                fn.State = path.State;
                            }
                        }
                    }

                    if (!graphData.Graph.ContainsEdge(firstNode, firstNode))
                    {
                        graphData.Graph.AddEdge(firstNode, firstNode);
                    }
                }

                else
                {
                    // Walks consecutive pairs, so a path of n nodes gives n−1 edges. Each inner
                    // node is the end of one pair and the start of the next, but the Contains
                    // checks add it once.
                    for (int i = 0; i < path.Nodes.Length - 1; i++)
                    {
                        firstNode = new CxPathNode(path, path.Nodes[i]);
                        lastNode = new CxPathNode(path, path.Nodes[i + 1]);

                        if (!graphData.NodesData.Keys.Contains(firstNode.DOM_Id))
                        {
                            graphData.NodesData[firstNode.DOM_Id] = new NodeData();
                        }

                        if (!graphData.NodesData.Keys.Contains(lastNode.DOM_Id))
                        {
                            graphData.NodesData[lastNode.DOM_Id] = new NodeData();
                        }

                        if (!graphData.NodesData[firstNode.DOM_Id].Paths.Contains(path))
                        {
                            graphData.NodesData[firstNode.DOM_Id].Paths.Add(path);
                            graphData.NodesData[firstNode.DOM_Id].Count++;
                        }
                        if (!graphData.NodesData[lastNode.DOM_Id].Paths.Contains(path))
                        {
                            graphData.NodesData[lastNode.DOM_Id].Paths.Add(path);
                            graphData.NodesData[lastNode.DOM_Id].Count++;
                        }

                        if (!graphData.Graph.Contains(firstNode))
                        {
                            graphData.Graph.Add(firstNode);
                            nodesCount++;
                        }

                        else
                        {
                            CxPathNode fn = graphData.Graph.Nodes.FirstOrDefault(node => node.DOM_Id == firstNode.DOM_Id && !node.PathIDs.Contains(path.PathId));
                            if (fn != null)
                            {
                                fn.PathIDs.Add(path.PathId);
                                if (path.State != 1)
                                {
                                    fn.State = path.State;
                                }
                            }
                        }
                        if (!graphData.Graph.Contains(lastNode))
                        {
                            graphData.Graph.Add(lastNode);
                            nodesCount++;
                        }

                        else
                        {
                            CxPathNode ln = graphData.Graph.Nodes.FirstOrDefault(node => node.DOM_Id == lastNode.DOM_Id && !node.PathIDs.Contains(path.PathId));
                            if (ln != null)
                            {
                                ln.PathIDs.Add(path.PathId);
                                if (path.State != 1)
                                {
                                    ln.State = path.State;
                                }
                            }
                        }

                        if (!graphData.Graph.ContainsEdge(firstNode, lastNode))
                        {
                            graphData.Graph.AddEdge(firstNode, lastNode);
                        }
                    }
                }

                // As in buildEndsGraph, the cap is checked only after a whole path, so one long
                // path can push the count well past i_MaxNodes before Partial is set.
                if (nodesCount >= i_MaxNodes)
                {
                    graphData.Partial = true;
                    break;
                }
            }
        }

        return graphData;
    }

    /// <summary>
    /// Copies the service fields and resolves comment, state, severity and query name through the
    /// helpers above; ResultID stays 0 for the caller to number.
    /// </summary>
    private CxResult convertWSresult2CxResult(CxWSSingleResultData i_Result)
    {
        return new CxResult()
        {
            ResultID = 0,
            PathID = i_Result.PathId,
            SourceFolder = i_Result.SourceFolder,
            SourceFilename = i_Result.SourceFile,
            SourceLine = i_Result.SourceLine,
            SourceObject = i_Result.SourceObject,
            DestinationFolder = i_Result.DestFolder,
            DestinationFilename = i_Result.DestFile,
            DestinationLine = i_Result.DestLine,
            DestinationObject = i_Result.DestObject,
            Comment = getLatestComment(i_Result.Comment),
            State = i_Result.State,
            StateDescription = getStateDescription(i_Result.State),
            Severity = i_Result.Severity,
            SeverityDescription = getSeverityDescription(i_Result.Severity),
            AssignedUser = i_Result.AssignedUser,
            QueryID = i_Result.QueryId,
            QueryName = getQueryName(i_Result.QueryId)
        };
    }

    /// <summary>
    /// Linear search of the flattened query list; returns an empty string when the ID is unknown or
    /// the name is empty.
    /// </summary>
    private string getQueryName(long i_QueryID)
    {
        CxWSQuery query = QueriesList.Find(delegate(CxWSQuery q)
        {
            return q.QueryId == i_QueryID;
        });

        if (query != null && !string.IsNullOrEmpty(query.Name))
        {
            return query.Name;
        }

        return string.Empty;
    }

    #endregion

    #region Inner Classes

    /// <summary>
    /// Graph node that copies the service node's fields and adds the IDs of every path through it,
    /// plus a State taken from a path. Equality and hash code use only DOM_Id, so instances built
    /// from different paths for the same DOM_Id compare equal.
    /// </summary>
    private class CxPathNode : CxWSPathNode, IEquatable<CxPathNode>
    {
        #region C'tors

        public CxPathNode(CxWSResultPath i_Path, CxWSPathNode i_Node)
        {
            PathIDs = new List<long>();

            Column = i_Node.Column;
            FileName = i_Node.FileName;
            FullName = i_Node.FullName;
            Length = i_Node.Length;
            Line = i_Node.Line;
            MethodLine = i_Node.MethodLine;
            Name = i_Node.Name;
            DOM_Id = i_Node.DOM_Id;

            PathIDs.Add(i_Path.PathId);

            State = i_Path.State;
        }

        #endregion

        #region Public Properties

        public List<long> PathIDs { get; set; }

        /// <summary>
        /// Taken from the path, not the node; the value 1 marks a not-exploitable path and produces
        /// the gray styling.
        /// </summary>
        public int State { get; set; }

        #endregion

        #region Public Methods

        public bool Equals(CxPathNode i_Node)
        {
            if (i_Node == null)
            {
                return false;
            }

            return this.DOM_Id == i_Node.DOM_Id;
        }

        public override int GetHashCode()
        {
            return this.DOM_Id;
        }

        #endregion

    }

    /// <summary>
    /// A builder's output: the node graph, per-DOM_Id path data for red-node selection, and
    /// Partial, which is set when the node cap stopped building.
    /// </summary>
    private class GraphData
    {
        public Graph<CxPathNode> Graph { get; set; }

        public Dictionary<int, NodeData> NodesData { get; set; }

        public bool Partial { get; set; }
    }

    /// <summary>
    /// Count starts as the number of distinct paths in Paths and is lowered by buildMxGraph's
    /// red-node selection; Paths tells that selection which nodes to lower.
    /// </summary>
    private class NodeData
    {
        public int Count = 0;

        public List<CxWSResultPath> Paths = new List<CxWSResultPath>();
    }

    /// <summary>
    /// Returned to callers: Data holds the JavaScript text from buildMxGraph, the counts are taken
    /// after any key-points removal, and Partial reports a build that was cut short.
    /// </summary>
    public class MxFullGraph
    {
        public long NodesCount { get; set; }

        public long EdgesCount { get; set; }

        public string Data { get; set; }

        public bool Partial { get; set; }
    }

    private class NodeWithPath
    {
        public int DOM_ID;

        public IEnumerable<Int64> Paths;
    }

    #endregion
}
