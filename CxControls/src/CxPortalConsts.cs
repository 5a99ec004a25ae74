/// <summary>
/// Shared constants for the portal: grid page sizes, session and cookie key names, placeholder
/// tokens for scan-action arguments, and file extensions for preset and query imports.
/// </summary>
public static class CxPortalConsts
{
    /// <summary>
    /// Using CX_GRID_ALL_PAGES_SIZE before its declaration is legal because it is a const. The last
    /// option is therefore 100000, large enough to put a whole grid on one page.
    /// </summary>
    public static readonly int[] CX_GRID_PAGES_SIZE = new int[] { 10, 20, 50, CX_GRID_ALL_PAGES_SIZE };

    public const string          SELECTED_PULLING_SOURCE     = "SELECTED_PULLING_SOURCE";
    public const string          SELECTED_SOURCE_CONTROL     = "SELECTED_SOURCE_CONTROL";
    public const string          SELECTED_SHARED_SOURCE      = "SELECTED_SHARED_SOURCE";

    public const string          ADMIN_PREINSTALLED_USER           = "admin@cx";

    /// <summary>
    /// Each output placeholder has two spellings: angle brackets here, and square brackets in the
    /// _PORTAL variants below.
    /// </summary>
    public const string          SCAN_ACTION_XML_ARGUMENT          = "<XML_output>";
    public const string          SCAN_ACTION_EXCEL_ARGUMENT        = "<Excel_output>";
    public const string          SCAN_ACTION_XML_ARGUMENT_PORTAL   = "[XML_output]";
    public const string          SCAN_ACTION_EXCEL_ARGUMENT_PORTAL = "[Excel_output]";

    public const int             CX_GRID_ALL_PAGES_SIZE            = 100000;

    public const int             COOKIES_EXPIRATION_DAYS_DEFAULT      = 365;
    public const int             COOKIES_EXPIRATION_DAYS_REMEMBER_ME  = 30;
    public const string          PREFFERED_USER_LANGUAGE_COOKIE_NAME  = "CxLang";
    public const string          PREFFERED_USER_LOGIN_COOKIE_NAME     = "CxLogin";
    public const string          PREFFERED_USER_DOMAIN_COOKIE_NAME    = "CxLoginDomain";
    public const string          REMEMBER_ME_COOKIE_NAME              = "CxTicket";
    public const string          REMEMBER_ME_TICKET_NAME              = "CxRemeberMe";

    public const string          SESSION_ERROR_KEY             = "SESSION_ERROR_KEY";


    public const string          PRESET_IMPORT_FILE_EXTENSION     = "xml";

    public const string          QUERY_IMPORT_FILE_EXTENSION      = "xml";

}
