/*
 * Keeps per-user values in the ASP.NET session behind one process-wide instance, which the static
 * constructor creates and Instance exposes.
 */
using System;
using System.Web;

public class CxSessionDataManager
{
    #region Ctor

    private CxSessionDataManager()
    {
    }

    static CxSessionDataManager()
    {
        m_Instance = new CxSessionDataManager();
    }

    #endregion

    #region Public Properties

    public static CxSessionDataManager Instance
    {
        get
        {
            return m_Instance;
        }
    }

    /// <summary>
    /// Reads return an empty string when there is no request context, no session or no stored
    /// value. Writes of null or empty are ignored, so this property cannot clear a stored id.
    /// </summary>
    public string ApplicationSessionID
    {
        get
        {
            if ((HttpContext.Current != null) &&
                (HttpContext.Current.Session != null) &&
                (HttpContext.Current.Session[k_ApplicationSessionID] != null))
            {
                return HttpContext.Current.Session[k_ApplicationSessionID].ToString();
            }
            return string.Empty;
        }
        set
        {
            if (!string.IsNullOrEmpty(value))
            {
                HttpContext.Current.Session[k_ApplicationSessionID] = value;
            }
        }
    }

    public Byte[] QueriesImportedFile
    {
        get
        {
            if ((HttpContext.Current != null) &&
                (HttpContext.Current.Session != null) &&
                (HttpContext.Current.Session[k_QueriesImportedFile] != null))
            {
                return HttpContext.Current.Session[k_QueriesImportedFile] as Byte[];
            }

            return null;
        }

        // Unlike ApplicationSessionID, null is stored here, and the getter then returns null. Both
        // setters need a current context and session, or they throw NullReferenceException.
        set
        {
            HttpContext.Current.Session[k_QueriesImportedFile] = value;
        }
    }

    #endregion

    #region Private Members

    private const string        k_ApplicationSessionID     = "k_ApplicationSessionID";
    private const string        k_QueriesImportedFile      = "k_QueriesImportedFile";

    private static CxSessionDataManager m_Instance;

    #endregion
}
