using System.Collections.Generic;
using Xunit;

/// <summary>Compare two scans (008, 007); generate a scan report (011) and show it (041).</summary>
[Collection("site")]
public class CompareReportTests
{
    readonly PortalSite m_Site;
    public CompareReportTests(PortalSite site) { m_Site = site; }

    [Fact]
    public void Compare_TwoScans_ShowsTheResultAsReoccurring_AndNothingForAScanThatNoLongerExists()
    {
        long old = Seed.Scan(m_Site, 43), scan = Seed.Scan(m_Site, 43);
        string q = "?scanid1=" + old + "&scanid=" + scan + "&projectid=9";
        Browser browser = Browser.SignedIn(m_Site);
        Assert.Contains("src=\"CompareViewerGrid.aspx" + q.Replace("&", "&amp;") + "\"", browser.Get("CompareViewerMain.aspx" + q));
        string grid = browser.Get("CompareViewerGrid.aspx" + q);
        Assert.Contains("<td>SQL_Injection</td>", grid);
        Assert.Contains("<td>Reoccured</td>", grid);

        Seed.Delete(old);
        Assert.Contains("There are no records", browser.Get("CompareViewerGrid.aspx" + q));
    }

    [Fact]
    public void Report_IsGeneratedThenShown_AndRefusedForAScanThatNoLongerExists()
    {
        long scan = Seed.Scan(m_Site);
        string page = "GenerateScanReport.aspx?type=XML&scanId=" + scan + "&ProjectName=Shop";
        Browser browser = Browser.SignedIn(m_Site);
        Assert.Contains("timer = setInterval(checkScanStatus, 2000);", browser.Get(page));
        string ready = browser.Post(page, new Dictionary<string, string> { { "btnRefresh", "" } });
        Assert.Contains("href=\"ShowReport.aspx?type=xml&amp;scanId=" + scan + "&amp;ProjectName=Shop\"", ready);

        string report = browser.Get("ShowReport.aspx?type=xml&scanId=" + scan + "&ProjectName=Shop");
        Assert.StartsWith("<?xml", report.TrimStart('\uFEFF'));
        Assert.Contains(">SQL_Injection</QueryName>", report);

        // A format this server has no generator for, and a scan that no longer exists: no polling, and nothing to show.
        Assert.DoesNotContain("setInterval", browser.Get("GenerateScanReport.aspx?type=PDF&scanId=" + scan));
        Seed.Delete(scan);
        Assert.DoesNotContain("setInterval", browser.Get(page));
        Assert.Contains("report cannot be opened", browser.Get("ShowReport.aspx?type=xml&scanId=" + scan));
    }
}
