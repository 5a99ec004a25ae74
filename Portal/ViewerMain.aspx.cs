/*
 * On each page load, hides mainSplitter when ProjectData.IsSuccesfull is false, and otherwise
 * leaves the splitter's visibility as it was.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class ViewerMain : CxViewerBasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!ProjectData.IsSuccesfull)
        {
            // With Visible false, ASP.NET renders neither the splitter nor its child controls to
            // the response.
            mainSplitter.Visible = false;
        }
    }
}
