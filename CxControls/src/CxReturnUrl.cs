/*
 * Remembers the page that sent an unauthenticated user to login, so the user can be sent back to
 * it afterwards. GenerateUrl stores the current page name and query string in the ASP.NET cache
 * under a new GUID and returns login.aspx?url=<guid>. GetRedirectUrl reads that GUID from the
 * login request, rebuilds the page address and removes the entry, so each link works once.
 * Anything unknown, expired or malformed leads to projects.aspx.
 */
using System;
using System.Web;
using System.Web.Caching;

/// <summary>
/// Return Url to page which was interupted for the login page
/// </summary>
public class CxReturnUrl
{
    #region ctor
    private CxReturnUrl()
    {
        
    }
    #endregion

    #region consts
    private const string k_RedirectParamName = "url";
    #endregion

    #region static members
    /// <summary>
    /// Serialises the cache add and the lookup-then-remove within this application domain.
    /// </summary>
    private static object locking = new object();
    private static CxReturnUrl m_Instance = new CxReturnUrl();
    #endregion

    #region properties

    #region Instance
    public static CxReturnUrl Instance
    {
        get
        {
            return m_Instance;
        }
    }
    #endregion

    #region privates
    /// <summary>
    /// Accepts only a value that parses as a GUID. It is rewritten in Guid's default lowercase
    /// hyphenated form so it matches the cache key written from RedirectPage.Id; anything else
    /// gives empty.
    /// </summary>
    private string m_RequestedID
    {
        get
        {
            string id = string.Empty;
            if (HttpContext.Current != null && HttpContext.Current.Request != null && !string.IsNullOrEmpty(HttpContext.Current.Request.QueryString[k_RedirectParamName]))
            {
                try
                {
                    id = new Guid(HttpContext.Current.Request.QueryString[k_RedirectParamName]).ToString();
                }
                catch
                {
                    id = string.Empty;
                }
            }

            return id;
        }
    }

    /// <summary>
    /// Each read creates a new page entry with a new GUID and caches it, so GenerateUrl reads it
    /// once. For /app/scan.aspx?id=5, Name is "scan.aspx" and QueryString is "id=5".
    /// </summary>
    private RedirectPage m_RedirectPage
    {
        get
        {
            RedirectPage page = new RedirectPage() 
            {
                Name = HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length - 1],
                QueryString = (HttpContext.Current.Request.Url.Query == string.Empty ? string.Empty : HttpContext.Current.Request.Url.Query.Substring(1)), 
            };

 
            lock (locking)
            {
                // The key is the type name followed by the GUID. The entry expires after the
                // configured absolute time if login never returns.
                HttpContext.Current.Cache.Add(typeof(CxReturnUrl) + page.Id,
                                              page,
                                              null, // file dependancies
                                              CxPortalSettings.Default.DefaultCacheExpiration,
                                              System.Web.Caching.Cache.NoSlidingExpiration,
                                              CacheItemPriority.Normal,
                                              null);
            }
            
            return page;
        }
    }  
    #endregion

    #endregion

    #region methods
    public string GenerateUrl()
    {

        string result = "login.aspx";
        if (HttpContext.Current != null && HttpContext.Current.Request != null)
        {
            result = string.Format("login.aspx?{0}={1}", k_RedirectParamName, m_RedirectPage.Id);
        }

        return result;
    }

    /// <summary>
    /// Returns only the page name and query, relative to the current folder.
    /// </summary>
    public string GetRedirectUrl()
    {
        string result = "projects.aspx";
        if (HttpContext.Current != null && HttpContext.Current.Request != null && !string.IsNullOrEmpty(m_RequestedID))
        {
            RedirectPage page;
            lock (locking)
            {
                if (HttpContext.Current.Cache[typeof(CxReturnUrl) + m_RequestedID] != null && HttpContext.Current.Cache[typeof(CxReturnUrl) + m_RequestedID] is RedirectPage)
                {
                    page = HttpContext.Current.Cache[typeof(CxReturnUrl) + m_RequestedID] as RedirectPage;
                    if (page != null && !string.IsNullOrEmpty(page.Name))
                    {
                        result = page.Name + (string.IsNullOrEmpty(page.QueryString) ? string.Empty : "?" + page.QueryString);
                        // Removing the entry makes the return link single-use.
                        HttpContext.Current.Cache.Remove(typeof(CxReturnUrl) + m_RequestedID);
                    }
                }
            }
        }

        return result;
    }
    #endregion

    #region inner class
    private class RedirectPage
    {
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Fixed when the object is created, so Id and the cache key stay the same for the object's
        /// lifetime.
        /// </summary>
        private Guid m_Id = Guid.NewGuid();
        public string Id
        {
            get
            {
                return string.Format("{0}", m_Id);
            }
        }

        public string QueryString
        {
            get;
            set;
        }
    }
    #endregion
}
