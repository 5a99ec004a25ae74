/*
 * Holds the portal's configuration as a single instance, reached through Default. The private
 * constructor reads every appSettings key once through typed loaders. A missing key or one that
 * cannot be parsed falls back to a compiled default, and that fallback is logged as Information
 * through CxLogger. The values then stay fixed for the life of the process, except
 * DefaultCacheExpiration, which is worked out from the clock on each read.
 */
using System;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Globalization;

using System.Security.Cryptography.X509Certificates;

/// <summary>
/// This Class defined for portal settings values
/// </summary>
public sealed class CxPortalSettings
{
    #region Fields

    private const int k_MaxFileSize_Default = 200;

    private const int k_ProgressBarInterval_Default = 60000;

    private const bool k_ForgotPasswordCaptcha_Default = true;

    private const bool k_RegistrationCaptcha_Default = true;

    private const int k_ProjectNameMaxLength_Default = 50;

    private const int k_EmailsMaxLength_Default = 1000;

    private const int k_EmailMaxCount_Default = 20;

	private const int k_SingleMailMaxLength_Default = 50;

    private const int k_ExpirationDateDefaultDays_Default = 1095; // expration default date after three years from today

    private const bool k_UseShortNamesInPrjectTable_Default = true;

    private const int k_ProjectScheduleDefaultHour_Default = 12; // default 12:30

    private const int k_ProjectScheduleDefaultMinute_Default = 30;

    private const int k_MaxGraphNodeForViewerDisplay_Default = 400;

    private const int k_MaxGraphNodeForViewerDisplayIE_Default = 80;

    private const bool k_UseSSOLogin_Default = false;

    private const int k_PriroRiaTimeout_Default = 600;

    private const int k_ScansQueueInterval_Default = 60000;

    private const int k_PendingScanTimeoutMins_Default = 60;

    private const string k_CxPortalDefaultCulture_Default = "en-US";

    private const bool k_CxEnableIncrementalScan_Default = true;

    private const int k_CacheTimeoutMins_Default = 60;

    /// <summary>
    /// The font family name that CxPivotHelper looks for among the installed fonts, used when no
    /// CxUnicodeFont key is configured.
    /// </summary>
    private const string k_CxUnicodeFont = "Arial Unicode MS";

    /// <summary>
    /// The address the portal is served at (README's start), which the mailed links name.
    /// </summary>
    private const string k_CxPortalUrl_Default = "http://127.0.0.1:8080";

    /// <summary>
    /// Built by the static initializer, which the runtime runs once per type, so the configuration
    /// is read only once.
    /// </summary>
    private static readonly CxPortalSettings m_Instance = new CxPortalSettings();

    /// <summary>
    /// The backing fields below are written only by initialize and have no setters.
    /// </summary>
    private int m_MaxFileSize;

    private int m_ProgressBarInterval;

    private bool m_ForgotPasswordCaptcha;

    private bool m_RegistrationCaptcha;

    private int m_ProjectNameMaxLength;

    private int m_EmailsMaxLength;

    private int m_EmailMaxCount;

	private int m_SingleMailMaxLength;

    private int m_ExpirationDateDefaultDays;

    private bool m_UseShortNamesInPrjectTable;

    private int m_ProjectScheduleDefaultHour;

    private int m_ProjectScheduleDefaultMinute;

    private int m_MaxGraphNodeForViewerDisplay;

    private int m_MaxGraphNodeForViewerDisplayIE;

    private bool m_UseSSOLogin;

    private int m_PriroRiaTimeout;

    private int m_ScansQueueInterval;

    private int m_PendingScanTimeoutMins;

    private CultureInfo m_PortalCulture;

    private bool m_EnableIncrementalScan;

    private int m_CacheTimeoutMins;

    private string m_CxUnicodeFont;

    private string m_PortalUrl;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// An explicit static constructor stops the runtime from running the type initializer early, so
    /// m_Instance is created on first access.
    /// </summary>
    static CxPortalSettings() { }

