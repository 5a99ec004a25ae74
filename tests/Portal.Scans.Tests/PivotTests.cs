/*
 * Tests the pivot page's layouts. A stored layout is chosen through the layouts combo and a hidden
 * action postback, and it is saved under a new name. The saved layout is then deleted through the
 * DeleteLayout page method. LayoutId finds a layout's numeric id among the combo's options and
 * gives an empty string when no option has that name, which the final check relies on.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The pivot table (PivotTable.aspx, "Data analysis" in the menu) with its layouts.</summary>
[Collection("site")]
public class PivotTests
{
    readonly PortalSite m_Site;
    public PivotTests(PortalSite site) { m_Site = site; }

    const string Layouts = "ctl00$cpmain$mnuLayoutToolbar$ITC0$cmbLayouts";

    /// <summary>
    /// When nothing matches, Groups[1].Value is the empty string, not null.
    /// </summary>
    static string LayoutId(string html, string name) { return Regex.Match(html, "<option value=\"(\\d+)\"[^>]*>" + name + "</option>").Groups[1].Value; }

    [Fact]
    public void Pivot_ShowsALayoutsView_SavesAndDeletesALayout_ButNotOneWithoutAName()
    {
        Seed.Scan(m_Site);
        Browser browser = Browser.SignedIn(m_Site);
        string page = browser.Get("PivotTable.aspx");
        Assert.Contains("<a href=\"/PivotTable.aspx\"", page);
        string last = LayoutId(page, "Last scans");

        // hdnAction names the control that acted, and btnAction submits it, which switches the
        // view to the chosen layout.
        string view = browser.Post("PivotTable.aspx", new Dictionary<string, string> { { Layouts, last }, { "ctl00$cpmain$hdnAction", "cmbLayouts" }, { "ctl00$cpmain$btnAction", "" } });
        Assert.Contains("<th>QueryName</th>", view);
        Assert.Contains("<td>SQL_Injection</td>", view);

        Func<string, string> save = name => browser.Post("PivotTable.aspx", new Dictionary<string, string> { { Layouts, last }, { "ctl00$cpmain$txtLayoutName", name }, { "ctl00$cpmain$btnSaveNewLayout", "Save" } });
        string mine = LayoutId(save("Mine"), "Mine");
        Assert.NotEmpty(mine);
        // After saving with an empty name the combo still lists three options.
        Assert.Equal(3, Regex.Matches(save(""), "<option value=\"\\d+\"").Count);

        // The page method's true comes wrapped in the d member of the ASP.NET JSON reply.
        Assert.Equal("{\"d\":true}", browser.PostJson("PivotTable.aspx/DeleteLayout", "{\"i_LayoutID\":" + mine + "}"));
        Assert.Empty(LayoutId(browser.Get("PivotTable.aspx"), "Mine"));
    }
}
