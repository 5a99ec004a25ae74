/*
 * Parses scan-result XML into a tree of queries, results, paths and path nodes, where each child
 * keeps a reference back to its parent. The i_IsCompare flag picks the attribute spelling used by
 * the compare format or the regular one. The parser also stores one scan-wide result ID in session
 * under PageID plus "ResultID". Required attributes or elements that are missing, or numbers that
 * cannot be parsed, throw exceptions; only Remark, FalsePositive, state, Severity and a path
 * node's file name are optional.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Web;

/// <summary>
/// This class parses XML that was returned from the engine
/// Usage:
/// *****************************************************
///    XmlViewerParser xmlViewerParser=new XmlViewerParser();
///    List<XMLQuery> queries = xmlViewerParser.Parse(results);
/// *****************************************************
/// </summary>
public class XmlViewerParser
{
    #region public methods

    /// <summary>
    /// Parses byte stream which was created by Engine and returns the builded XML tree.
    /// </summary>
    /// <param name="ScanResults">A bye stream include the scan results</param>
    /// <param name="PageID">The ID of the page that was used to put the result id on the session- for compare page there are 2 different result ID holder</param>
    /// <param name="i_IsCompare">Indicate whether the request came from compare or regular viewer</param>
    /// <returns>A list of XMLQuery</returns>
    public List<XMLQuery> Parse(byte[] ScanResults, string PageID, bool i_IsCompare)
    {
        List<XMLQuery> queries = new List<XMLQuery>();
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, the document cannot make the parser fetch external resources such as a
        // DTD or entities.
        xmlDoc.XmlResolver = null;
        using (MemoryStream ms = new MemoryStream())
        {
            ms.Write(ScanResults, 0, ScanResults.Length);
            ms.Position = 0;
            xmlDoc.Load(ms);
            ms.Close();
        }
        int resultID = 0;

        // The compare format uses capitalised attribute names. Severity is spelled the same in
        // both formats. The file-name spelling applies only to path node child elements, not to
        // result attributes.
        string queryIDAtt  = i_IsCompare ? "Id" : "id";

        
        string cweIdAtt = i_IsCompare ? "CweId" : "cweId";        
        string nameAtt = i_IsCompare? "Name" : "name";
        string groupAtt = i_IsCompare ? "Group" : "group";
        string severityAtt = i_IsCompare ? "Severity" : "Severity";
        string fileNameAtt = i_IsCompare ? "Filename" : "FileName";

                  
        // GetElementsByTagName matches Query elements at any depth in the document.
        foreach (XmlNode queryNode in xmlDoc.GetElementsByTagName("Query"))
        {
            int tmpQueryID = Convert.ToInt32(queryNode.Attributes[queryIDAtt].Value);
            int tmpCweID = Convert.ToInt32(queryNode.Attributes[cweIdAtt].Value);
            string tmpName = queryNode.Attributes[nameAtt].Value;
            string tmpGroup = queryNode.Attributes[groupAtt].Value;
            string tmpSeverity = queryNode.Attributes[severityAtt].Value;
            XMLQuery query = new XMLQuery(tmpQueryID, tmpCweID,tmpName, tmpGroup, tmpSeverity);
            query.Results = new List<XMLResult>();

            // Every child node of a Query is read as a result element and must carry NodeId,
            // FileName, Line and Column attributes.
            foreach(XmlNode resultNode in queryNode.ChildNodes)
            {
                int tmpNodeID = Convert.ToInt32(resultNode.Attributes["NodeId"].Value);
                string tmpFileName = resultNode.Attributes["FileName"].Value;
                int tmpLine = Convert.ToInt32(resultNode.Attributes["Line"].Value);
                int tmpColumn = Convert.ToInt32(resultNode.Attributes["Column"].Value);
                // Remark defaults to empty. FalsePositive is lower-cased and defaults to "false",
                // so "True" is stored as "true".
                string tmpRemark = string.Empty;
                string tmpFalsePositive = string.Empty;
                try
                {
                    if (resultNode.Attributes["Remark"] != null && resultNode.Attributes["Remark"].Value !=null)
                    {
                        tmpRemark = resultNode.Attributes["Remark"].Value;
                    }
                }
                catch (Exception exp)
                {
                    CxLogger.LogError(exp);
                }
                try
                {
                    if (resultNode.Attributes["FalsePositive"] != null && resultNode.Attributes["FalsePositive"].Value != null)
                    {
                        tmpFalsePositive = resultNode.Attributes["FalsePositive"].Value.ToLower();
                    }
                    else
                    {
                        tmpFalsePositive = "false";
                    }
                }
                catch (Exception exp)
                {
                    CxLogger.LogError(exp);
                    tmpFalsePositive = "false";
                }
                XMLResult result = new XMLResult(tmpNodeID,tmpFileName,tmpLine,tmpColumn,tmpRemark,tmpFalsePositive);
                result.Query = query;
                

                // The attribute name here is lowercase "state"; when it is missing or empty, State
                // is the empty string.
                if (resultNode.Attributes["state"] != null && !string.IsNullOrEmpty(resultNode.Attributes["state"].Value))
                {
                    result.State = resultNode.Attributes["state"].Value;
                }
                else
                {
                    result.State = string.Empty;
                }

                if (resultNode.Attributes["Severity"] != null && !string.IsNullOrEmpty(resultNode.Attributes["Severity"].Value))
                {
                    result.Severity = resultNode.Attributes["Severity"].Value;
                }
                else
                {
                    result.Severity = string.Empty;
                }

                result.Paths = new List<XMLPath>();

                foreach (XmlNode pathNode in resultNode.ChildNodes)
                {
                    // resultID is declared outside every loop and set only while it is 0, so the
                    // first nonzero ResultId in the document is kept. Results finished before that
                    // point get 0, and all later results share the value.
                    if (pathNode.Attributes["ResultId"] != null &&
                        resultID == 0)
                    {
                        resultID = Convert.ToInt32(pathNode.Attributes["ResultId"].Value);
                    }

                    
                    int tmpPathID = Convert.ToInt32(pathNode.Attributes["PathId"].Value);
                    XMLPath path = new XMLPath(tmpPathID);

                    // Compare-mode paths must carry CompareStatus and ScanId; in regular mode both
                    // stay null.
                    if (i_IsCompare)
                        {
                            path.CompareStatus = pathNode.Attributes["CompareStatus"].Value;
                            path.ComparedScanID = pathNode.Attributes["ScanId"].Value;
                        }
                    
                        path.Result = result;
                        path.PathNodes = new List<XMLPathNode>();

                    // Each path child must have Line, Column, NodeId, Name and Length elements;
                    // the file name element is optional. Name is HTML-encoded through the current
                    // request, for example a<b becomes a&lt;b, so parsing needs an HTTP context.
                    foreach(XmlNode pathNodeNode in pathNode.ChildNodes)
                    {
                        tmpFileName = "";
                        if (pathNodeNode[fileNameAtt]!=null)
                        {
                            tmpFileName = pathNodeNode[fileNameAtt].InnerText;
                        }
                        tmpLine = Convert.ToInt32(pathNodeNode["Line"].InnerText);
                        tmpColumn = Convert.ToInt32(pathNodeNode["Column"].InnerText);
                        tmpNodeID = Convert.ToInt32(pathNodeNode["NodeId"].InnerText);
                        tmpName = HttpContext.Current.Server.HtmlEncode(pathNodeNode["Name"].InnerText);
                        int tmpLength = Convert.ToInt32(pathNodeNode["Length"].InnerText);

                        XMLPathNode pathPathNode = new XMLPathNode(tmpFileName,tmpLine,tmpColumn,tmpNodeID,tmpName,tmpLength);
                        pathPathNode.Path = path;
                        path.PathNodes.Add(pathPathNode);
                    }
                    result.Paths.Add(path);
                }
                result.ResultId = resultID;
                query.Results.Add(result);
            }
            queries.Add(query);
        }
        // PageID keeps separate values for pages that hold two result IDs, such as the compare
        // page.
        System.Web.HttpContext.Current.Session[PageID + "ResultID"] = resultID;
            
        return queries;

    }

    #endregion public methods
}

/// <summary>
/// This class is the BO that represents a query
/// </summary>
public class XMLQuery
{
    #region properties

    public int Id { get; internal set; }
    public int CweId { get; internal set; }
    public string Name { get; internal set; }
    public string Group { get; internal set; }
    public string Severity { get; internal set; }
    /// <summary>
    /// Null after construction; the parser assigns the list.
    /// </summary>
    public List<XMLResult> Results { get; internal set; }

    #endregion properties

    #region constructor
    public XMLQuery(int Id, int CweId, string Name, string Group, string Severity)
    {
        this.Id = Id;
        this.CweId = CweId;
        this.Name = Name;
        this.Group = Group;
        this.Severity = Severity;
    }
    #endregion constructor
}

/// <summary>
/// This class is the BO that represents a result
/// </summary>
public class XMLResult
{
    #region properties
    public XMLQuery Query { get; internal set; }
    public int NodeId { get; internal set; }
    public string FileName { get; internal set; }
    public int Line { get; internal set; }
    public int Column { get; internal set; }
    public string FalsePositive { get; internal set; }
    public string Remark { get; internal set; }
    public List<XMLPath> Paths { get; internal set; }
    public string State { get; internal set; }
    public string Severity { get; internal set; }
    public int ResultId { get; internal set; }

    #endregion properties

    #region constructor
    /// <summary>
    /// Query, Paths, State, Severity and ResultId are not set here; the parser assigns them after
    /// construction.
    /// </summary>
    public XMLResult(int NodeId,string FileName,int Line,int Column, string Remark, string FalsePositive)
    {
        this.NodeId = NodeId;
        this.FileName = FileName;
        this.Line = Line;
        this.Remark = Remark;
        this.FalsePositive = FalsePositive;
        this.Column = Column;
    }
    #endregion constructor


}

/// <summary>
/// This class is the BO that represents a Path (list of XMLPathNode)
/// </summary>
public class XMLPath
{
    #region properties

    public XMLResult Result { get; internal set; }
    public int PathId { get; internal set; }
    /// <summary>
    /// Null until the parser assigns it; Result is also set afterwards.
    /// </summary>
    public List<XMLPathNode> PathNodes { get; internal set; }

    #endregion properties

    #region constructor
    public XMLPath(int pathId)
    {
        PathId = pathId;
    }
    #endregion constructor

    //Compare properties
    public string CompareStatus { get; internal set; }
    /// <summary>
    /// Set only when parsing compare output; otherwise null.
    /// </summary>
    public string ComparedScanID { get; internal set; }
}