    /// <summary>
    /// Private, so Default returns the only instance.
    /// </summary>
    private CxPortalSettings()
    {
        initialize();
    }

    #endregion Constructors

    #region Properties

    public static CxPortalSettings Default
    {
        get { return m_Instance; }
    }

    /// <summary>
    /// Get MaxFileSize value
    /// </summary>
    public int MaxFileSize
    {
        get { return m_MaxFileSize; }
    }

    /// <summary>
    /// Get ProgressBarInterval value
    /// </summary>
    public int ProgressBarInterval
    {
        get { return m_ProgressBarInterval; }
    }

    /// <summary>
    /// Get ForgotPasswordCaptcha value
    /// </summary>
    public bool ForgotPasswordCaptcha
    {
        get { return m_ForgotPasswordCaptcha; }
    }

    /// <summary>
    /// Get must have Captcha during user registration
    /// </summary>
    public bool RegistrationCaptcha
    {
        get { return m_RegistrationCaptcha; }
    }

    /// <summary>
    /// Provides project name max length
    /// </summary>
    public int ProjectNameMaxLength
    {
        get { return m_ProjectNameMaxLength; }
    }

    /// <summary>
    /// Get EmailsMaxLength value
    /// </summary>
    public int EmailsMaxLength
    {
        get { return m_EmailsMaxLength; }
    }

    /// <summary>
    /// Get EmailMaxCount value
    /// </summary>
    public int EmailMaxCount
    {
        get { return m_EmailMaxCount; }
    }

    /// <summary>
    /// Get SingleMailMaxLength value
    /// </summary>
    public int SingleMailMaxLength
    {
        get { return m_SingleMailMaxLength; }
    }

    /// <summary>
    /// Get the ExpirationDateDefaultDays value
    /// </summary>
    public int ExpirationDateDefaultDays
    {
        get { return m_ExpirationDateDefaultDays; }
    }

    /// <summary>
    /// Get UseShortNamesInPrjectTable value
    /// </summary>
    public bool UseShortNamesInPrjectTable
    {
        get { return m_UseShortNamesInPrjectTable; }
    }

    /// <summary>
    /// Get ProjectScheduleDefaultHour value
    /// </summary>
    public int ProjectScheduleDefaultHour
    {
        get { return m_ProjectScheduleDefaultHour; }
    }

    /// <summary>
    /// Get ProjectScheduleDefaultMinute value
    /// </summary>
    public int ProjectScheduleDefaultMinute
    {
        get { return m_ProjectScheduleDefaultMinute; }
    }

       /// <summary>
    /// Get MaxGraphNodeForViewerDisplay value
    /// </summary>
    public int MaxGraphNodeForViewerDisplay
    {
        get { return m_MaxGraphNodeForViewerDisplay; }
    }

    /// <summary>
    /// Get MaxGraphNodeForViewerDisplayIE value
    /// </summary>
    public int MaxGraphNodeForViewerDisplayIE
    {
        get { return m_MaxGraphNodeForViewerDisplayIE; }
    }

    public bool UseSSOLogin
    {
        get
        {
            return m_UseSSOLogin;
        }
    }

    public int PriroRiaTimeout
    {
        get
        {
            return m_PriroRiaTimeout;
        }
    }


    public int ScansQueueInterval
    {
        get
        {
            return m_ScansQueueInterval;
        }
    }

    public int PendingScanTimeoutMins
    {
        get
        {
            return m_PendingScanTimeoutMins;
        }
    }

    /// <summary>
    /// loadCulture returns a culture on every path that doesn't throw, so this property is not null
    /// after construction.
    /// </summary>
    public CultureInfo PortalCulture
    {
        get
        {
            return m_PortalCulture;
        }
    }

    public bool EnableIncrementalScan
    {
        get
        {
            return m_EnableIncrementalScan;
        }
    }

