/*
 * Seeds scans with the scans Seed, opens the compare and report pages in a signed-in browser, and
 * then deletes a scan to check how each page treats a scan that is gone. A report is requested on
 * GenerateScanReport, finished by a btnRefresh postback and fetched from ShowReport. PDF and Excel
 * bytes come through a WebClient that carries the browser's session cookie, and they are checked
 * by their content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using MiniExcelLibs;
using Xunit;

/// <summary>Compare two scans (CompareViewerMain, CompareViewerGrid); generate a scan report (GenerateScanReport) and show it (ShowReport): XML, PDF and Excel.</summary>
[Collection("site")]
public class CompareReportTests
{
    readonly PortalSite m_Site;
    public CompareReportTests(PortalSite site) { m_Site = site; }

    [Fact]
    public void Compare_TwoScans_ShowsTheResultAsReoccurring_AndNothingForAScanThatNoLongerExists()
    {
        // Both scans get similarity 43, so their single result is one finding, which the grid
        // reports as Recurrent.
        long old = Seed.Scan(m_Site, 43), scan = Seed.Scan(m_Site, 43);
        string q = "?scanid1=" + old + "&scanid=" + scan + "&projectid=9";
        Browser browser = Browser.SignedIn(m_Site);
        // The main page embeds the grid frame with the same query string, its ampersands
        // HTML-encoded as &amp;.
        Assert.Contains("src=\"CompareViewerGrid.aspx" + q.Replace("&", "&amp;") + "\"", browser.Get("CompareViewerMain.aspx" + q));
        string grid = browser.Get("CompareViewerGrid.aspx" + q);
        Assert.Contains("<td>SQL_Injection</td>", grid);
        Assert.Contains("<td>Recurrent</td>", grid);

        // After the older scan is deleted, the grid for the same pair shows no records.
        Seed.Delete(old);
        Assert.Contains("There are no records", browser.Get("CompareViewerGrid.aspx" + q));
    }

    [Fact]
    public void Report_IsGeneratedThenShown_AndRefusedForAScanThatNoLongerExists()
    {
        long scan = Seed.Scan(m_Site);
        string page = "GenerateScanReport.aspx?type=XML&scanId=" + scan + "&ProjectName=Shop";
        Browser browser = Browser.SignedIn(m_Site);
        // On its first visit the page starts polling the report status every 2000 ms.
        Assert.Contains("timer = setInterval(checkScanStatus, 2000);", browser.Get(page));
        // The btnRefresh postback returns the page carrying the link to the finished report.
        string ready = browser.Post(page, new Dictionary<string, string> { { "btnRefresh", "" } });
        Assert.Contains("href=\"ShowReport.aspx?type=xml&amp;scanId=" + scan + "&amp;ProjectName=Shop\"", ready);

        string report = browser.Get("ShowReport.aspx?type=xml&scanId=" + scan + "&ProjectName=Shop");
        // A leading byte order mark is trimmed so that the XML declaration check can look at the
        // first characters.
        Assert.StartsWith("<?xml", report.TrimStart('\uFEFF'));
        Assert.Contains(">SQL_Injection</QueryName>", report);

        // A scan that no longer exists: no polling, and nothing to show.
        Seed.Delete(scan);
        // For the deleted scan the page starts no polling, and ShowReport says that the report
        // cannot be opened.
        Assert.DoesNotContain("setInterval", browser.Get(page));
        Assert.Contains("report cannot be opened", browser.Get("ShowReport.aspx?type=xml&scanId=" + scan));
    }

    [Fact]
    public void PdfAndExcelReports_AreGeneratedThenDownloaded_InTheirFormats()
    {
        long scan = Seed.Scan(m_Site);
        Browser browser = Browser.SignedIn(m_Site);
        var download = new Dictionary<string, byte[]>();
        foreach (string type in new[] { "pdf", "excel" })
        {
            string page = "GenerateScanReport.aspx?type=" + type + "&scanId=" + scan + "&ProjectName=Shop";
            Assert.Contains("timer = setInterval(checkScanStatus, 2000);", browser.Get(page));
            Assert.Contains("href=\"ShowReport.aspx?type=" + type + "&amp;scanId=" + scan, browser.Post(page, new Dictionary<string, string> { { "btnRefresh", "" } }));
            // WebClient returns raw bytes, and copying the browser's cookie header into it keeps
            // the signed-in session.
            var client = new WebClient();
            client.Headers[HttpRequestHeader.Cookie] = browser.Cookies.GetCookieHeader(new Uri(m_Site.BaseUrl));
            download[type] = client.DownloadData(m_Site.BaseUrl + "ShowReport.aspx?type=" + type + "&scanId=" + scan + "&ProjectName=Shop");
        }
        // The PDF's page content is written uncompressed, its text as PDF strings.
        Assert.StartsWith("%PDF", Encoding.ASCII.GetString(download["pdf"]));
        // ASCII decoding is enough here, since only the header and the literal string (src/a.cs)
        // are looked for.
        Assert.Contains("(src/a.cs)", Encoding.ASCII.GetString(download["pdf"]));
        // The Excel download is read as CSV, and every row's cell values are searched for the file
        // name.
        using (var csv = new MemoryStream(download["excel"]))
            Assert.Contains("src/a.cs", MiniExcel.Query(csv, excelType: ExcelType.CSV).Cast<IDictionary<string, object>>().SelectMany(row => row.Values));
    }
}
