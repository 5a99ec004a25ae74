using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

public partial class Cwe : CxPortalPage
{
    /// <summary>
    /// Writes either the query description or the not-found page to the response; exactly one of
    /// the two is written per request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        bool descriptionWasFetched = false; 
        // Built up front so every failure path writes the same page.
        StringBuilder builder = new StringBuilder();
        builder.AppendLine("<html style=\"margin:0px;padding:0px\"><body style=\"margin:0px;padding:0px\"><table cellpadding=\"0\" cellspacing=\"0\" style=\"width:100%;text-align:center\">");
        builder.AppendLine("<tr>");
        builder.AppendLine("<td><br/><br/>");
        builder.AppendLine(GetTermFromResource("NO_CWE_DESCRIPTION_FOUND"));
        builder.AppendLine("</td>");
        builder.AppendLine("</tr>");
        builder.AppendLine("</table></body></html>");

        //cweId - the identifier of the query
        PriroRia.CxWSResponseQueryDescription cweDescription = null;
        if (Request.QueryString["cweId"] != null )
        {
            int cweId = -1;
            if (int.TryParse(Request.QueryString["cweId"], out cweId))
            {
                cweDescription = m_DataGate.GetQueryDescription(ApplicationSessionID, cweId);
                // Ids of zero or below show the not-found page even when the service call
                // succeeds.
                if (cweDescription.IsSuccesfull && cweId>0)
                {
                    // if QueryExplorer will need to update the iframe in order to scroll to top we need to change the href since the iframe and the explorer are on the same domain this can be done 
                    if (Request.QueryString["qe"] != null) 
                    {
                        // Only the exact text href="#top" is rewritten; in the explorer frame it
                        // scrolls this frame through the parent's jQuery instead of navigating.
                        string desc = cweDescription.QueryDescription.Replace("href=\"#top\"", "href=\"javascript:parent.$telerik.$(self).scrollTop(0);void(0)\"");
                        Response.Write(desc);
                    }
                    else
                    {
                        Response.Write(cweDescription.QueryDescription);
                    }
                    descriptionWasFetched = true;
                }
            }
        }
        // Covers a missing or non-numeric cweId and a failed or rejected lookup.
        if(!descriptionWasFetched)
        {
            Response.Write(builder.ToString());                 
        }
    }
}