    public int PivotCacheDurationMinutes
    {
        get
        {
            return k_EmailMaxCount_Default;
        }
    }

    /// <summary>
    /// Worked out on each read from local time: with the default of 60 minutes, it is one hour
    /// after the call.
    /// </summary>
    public DateTime DefaultCacheExpiration
    {
        get
        {
            return DateTime.Now.AddMinutes(m_CacheTimeoutMins);
        }
    }
    /// <summary>
    /// Read by CxPivotHelper.IsUnicodeFontInstalled to choose and test the pivot font.
    /// </summary>
    public string CxUnicodeFont 
    {
        get
        {
            return m_CxUnicodeFont;
        }
    }

    /// <summary>
    /// Scheme, host and port of the portal, which links mailed to users start with.
    /// </summary>
    public string PortalUrl
    {
        get
        {
            return m_PortalUrl;
        }
    }


    #endregion  Properties

    #region Methods

    /// <summary>
    /// Initialize the portal setting variables
    /// </summary>
    private void initialize()
    {
        // Each loader that falls back may write to CxLogger, so the first settings access also
        // initializes the logger.
        m_MaxFileSize = loadIntValue("MaxFileSize", k_MaxFileSize_Default);
        m_ProgressBarInterval = loadIntValue("ProgressBarInterval", k_ProgressBarInterval_Default);
        m_ForgotPasswordCaptcha = loadBoolValue("ForgotPasswordCaptcha", k_ForgotPasswordCaptcha_Default);
        m_RegistrationCaptcha = loadBoolValue("RegistrationCaptcha", k_RegistrationCaptcha_Default);
        m_ProjectNameMaxLength = loadIntValue("ProjectNameMaxLength", k_ProjectNameMaxLength_Default);
        m_EmailsMaxLength = loadIntValue("EmailsMaxLength", k_EmailsMaxLength_Default);
        m_EmailMaxCount = loadIntValue("EmailMaxCount", k_EmailMaxCount_Default);
        m_SingleMailMaxLength = loadIntValue("SingleMailMaxLength", k_SingleMailMaxLength_Default);
        m_ExpirationDateDefaultDays = loadIntValue("ExpirationDateDefaultDays", k_ExpirationDateDefaultDays_Default);
        m_UseShortNamesInPrjectTable = loadBoolValue("UseShortNamesInPrjectTable", k_UseShortNamesInPrjectTable_Default);
        m_ProjectScheduleDefaultHour = loadIntValue("ProjectScheduleDefaultHour", k_ProjectScheduleDefaultHour_Default);
        m_ProjectScheduleDefaultMinute = loadIntValue("ProjectScheduleDefaultMinute", k_ProjectScheduleDefaultMinute_Default);
        m_MaxGraphNodeForViewerDisplay = loadIntValue("MaxGraphNodeForViewerDisplay", k_MaxGraphNodeForViewerDisplay_Default);
        m_MaxGraphNodeForViewerDisplayIE = loadIntValue("MaxGraphNodeForViewerDisplayIE", k_MaxGraphNodeForViewerDisplayIE_Default);
        m_UseSSOLogin = loadBoolValue("UseSSOLogin", k_UseSSOLogin_Default);
        m_PriroRiaTimeout = loadIntValue("PriroRiaTimeout", k_PriroRiaTimeout_Default);
        m_ScansQueueInterval = loadIntValue("ScansQueueInterval", k_ScansQueueInterval_Default);
        m_PendingScanTimeoutMins = loadIntValue("PendingScanTimeoutMins", k_PendingScanTimeoutMins_Default);
        m_PortalCulture = loadCulture("CxPortalDefaultCulture", k_CxPortalDefaultCulture_Default);
        m_EnableIncrementalScan = loadBoolValue("CxEnableIncrementalScan", k_CxEnableIncrementalScan_Default);
        m_CacheTimeoutMins = loadIntValue("CacheTimeoutMins", k_CacheTimeoutMins_Default);
        m_CxUnicodeFont = loadStringValue("CxUnicodeFont", k_CxUnicodeFont);
        m_PortalUrl = loadStringValue("CxPortalUrl", k_CxPortalUrl_Default);
    }

