/*
 * Reads the old scan, new scan and project IDs from the request query string as long values. Each
 * property re-reads its parameter on every access and returns -1 when the parameter is missing,
 * empty or not a valid long. Page load does no work.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

public partial class CompareViewerMain : CxPortalPage
{
    #region Constants

    private const string k_ScanIDQueryStringParamName = "scanid";

    #endregion

    #region Properties
    protected long OldScanID
    {
        get
        {
            // -1 marks "no usable ID". TryParse sets its out value to 0 when it fails, so the
            // value is reset to -1 afterwards.
            long scanID = -1;
            // For example, "42" gives 42, while "abc" or an overflowing "99999999999999999999"
            // gives -1.
            if (!String.IsNullOrEmpty(Request.QueryString[CxCompareViewerHelper.OldScanIDQueryStringParameterName]))
                if(!long.TryParse(Request.QueryString[CxCompareViewerHelper.OldScanIDQueryStringParameterName], out scanID))
                    scanID = -1;
            return scanID;
        }
    }

    protected long NewScanID
    {
        get
        {
            long scanID = -1;
            if (!String.IsNullOrEmpty(Request.QueryString[CxCompareViewerHelper.NewScanIDQueryStringParameterName]))
                if (!long.TryParse(Request.QueryString[CxCompareViewerHelper.NewScanIDQueryStringParameterName], out scanID))
                    scanID = -1;
            return scanID;
        }
    }

    protected long ProjectID
    {
        get
        {
            long projectID = -1;
            if (!String.IsNullOrEmpty(Request.QueryString[CxViewerHelper.ProjectIDQueryStringParameterName]))
                if (!long.TryParse(Request.QueryString[CxViewerHelper.ProjectIDQueryStringParameterName], out projectID))
                    projectID = -1;
            return projectID;
        }
    }
    #endregion

    #region Event Handler

    /// <summary>
    /// Loading does nothing, so the ID properties are evaluated only when accessed.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    #endregion
}
