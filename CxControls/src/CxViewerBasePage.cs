using System;
using System.Web;
using PriroRia;


/// <summary>
/// Base page of the results viewer frames: reads the project, scan and path ids from the query
/// string and loads the project once per request, so a page can tell whether the user may see it.
/// </summary>
public class CxViewerBasePage : CxPortalPage
{
    #region fields

    protected CxViewerHelper m_Helper = new CxViewerHelper();

    private CxWSResponsProjectProperties m_ProjectData;

    #endregion fields

    #region properties

    public long ProjectID
    {
        get { return getQueryStringID(CxViewerHelper.ProjectIDQueryStringParameterName); }
    }

    public long ScanID
    {
        get { return getQueryStringID(CxViewerHelper.ScanIDQueryStringParameterName); }
    }

    public long PathID
    {
        get { return getQueryStringID(CxViewerHelper.PathIDQueryStringParameterName); }
    }

    /// <summary>
    /// The project of the viewed scan; IsSuccesfull is false when the backend refuses it.
    /// </summary>
    public CxWSResponsProjectProperties ProjectData
    {
        get
        {
            if (m_ProjectData == null)
            {
                m_ProjectData = m_DataGate.GetProjectProperties(ApplicationSessionID, ProjectID);
            }
            return m_ProjectData;
        }
    }

    #endregion properties

    #region private

    /// <summary>
    /// A missing or malformed id reads as -1 (no such id: the viewer grid selects a deep-linked path only when one is given).
    /// </summary>
    private long getQueryStringID(string i_Name)
    {
        long id;
        return long.TryParse(Request.QueryString[i_Name], out id) ? id : -1;
    }

    #endregion private
}
