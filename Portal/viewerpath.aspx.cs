/*
 * Renders a read-only viewer page and, through a page method, the HTML for one result path. On
 * first load, Page_Load hides the form and shows the failure message when ProjectData reports an
 * unsuccessful load. GetPathHtml needs a session value, fetches the path through CxViewerHelper
 * and emits one clickable bubble per node, with arrows between them. It then adds a script that
 * refills the client-side nodes table keyed by DOM_Id and clicks the requested node.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Text;
using PriroRia;

/// <summary>
/// ReadonlyViewerPath
/// </summary>
public class ViewerPath : CxViewerBasePage, System.Web.SessionState.IReadOnlySessionState
{
    protected RadScriptManager scriptMng;
    protected RadAjaxLoadingPanel pnlLoading;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl diverror;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // The error div replaces the whole form, so no viewer controls render when loading
            // fails.
            if (!ProjectData.IsSuccesfull)
            {
                form1.Visible = false;
                diverror.InnerText = ProjectData.ErrorMessage;
                diverror.Visible = true;
            }
        }
    }

    [System.Web.Services.WebMethod]
    public static string GetPathHtml(long i_ScanID, long i_PathID, long i_NodeID)
    {
        // Returning null here keeps a missing session apart from the empty string returned for a
        // missing path or an exception.
        if (System.Web.HttpContext.Current.Session["cxSessionId"] == null)
        {
            return null;
        }

        string returnValue = string.Empty;
        try
        {
            CxViewerHelper cxViewer = new CxViewerHelper();
            CxWSResultPath cxPath = cxViewer.GetResultPath(i_ScanID, i_PathID);
            // Stays 0 when no node's DOM_Id equals i_NodeID, so the first node gets selected by
            // default.
            int selectedNodeIndex = 0;
            if (cxPath != default(CxWSResultPath))
            {
                if (cxPath.Nodes != null)
                {
                    // Sized at about 200 characters per node to limit buffer growth.
                    StringBuilder sbHtmlTable = new StringBuilder(cxPath.Nodes.Length * 200);
                    StringBuilder sbScript = new StringBuilder(cxPath.Nodes.Length * 200);
                    sbScript.AppendLine("<script language=\"javascript\" type=\"text/javascript\">");
                    // Replaces the nodes table and clears selectedpath so entries from a
                    // previously shown path do not carry over.
                    sbScript.AppendLine("delete nodes; nodes = new Object(); selectedpath = null;");
                    for (int i = 0; i < cxPath.Nodes.Length; i++)
                    {
                        string pathName = System.Web.HttpUtility.HtmlEncode(cxPath.Nodes[i].Name);
                        string name = pathName;
                        // The limit counts encoded characters: a 25-character name becomes its
                        // first 17 characters plus "...", 20 in all, while the title keeps the
                        // full name.
                        if (name.Length > 20)
                        {
                            name = string.Format("{0}...", name.Substring(0, 17));
                        }

                        if (cxPath.Nodes[i].DOM_Id == i_NodeID)
                        {
                            selectedNodeIndex = i;
                        }

                        // The element id uses the position in the path, while nodeSelected and the
                        // script table use DOM_Id. Both numbers must stay in step with the nodes[] entry
                        // below and the '#path' click trigger after the loop.
                        sbHtmlTable.AppendFormat("<div id=\"path{3}\" title=\"{0}\" onclick=\"nodeSelected(this,{1})\" class=\"Bubble\">{2}</div>", pathName, cxPath.Nodes[i].DOM_Id, pathName, i);
                        sbScript.AppendFormat("nodes[{7}] = {{column: {0}, filename : '{1}', fullname: '{2}' , length : {3} , line : {4} , methodline : {5},name : '{6}',nodeid : {7} }};\n", cxPath.Nodes[i].Column, System.Web.HttpUtility.JavaScriptStringEncode(cxPath.Nodes[i].FileName), System.Web.HttpUtility.JavaScriptStringEncode(cxPath.Nodes[i].FullName), cxPath.Nodes[i].Length, cxPath.Nodes[i].Line, cxPath.Nodes[i].MethodLine, System.Web.HttpUtility.JavaScriptStringEncode(cxPath.Nodes[i].Name), cxPath.Nodes[i].DOM_Id);
                        // Arrows go only between nodes, so three nodes get two arrows.
                        if (i != cxPath.Nodes.Length - 1)
                        {
                            sbHtmlTable.AppendFormat("<img alt=\"\" src=\"Images/Common/Arrow.jpg\">");
                        }
                    }

                    // With no nodes, the output is just a script that resets the table and selects
                    // nothing.
                    if (cxPath.Nodes.Length > 0)
                    {
                        sbScript.AppendFormat("$telerik.$('#path{0}').trigger('click');", selectedNodeIndex);
                    }

                    sbScript.AppendLine("</script>");
                    // The script follows the markup, so the #path elements it clicks already exist
                    // when it runs.
                    sbHtmlTable.AppendLine(sbScript.ToString());
                    returnValue = sbHtmlTable.ToString();
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure is logged and the caller gets an empty string instead of partial HTML.
            CxLogger.LogError(ex);
            returnValue = string.Empty;
        }

        return returnValue.ToString();
    }
}
