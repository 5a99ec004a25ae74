/*
 * Gives each subclass a data gate and an empty DataTable, fills the table through the subclass's
 * buildDataTable during construction, and reads or writes the session's cxSessionId entry.
 */
using System.Web;
using System.Data;
using System.Web.UI;


public abstract class CxBaseDataHelper
{

    #region Constructor

    public CxBaseDataHelper()
    {
        // m_DataTable already exists from its initializer, but the derived class's own fields and
        // constructor body are not yet set when this override runs.
        buildDataTable();
    }

    #endregion

    #region Class Members

    protected CxDataGate m_DataGate = new CxDataGate();

    protected DataTable m_DataTable = new DataTable();

    protected string ApplicationSessionID
    {
        get
        {
            // Yields null when there is no session or no cxSessionId entry.
            if ((HttpContext.Current.Session != null) && (HttpContext.Current.Session["cxSessionId"] != null))
            {
                return HttpContext.Current.Session["cxSessionId"].ToString();
            }
            else
            {
                return null;
            }
        }
        set
        {
            HttpContext.Current.Session["cxSessionId"] = value;
        }
    }

    protected abstract void buildDataTable();

    #endregion
}
