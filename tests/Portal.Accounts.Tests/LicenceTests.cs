using System.Text.RegularExpressions;
using Xunit;
using static Accounts;

[Collection("site")]
public class LicenceTests
{
    readonly PortalSite m_Site;
    public LicenceTests(PortalSite site) { m_Site = site; Use(site); }

    static string Text(string html)
    {
        return Regex.Replace(Regex.Replace(html, "<[^>]*>", " "), "\\s+", " ");
    }

    // With no licence the server shows no expiry and no seats: the one administrator is in use, none is available.
    [Fact]
    public void LicenceDetails_ShowNoLicence_ApplicationDetailsTheInstalledComponents()
    {
        var b = Browser.SignedIn(m_Site);
        Assert.Contains("href=\"/LicenseDetails.aspx\"", b.Get("LicenseDetails.aspx"));
        string text = Text(b.Html);
        Assert.Matches("Expiration date Concurrent scans 0 Lines of code Hardware ID Supported languages", text);
        Assert.Matches(" Server managers [1-9]\\d* 0 ", text);
        Assert.Matches(" Scanners \\d+ 0 Reviewers \\d+ 0 ", text);

        Assert.Contains("href=\"/ApplicationDetails.aspx\"", b.Get("ApplicationDetails.aspx"));
        Assert.Matches("backend/bin True Backend \\d+\\.\\d+\\.\\d+\\.\\d+", Text(b.Html));
    }

    // The server has no directory service: the domain-user search offers no domain.
    [Fact]
    public void DomainUsers_OfferNoDomainWithoutADirectory()
    {
        var b = Browser.SignedIn(m_Site);
        Assert.Matches("<select name=\"ddlDomains\"[^>]*>\\s*<option value=\"\" selected=\"selected\">[^<]*</option>\\s*</select>", b.Get("popDomainUsers.aspx"));
    }
}
