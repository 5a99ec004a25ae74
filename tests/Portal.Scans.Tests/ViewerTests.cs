using System.Collections.Generic;
using Xunit;

/// <summary>The results viewer: its frame (ViewerMain) with the query tree (ViewerTree), results grid (ViewerGrid), path (ViewerPath) and code (ViewerCode) panes, CWE description (Cwe).</summary>
[Collection("site")]
public class ViewerTests
{
    readonly PortalSite m_Site;
    public ViewerTests(PortalSite site) { m_Site = site; }

    [Fact]
    public void Viewer_ShowsTheScansQueriesResultPathAndCode()
    {
        long scan = Seed.Scan(m_Site);
        string q = "?scanid=" + scan + "&projectid=9";
        Browser browser = Browser.SignedIn(m_Site);
        string frame = browser.Get("ViewerMain.aspx" + q + "&ProjectName=Shop");
        foreach (string pane in new[] { "ViewerTree", "ViewerGrid", "ViewerPath", "ViewerCode" })
            Assert.Contains("src=\"" + pane + ".aspx?scanid=" + scan + "&amp;projectid=9", frame);

        string tree = browser.Get("ViewerTree.aspx" + q);
        Assert.Contains("SQL_Injection&nbsp;&nbsp;&nbsp;(<span id=\"q100\">1</span>", tree);
        Assert.Contains("href=\"Cwe.aspx?cweid=89\"", tree);
        Assert.Contains("<h1>Improper Neutralization of Special Elements used in an SQL Command</h1>", browser.Get("Cwe.aspx?cweid=89"));

        string grid = browser.Get("ViewerGrid.aspx" + q);
        Assert.Contains("<td>src/a.cs</td>", grid);
        Assert.Contains("selectResult({ ScanID : " + scan + ", PathID : 1 })", grid);
        // A node picked in the tree: the grid is rebound with that query's (or severity's) results.
        Assert.Contains("data-value=\"100\" nodetype=\"Query\"", tree);
        var pick = new Dictionary<string, string> { { "hdnQueryType", "Query" }, { "hdnQueryID", "100" }, { "__EVENTTARGET", "ResultsGrid" }, { "__EVENTARGUMENT", "RebindGrid" } };
        Assert.Contains("<td>src/a.cs</td>", browser.Post("ViewerGrid.aspx" + q, pick));
        pick["hdnQueryType"] = "Severity";
        pick["hdnQueryID"] = "2";
        Assert.Contains("There are no records", browser.Post("ViewerGrid.aspx" + q, pick));

        Assert.Contains("class=\\\"Bubble\\\"\\u003eq1\\u003c/div\\u003e", browser.PostJson("ViewerPath.aspx/GetPathHtml", "{\"i_ScanID\":" + scan + ",\"i_PathID\":1,\"i_NodeID\":0}"));
        Assert.Equal("{\"d\":[\"src/a.cs\"]}", browser.PostJson("ViewerCode.aspx/GetFilesNames", "{\"i_ScanID\":" + scan + ",\"i_PathID\":1}"));
        Assert.Contains("Request[\\\"q\\\"]", browser.PostJson("ViewerCode.aspx/GetFileSource", "{\"i_ScanID\":" + scan + ",\"i_FileName\":\"src/a.cs\"}"));
    }

    // Opened from the scans list, with no path in its address, the grid starts on its first page.
    [Fact]
    public void Viewer_WithoutALinkedPath_OpensOnTheFirstPage()
    {
        long scan = Seed.Scan(m_Site, 60, 11);
        Assert.Contains("</a> 1 / 2 <a", Browser.SignedIn(m_Site).Get("ViewerGrid.aspx?scanid=" + scan + "&projectid=9"));
    }

    [Fact]
    public void Viewer_SetsAResultsStateAndKeepsItsComment()
    {
        long scan = Seed.Scan(m_Site);
        string q = "?scanid=" + scan + "&projectid=9";
        Browser browser = Browser.SignedIn(m_Site);
        browser.Get("ViewerGrid.aspx" + q);
        // The first tool bar drop-down sets the state of the checked results: its second button is "Not Exploitable".
        string grid = browser.Post("ViewerGrid.aspx" + q, new Dictionary<string, string>
            { { "ResultsGrid$r0$chkSelect", "on" }, { "__EVENTTARGET", "ResultsGrid$cmd$_GridToolbarLeft" }, { "__EVENTARGUMENT", "0.1" } });
        Assert.Contains("<td>Not Exploitable</td>", grid);

        browser.PostJson("ViewerGrid.aspx/SaveResultComment", "{\"i_ScanID\":" + scan + ",\"i_PathID\":1,\"i_ProjectID\":9,\"i_Comment\":\"false alarm\"}");
        Assert.Contains("false alarm", browser.PostJson("ViewerGrid.aspx/GetResultComment", "{\"i_ScanID\":" + scan + ",\"i_PathID\":1}"));
    }

    [Fact]
    public void Viewer_AScanThatNoLongerExists_ShowsNoResults()
    {
        long scan = Seed.Scan(m_Site);
        Seed.Delete(scan);
        string q = "?scanid=" + scan + "&projectid=9";
        Browser browser = Browser.SignedIn(m_Site);
        Assert.DoesNotContain("SQL_Injection", browser.Get("ViewerTree.aspx" + q));
        Assert.Contains("There are no records", browser.Get("ViewerGrid.aspx" + q));
        Assert.Equal("{\"d\":null}", browser.PostJson("ViewerCode.aspx/GetFilesNames", "{\"i_ScanID\":" + scan + ",\"i_PathID\":1}"));
        // The frame itself refuses a project that no longer exists.
        Assert.DoesNotContain("ViewerTree.aspx", browser.Get("ViewerMain.aspx?scanid=" + scan + "&projectid=99"));
    }
}
