/*
 * Caches lookup lists from m_DataGate in the ASP.NET session, so each user session calls the
 * service once per list and later reads come from Session. Use the two-argument constructor inside
 * a page request so the gate and session id are set before any Get call.
 */
using System;
using System.Web;

using PriroRia;

public class CxStaticDataManager
{
    #region Public Methods

    public CxStaticDataManager(CxDataGate i_DataGate, string i_ApplicationSessionID)
    {
        // Construction outside a request that has a handler throws, so this form works only from
        // page code.
        if ((HttpContext.Current == null) || (HttpContext.Current.Handler == null))
        {
            throw new System.Exception("CxStaticDataManager not used in page context");
        }

        m_DataGate             = i_DataGate;
        m_ApplicationSessionID = i_ApplicationSessionID;
    }

    /// <summary>
    /// Leaves m_DataGate null and the session id empty; with this form a Get call works only when
    /// its list is already in session.
    /// </summary>
    public CxStaticDataManager()
    { 
    }

    public CxWSResponseGroupList GetAssociatedGroupsList()
    {
        CxWSResponseGroupList allGroupsList = null;
        
        if (HttpContext.Current.Session != null)
        {
            // Whatever the first call returns is cached, including a failed response, and nothing
            // here refreshes it. With no session the method returns null.
            if (HttpContext.Current.Session[k_GroupsListKey] == null)
            {
                HttpContext.Current.Session[k_GroupsListKey] = m_DataGate.GetAssociatedGroupsList(m_ApplicationSessionID);
            }

            allGroupsList = HttpContext.Current.Session[k_GroupsListKey] as CxWSResponseGroupList;
        }

        return allGroupsList;
    }

    public CxWSResponseConfigSetList GetConfigurationSetList()
    {
        CxWSResponseConfigSetList allConfigSetList = null;
        
        if (HttpContext.Current.Session != null)
        {
            if (HttpContext.Current.Session[k_ConfigListKey] == null)
            {
                HttpContext.Current.Session[k_ConfigListKey] = m_DataGate.GetConfigurationSetList(m_ApplicationSessionID);
            }

            allConfigSetList = HttpContext.Current.Session[k_ConfigListKey] as CxWSResponseConfigSetList;
        }

        return allConfigSetList;
    }

    #endregion

    #region Private Members

    private const string        k_PresetListKey       = "k_PresetListKey";
    private const string        k_GroupsListKey       = "k_GroupsListKey";
    private const string        k_ConfigListKey       = "k_ConfigListKey";

    private CxDataGate          m_DataGate;
    private string              m_ApplicationSessionID = string.Empty;

    #endregion
}
