/*
 * Singleton that resolves cultures and localized strings from the global resource file
 * "CxPortalResources". CurrentCulture uses the same precedence as the portal page (user, cookie,
 * default) but reads HttpContext directly, so it works outside a page. PortalDefaultCulture
 * prefers the server's default language and falls back to the configured culture. Lookups that
 * find nothing return the upper-cased term.
 */
using System;
using System.Web;
using System.Globalization;
using System.Resources;
using System.Linq;

public class CxPortalResourceManager
{
    #region static members
    private const string k_ResourceKey = "CxPortalResources";

    /// <summary>
    /// Created once by the static constructor and shared by all requests in the application domain.
    /// </summary>
    private static readonly CxPortalResourceManager m_Instance;
    #endregion

    #region static constructor
    static CxPortalResourceManager()
    {
        m_Instance = new CxPortalResourceManager();
    }
    #endregion

    #region private constructor
    private CxPortalResourceManager()
    {
    }
    #endregion

    #region properties
    public static CxPortalResourceManager Instance
    {
        get 
        {
            return m_Instance;
        }
    }
    public CultureInfo CurrentCulture
    {
        // Outside a request, or without session state, this returns the portal default. A session
        // entry that is not a CxPortalUser moves on to the cookie check.
        get
        {
            CultureInfo result = this.PortalDefaultCulture;
            if (HttpContext.Current != null && HttpContext.Current.Session != null && HttpContext.Current.Request != null)
            {
                if (HttpContext.Current.Session[typeof(CxPortalUser).ToString()] != null && HttpContext.Current.Session[typeof(CxPortalUser).ToString()] is CxPortalUser)
                {
                    CxPortalUser user = HttpContext.Current.Session[typeof(CxPortalUser).ToString()] as CxPortalUser;
                    if (user != null && user.UserCulture != null)
                    {
                        result = user.UserCulture;
                    }
                }
                else if (HttpContext.Current.Request.Cookies != null && HttpContext.Current.Request.Cookies["CxLang"] != null)
                {
                    try
                    {
                        int lcid = int.Parse(HttpUtility.HtmlDecode(HttpContext.Current.Request.Cookies["CxLang"].Value));
                        result = new CultureInfo(lcid);
                    }
                    catch
                    {
                        result = this.PortalDefaultCulture;
                    }
                }
                else
                {
                    result = this.PortalDefaultCulture;
                }
            }

            return result;
        }
    }
    public CultureInfo PortalDefaultCulture
    {
        // No result is kept between reads, so each read fetches the server language list from the
        // cache manager. The first language flagged isDefault wins. An empty list, no default
        // flag, or any exception leaves the configured culture and logs an error.
        get 
        {
            CultureInfo result = CxPortalSettings.Default.PortalCulture;

            try
            {
                PriroRia.SystemLanguage[] languages = CxPortalCacheManager.Default.GetServerLanguageList();
                if (languages != null && languages.Length > 0)
                {
                    PriroRia.SystemLanguage defaultLanguage = languages.FirstOrDefault(lang => lang.isDefault);
                    if (defaultLanguage != null)
                    {
                        result = new CultureInfo(defaultLanguage.languageLCID);
                    }   
                    else
                    {
                        CxLogger.LogError(String.Format("Can't load server default language using {0}",  result.EnglishName));
                    }
                }
                else
                {
                    CxLogger.LogError(String.Format("Can't load server default language using {0}", result.EnglishName));
                }
            }
            catch (Exception e)
            {
                result = CxPortalSettings.Default.PortalCulture;
                CxLogger.LogError(String.Format("Can't load server default language using {0} {1}", result.EnglishName, e.Message));        
            }
            return result;
        }
    }
    #endregion

    #region public methods
    public string GetTermFromResource(string i_Term)
    {
        return GetTermFromResource(i_Term, this.CurrentCulture);
    }
    /// <summary>
    /// A missing or empty resource entry returns the term upper-cased, for example "Save" gives
    /// "SAVE", so an untranslated key shows up on screen. Lookup exceptions are logged and give the
    /// same result.
    /// </summary>
    public string GetTermFromResource(string i_Term, CultureInfo i_CI) 
    {
        string value = i_Term;

        try
        {
            value = HttpContext.GetGlobalResourceObject(k_ResourceKey, i_Term, i_CI) as string;
            if (string.IsNullOrEmpty(value))
            {
                value = i_Term.ToUpper();
            }
        }
        catch (Exception e)
        {
            value = i_Term.ToUpper();
            CxLogger.LogError(String.Format("Can't load resource term {0}. {1}", i_Term, e.Message));
        }

        return value;
    }    
    #endregion public methods
}