    /// <summary>
    /// A configured name such as "he-IL" gives that culture. A name that CultureInfo rejects is
    /// logged as an error and then replaced by the default, which is logged as Information. An
    /// empty value is accepted as the invariant culture.
    /// </summary>
    private CultureInfo loadCulture(string i_Keyname, string i_DefaultValue)
    {
        CultureInfo aCultureInfo = null;
        try
        {
            if (ConfigurationManager.AppSettings[i_Keyname] != null)
            {
                try
                {
                    aCultureInfo = new CultureInfo(ConfigurationManager.AppSettings[i_Keyname]);
                }
                catch
                {
                    CxLogger.LogError(String.Format("Invalid culture loaded {0}", ConfigurationManager.AppSettings[i_Keyname]));
                }



            }

            if (aCultureInfo == null)
            {
                aCultureInfo = new CultureInfo(i_DefaultValue);
                CxLogger.LogInformation(String.Format("Can't load value of {0} . Load default {1}", i_Keyname, i_DefaultValue));
            }
        }
        catch
        {
            // Reached when the default name itself is rejected; the built-in "en-US" constant is
            // then used whatever default was passed.
            aCultureInfo = new CultureInfo(k_CxPortalDefaultCulture_Default);
        }

        return aCultureInfo;        
    }

    /// <summary>
    /// Int32.MinValue marks "no value", so a configured value of exactly -2147483648 is also
    /// replaced by the default.
    /// </summary>
    private int loadIntValue(string i_Keyname, int i_DefaultValue)
    {
        int res = Int32.MinValue;

        if (ConfigurationManager.AppSettings[i_Keyname] != null)
        {
            // TryParse uses the default integer style, so " 300 " parses as 300, while "abc" or
            // "1.5" fail and fall back to the default.
            if (!Int32.TryParse(ConfigurationManager.AppSettings[i_Keyname], out res))
            {
                // TryParse leaves 0 in res on failure, so the marker is put back here to make the
                // default apply.
                res = Int32.MinValue;
            }
        }


        if (res == Int32.MinValue)
        {
            res = i_DefaultValue;
            CxLogger.LogInformation(String.Format("Can't load value of {0} . Load default {1}", i_Keyname, i_DefaultValue));
        }

        return res;
    }

    private bool loadBoolValue(string i_Keyname, bool i_DefaultValue)
    {
        bool res = false;

        if (ConfigurationManager.AppSettings[i_Keyname] != null)
        {
            // Boolean.TryParse ignores case and surrounding white space, so "TRUE" parses, while
            // "1" or "yes" fall back to the default.
            if (!Boolean.TryParse(ConfigurationManager.AppSettings[i_Keyname], out res))
            {
                res = i_DefaultValue;
                CxLogger.LogInformation(String.Format("Can't load value of {0} . Load default {1}", i_Keyname, i_DefaultValue));
            }

        }
        else
        {
            res = i_DefaultValue;
            CxLogger.LogInformation(String.Format("Can't load value of {0} . Load default {1}", i_Keyname, i_DefaultValue));
        }

        return res;
    }

    /// <summary>
    /// A present value is returned exactly as configured, with no trimming or checking; only a
    /// missing key uses the default.
    /// </summary>
    private string loadStringValue(string i_Keyname, string i_DefaultValue)
    {
        string res = String.Empty;

        if (ConfigurationManager.AppSettings[i_Keyname] != null)
        {
            res = ConfigurationManager.AppSettings[i_Keyname];
        }
        else
        {
            res = i_DefaultValue;
            CxLogger.LogInformation(String.Format("Can't load value of {0} . Load default {1}", i_Keyname, i_DefaultValue));
        }

        return res;
    }

    #endregion Methods
}
