using System;


/// <summary>
/// Cleans values written into response headers.
/// </summary>
public class CxPortalHttpSanitizer
{
    public static readonly CxPortalHttpSanitizer Instance = new CxPortalHttpSanitizer();

    private CxPortalHttpSanitizer()
    {
    }

    /// <summary>
    /// Removes carriage returns and line feeds (also URL-encoded ones), so a value cannot end the
    /// header and start another header or the body.
    /// </summary>
    public string SanitizeResponseSplitting(string i_Value)
    {
        if (string.IsNullOrEmpty(i_Value))
            return i_Value;
        string ret = i_Value;
        foreach (string s in new string[] { "\r", "\n", "%0d", "%0D", "%0a", "%0A" })
            ret = ret.Replace(s, string.Empty);
        return ret;
    }
}
