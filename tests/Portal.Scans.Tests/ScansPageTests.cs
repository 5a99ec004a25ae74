/*
 * Checks Scans.aspx against scans written by Seed.Scan. It covers the listed row, the details
 * panel opened by the Select postback, editing and canceling the comment, and deleting through the
 * row's postback link. It also checks the project filter and a scan deleted while the page is
 * open.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The all-scans list (Scans.aspx): rows from the database, a scan's details and comment, delete.</summary>
[Collection("site")]
public class ScansPageTests
{
    readonly PortalSite m_Site;
    public ScansPageTests(PortalSite site) { m_Site = site; }

    static Dictionary<string, string> Select(long scan)
    {
        return new Dictionary<string, string> { { "ctl00$cpmain$hdnSelectedScan", scan.ToString() }, { "ctl00$cpmain$btnScanDetail", "" } };
    }

    [Fact]
    public void ScansList_FromTheMenu_ShowsAScan_KeepsItsComment_AndDeletesIt()
    {
        long scan = Seed.Scan(m_Site);
        Browser browser = Browser.SignedIn(m_Site);
        string list = browser.Get("Scans.aspx");
        Assert.Contains("<a href=\"/Scans.aspx\"", list);
        // Seed puts every scan in project 9, "Shop", so the row's viewer link carries both values.
        Assert.Contains("openReport(&#39;VIEWER&#39;," + scan + ",9,&#39;Shop&#39;", list);
        Assert.Contains("RiskContainer RiskContainer5", list);

        string details = browser.Post("Scans.aspx", Select(scan));
        Assert.Contains("id=\"ctl00_cpmain_pnlDetails\"", details);
        // The chart shortens names to eight letters, so SQL_Injection appears as SQL_Inje.
        Assert.Contains(">SQL_Inje<", details); // the top 5 chart cuts names to 8 letters

        // No scan id is posted, so the comment goes to the scan selected by the previous postback.
        browser.Post("Scans.aspx", new Dictionary<string, string> { { "ctl00$cpmain$txtCmmts", "checked by QA" }, { "ctl00$cpmain$btnUpdate", "Edit" } });
        Assert.Matches(">\\s*checked by QA</textarea>", browser.Post("Scans.aspx", Select(scan)));
        // Cancel drops an edit: the saved comment shows again.
        Assert.Matches(">\\s*checked by QA</textarea>", browser.Post("Scans.aspx", new Dictionary<string, string> { { "ctl00$cpmain$txtCmmts", "not saved" }, { "ctl00$cpmain$btnCancel", "Cancel" } }));

        // The delete target is read from the HTML after this scan's PDF link. Singleline lets the
        // lazy match cross lines, and an empty group means that no link was found.
        string delete = Regex.Match(browser.Html, "openReport\\(&#39;PDF&#39;," + scan + ",.*?__doPostBack\\(&#39;([^&]*lbDelete)&#39;", RegexOptions.Singleline).Groups[1].Value;
        Assert.NotEmpty(delete);
        Assert.DoesNotContain("openReport(&#39;PDF&#39;," + scan + ",", browser.Post("Scans.aspx", new Dictionary<string, string> { { "__EVENTTARGET", delete }, { "__EVENTARGUMENT", "" } }));
    }

    // A project's link on Projects.aspx opens the list of its scans.
    [Fact]
    public void ScansList_OfAProject_ShowsItsScansOnly()
    {
        long scan = Seed.Scan(m_Site);
        Browser browser = Browser.SignedIn(m_Site);
        Assert.Contains("openReport(&#39;PDF&#39;," + scan + ",", browser.Get("Scans.aspx?projectid=9"));
        // Seed writes no scans for project 8, so the filtered list leaves this one out.
        Assert.DoesNotContain("openReport(&#39;PDF&#39;," + scan + ",", browser.Get("Scans.aspx?projectid=8"));
    }

    [Fact]
    public void ScansList_AScanThatNoLongerExists_ShowsNoDetails()
    {
        long scan = Seed.Scan(m_Site);
        Browser browser = Browser.SignedIn(m_Site);
        Seed.Delete(scan);
        // The list is loaded only after the delete, and then the stale id is selected.
        browser.Get("Scans.aspx");

        string page = browser.Post("Scans.aspx", Select(scan));
        Assert.DoesNotContain("openReport(&#39;PDF&#39;," + scan + ",", page);
        Assert.DoesNotContain("id=\"ctl00_cpmain_pnlDetails\"", page);
        Assert.Contains("No record selected", page);
    }
}
