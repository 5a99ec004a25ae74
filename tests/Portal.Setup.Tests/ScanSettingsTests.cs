/*
 * Drives the preset and scan-action pages as the signed-in administrator by reading a page, then
 * posting its form back. Each Post rebuilds the form from whatever page the shared browser read
 * last, so every helper issues a GET of the pop-up or list before posting to it. Preset ids come
 * from the `returnId = N ;` script a successful create returns. The list pages can lag behind the
 * backend, so they are polled through Eventually. All tests use the one site fixture, so the names
 * created here stay in its database for later tests.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Presets (Presets, popCreatePreset) and pre/post-scan actions (PostScanAction, popCreatePostScanAction).</summary>
[Collection("site")]
public class ScanSettingsTests : SetupPageTests
{
    public ScanSettingsTests(PortalSite site) : base(site) { }

    /// <summary>
    /// Returns the pop-up's answer. With copyOf, it opens the create pop-up on an existing preset,
    /// for example copyOf "5" gives "popCreatePreset.aspx?id=5".
    /// </summary>
    string CreatePreset(string name, string copyOf = "")
    {
        string page = "popCreatePreset.aspx" + (copyOf == "" ? "" : "?id=" + copyOf);
        // The GET is needed so the post carries this pop-up's hidden fields rather than those of
        // the previous page.
        m_Browser.Get(page);
        return Post(page, "txtName", name, "btnCreateSourceAction", "Create");
    }

    /// <summary>
    /// The page last read must be Presets.aspx. Names are passed in full, because Post applies no
    /// prefix.
    /// </summary>
    string SelectPreset(string id, params string[] fields)
    {
        // The selected-preset id goes in first, and any of the same name in fields would overwrite
        // it in the form dictionary.
        return Post("Presets.aspx", new[] { "ctl00$cpmain$hdnSelectedPresetID", id }.Concat(fields).ToArray());
    }

    [Fact]
    public void Presets_CreateFromQueries_DuplicateAndDelete()
    {
        // The group is empty when the answer has no returnId script, which is why the next line
        // checks it.
        string id = Regex.Match(CreatePreset("Web"), @"returnId = (\d+) ;").Groups[1].Value;
        Assert.NotEqual("", id);
        FromMenu("Presets.aspx");
        // The row shows the name followed by the owner's e-mail, which is the administrator the
        // browser signed in as.
        Eventually("Presets.aspx", ">Web</a></td><td>admin@example.com</td>");
        // The query tree (language, package, group, queries by severity and name): check SQL_Injection and save.
        string html = SelectPreset(id, "__EVENTTARGET", "ctl00$cpmain$btnRefreshTree");
        Assert.Contains("value=\"Web\" name=\"ctl00$cpmain$txtName\"", html);
        // The node value is the digits-and-underscores path of the checkbox just before the
        // critical icon and the SQL_Injection link, and it relies on the seeded query.
        string node = Regex.Match(html, "value=\"([0-9_]+)\" /> <img src=\"/images/Icons/critical16x16.png\" alt=\"\" /> <a class=\"rtIn\"[^>]*>SQL_Injection<").Groups[1].Value;
        Assert.NotEqual("", node);
        // The form builder drops checkbox inputs, so only this node is sent as checked, together
        // with the Edit button.
        SelectPreset(id, "ctl00$cpmain$queriesTree", node, "ctl00$cpmain$btnUpdate", "Edit");
        // Re-reading the list gives the next post a fresh form.
        m_Browser.Get("Presets.aspx");
        // Refreshing the tree for the same preset shows the node checked, which proves the save.
        Assert.Contains("value=\"" + node + "\" checked=\"checked\"", SelectPreset(id, "__EVENTTARGET", "ctl00$cpmain$btnRefreshTree"));

        // The copy is made from the original's id, so it inherits the checked node.
        string copy = Regex.Match(CreatePreset("Web copy", id), @"returnId = (\d+) ;").Groups[1].Value;
        m_Browser.Get("Presets.aspx");
        Assert.Contains("value=\"" + node + "\" checked=\"checked\"", SelectPreset(copy, "__EVENTTARGET", "ctl00$cpmain$btnRefreshTree"));

        // Eventually waits for the copy's row. DeleteLink takes the postback target from its
        // confirmation, and posting that as __EVENTTARGET deletes it.
        Post("Presets.aspx", "__EVENTTARGET", DeleteLink(Eventually("Presets.aspx", ">Web copy</a></td>"), "Web copy"));
        // The test waits until the copy is gone, then checks that the original stays listed.
        Assert.Contains(">Web</a></td>", Eventually("Presets.aspx", ">Web copy</a></td>", false));
    }

    [Fact]
    public void Presets_RefuseATakenOrEmptyName()
    {
        CreatePreset("Mobile");
        // A name that differs only in case is refused, so the comparison ignores case.
        string html = CreatePreset("mobile");
        Assert.Contains("<span id=\"casName\" style=\"color:Red;\">The preset name is not valid</span>", html);
        Assert.DoesNotContain("returnId", html);
        // An empty name trips the required-field validator instead.
        Assert.Contains("<span id=\"rqfFName\" style=\"color:Red;\">", CreatePreset(""));
    }

    /// <summary>Creates an action in the pop-up that the actions page opens (it checks the name against that page's list).</summary>
    string CreateAction(string name, string command, string argument, string type)
    {
        m_Browser.Get("PostScanAction.aspx");
        // This GET loads the pop-up whose form is then posted.
        m_Browser.Get("popCreatePostScanAction.aspx");
        // In these tests, type "1" is listed as "Post-scan action", and "0" is used elsewhere for
        // the source-pulling list.
        return Post("popCreatePostScanAction.aspx", "txtName", name, "txtCommand", command, "txtArgument", argument, "typeList", type, "btnCreateSourceAction", "Create");
    }

    [Fact]
    public void Actions_CreateEditDelete()
    {
        FromMenu("PostScanAction.aspx");
        // On success, the pop-up's script closes it and refreshes the parent's grid.
        Assert.Contains("Close(false);parent.RefreshGrid();", CreateAction("notify", "notify.bat", "[XML_output]", "1"));
        // The grid shows the command and its argument joined by one space.
        Assert.Contains(">notify</a></td><td>notify.bat [XML_output]</td><td>Post-scan action</td>", m_Browser.Get("PostScanAction.aspx"));

        // Posting the row's hidden selection fields with the detail button opens that action in
        // the edit form.
        string html = Post("PostScanAction.aspx", "ctl00$cpmain$hdnSelUserID", "notify", "ctl00$cpmain$hdnCommand", "notify.bat [XML_output]",
            "ctl00$cpmain$hdnType", "1", "ctl00$cpmain$btnUserDetail", "");
        Assert.Contains("value=\"notify.bat\" name=\"ctl00$cpmain$txtCommand\"", html);
        // Both the name and the command change, so the old row must vanish rather than a second
        // one appear.
        html = Post("PostScanAction.aspx", "ctl00$cpmain$txtName", "notify2", "ctl00$cpmain$txtCommand", "mail.cmd", "ctl00$cpmain$txtArgument", "[Excel_output]",
            "ctl00$cpmain$btnUpdate", "Edit");
        Assert.Contains(">notify2</a></td><td>mail.cmd [Excel_output]</td>", html);
        Assert.DoesNotContain(">notify</a></td>", html);

        html = Post("PostScanAction.aspx", "__EVENTTARGET", DeleteLink(m_Browser.Get("PostScanAction.aspx"), "notify2"));
        Assert.DoesNotContain(">notify2</a></td>", html);
    }

    [Fact]
    public void Actions_RefuseATakenNameAndAScript()
    {
        CreateAction("copy", "copy.exe", "", "0");
        // "Copy" clashes with "copy", so action names also compare without case.
        string html = CreateAction("Copy", "copy2.exe", "", "0");
        Assert.Contains("<span id=\"cvName\" style=\"color:Red;\">Action already exists</span>", html);
        // The missing RefreshGrid shows that the pop-up stayed open.
        Assert.DoesNotContain("RefreshGrid", html);
        // A .sh command is refused by the executable-name validator.
        html = CreateAction("run", "run.sh", "", "0");
        Assert.Contains("<span id=\"cvCommand\" style=\"color:Red;\">The executable name is not valid</span>", html);
        Assert.DoesNotContain("RefreshGrid", html);
    }
}
