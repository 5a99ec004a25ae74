/*
 * Drives the projects list and the new-project wizard through a signed-in Browser against the
 * shared site, checking each answer by its HTML. The constructor calls Seed.Preset, so the DAL
 * uses the site's database and the "Quick" preset exists before any request. That preset's id then
 * fills the wizard's preset drop-down. Wizard walks a browser through the general step and the
 * source dialogs, then puts the wizard page back so the next NewProject.aspx post is built from
 * its form. Other tests write projects straight into the database with Seed.Project and act on
 * their rows through the postback targets InRow returns.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static Seed;
using static Browser;

/// <summary>The projects list (Projects.aspx) and the create-project wizard (NewProject.aspx).</summary>
[Collection("site")]
public class ProjectsTests
{
    readonly PortalSite m_Site;
    readonly long m_Preset;
    /// <summary>
    /// Seed.Preset writes "Quick" only when the site's folder changes, so later tests on the same
    /// site get the stored id back without a second insert.
    /// </summary>
    public ProjectsTests(PortalSite site) { m_Site = site; m_Preset = Preset(site); }

    /// <summary>
    /// The wizard up to its last step for the name given: general step, then a shared folder chosen as the source dialogs
    /// choose it (network credentials of the user given, then the folders tree's page method); the wizard's form as its browser holds it.
    /// </summary>
    static Browser Wizard(PortalSite site, string name, long preset, string user = "builder")
    {
        var b = Browser.SignedIn(site);
        b.Get("NewProject.aspx");
        // The general step posts the name, the server group (Seed.Server) and the preset id, and
        // Next moves on to the location step.
        b.Post("NewProject.aspx", Main("txtName", name, "ddlTeam", Server, "ddlPreset", preset.ToString(), "btnNext", "Next"));
        // Kept now because the dialog requests below replace b.Html, and the last wizard post must
        // come from the wizard's own form.
        string wizard = b.Html;
        b.Get("popCredentialsDialog.aspx?op=1");
        // The credentials dialog answers OK by rendering Return2Caller(1); if it did not accept
        // the user, the test fails here rather than at Save.
        Assert.Contains("Return2Caller(1)", b.Post("popCredentialsDialog.aspx?op=1",
            new System.Collections.Generic.Dictionary<string, string> { { "UserNameTextBox", user }, { "PasswordTextBox", "secret" }, { "OkButton", "OK" } }));
        // Four backslashes in the C# literal become two in the JSON text, and JSON decoding turns
        // those into one, so the page method receives \\share\src.
        b.PostJson("popFoldersTree.aspx/SetPath", "{\"i_Path\":\"\\\\\\\\share\\\\src\",\"i_TreeType\":\"Network\"}");
        // Restores the wizard page so the next Post starts from the wizard's fields and not from
        // the JSON reply.
        b.Html = wizard;
        return b;
    }

    [Fact]
    public void SignIn_LandsOnTheProjectsPage()
    {
        var b = Browser.SignedIn(m_Site);
        // Sign-in ends on the projects page, and the case-insensitive comparison also accepts
        // /Projects.aspx.
        Assert.Equal("/projects.aspx", b.Location, StringComparer.OrdinalIgnoreCase);
        // The leading slash is trimmed because Get is given paths relative to the site.
        Assert.Contains(">Projects</h3>", b.Get(b.Location.TrimStart('/')));
        Assert.Contains("href=\"/NewProject.aspx\"", b.Html);
    }

    [Fact]
    public void NewProject_FromAChosenSharedFolder_IsListedWithItsScansLink()
    {
        var b = Wizard(m_Site, "Shop", m_Preset);
        // Save on the last step, with the network source type, creates the project and redirects
        // to the list.
        b.Post("NewProject.aspx", Main("rblSourceType", "Network", "btnSave", "Save"));
        Assert.Equal("/Projects.aspx", b.Location);
        string list = b.Get("Projects.aspx");
        // The name links to its scans page by a numeric project id, and the preset column shows
        // Quick, the preset seeded in the constructor.
        Assert.Matches("<a href=\"Scans.aspx\\?projectid=\\d+\">Shop</a>", list);
        Assert.Contains(">Quick<", list);
    }

    [Fact]
    public void NewProject_ATakenName_IsRefusedOnTheGeneralStep()
    {
        Project(m_Site, "Taken");
        var b = Browser.SignedIn(m_Site);
        b.Get("NewProject.aspx");
        // "taken" differs only in case from the seeded "Taken", yet it is refused, so the name
        // check ignores case.
        string html = b.Post("NewProject.aspx", Main("txtName", "taken", "ddlTeam", Server, "ddlPreset", m_Preset.ToString(), "btnNext", "Next"));
        Assert.Matches("<span id=\"ctl00_cpmain_cvName\"[^>]*>The team already has a project of this name</span>", html);
        // The location panel is still hidden, which shows that the wizard stayed on the general
        // step.
        Assert.Matches("id=\"ctl00_cpmain_pnlLocation\" style=\"display:none;", html);
    }

    [Fact]
    public void ScanRequests_AreRefusedForTheLicence_AndNothingIsQueuedOrSaved()
    {
        var b = Wizard(m_Site, "Depot", m_Preset);
        // Save and scan is refused by the licence, and the project is not saved either, so Depot
        // is missing from the list.
        Assert.Contains("license limitation", b.Post("NewProject.aspx", Main("rblSourceType", "Network", "btnSaveAndScan", "Save and scan")));
        Assert.DoesNotContain(">Depot</a>", b.Get("Projects.aspx"));

        Project(m_Site, "Mill");
        b.Get("Projects.aspx");
        // A seeded project's run link is refused the same way, and the queue page then has no Mill
        // entry.
        Assert.Contains("license limitation", b.Post("Projects.aspx", Main("__EVENTTARGET", InRow(b.Html, ">Mill</a>", "lbRun"))));
        Assert.DoesNotContain("Mill", b.Get("UserQueue.aspx"));
    }

    [Fact]
    public void Project_IsDeleted()
    {
        Project(m_Site, "Old");
        var b = Browser.SignedIn(m_Site);
        b.Get("Projects.aspx");
        // The delete postback's own answer already lacks the row, and the fresh Get confirms the
        // row stays deleted.
        Assert.DoesNotContain(">Old</a>", b.Post("Projects.aspx", Main("__EVENTTARGET", InRow(b.Html, ">Old</a>", "lbDelete"))));
        Assert.DoesNotContain(">Old</a>", b.Get("Projects.aspx"));
    }

    /// <summary>The source-control access manager (UserCredentialsManage.aspx) lists the credentials a wizard's project keeps by user, and updates them.</summary>
    [Fact]
    public void CredentialsManager_ListsTheWizardsProjectByItsUser_AndUpdatesWhatTheProjectKeeps()
    {
        var b = Wizard(m_Site, "Forge", m_Preset, "carol");
        b.Post("NewProject.aspx", Main("rblSourceType", "Network", "btnSave", "Save"));
        Assert.Contains(">carol</a></td>", b.Get("UserCredentialsManage.aspx"));
        // Selecting carol shows her row for Forge with PortalSite.Admin, an empty cell and Local.
        Assert.Contains("<td>Forge</td><td>" + PortalSite.Admin + "</td><td></td><td>Local</td>", b.Post("UserCredentialsManage.aspx", Main("hdnSelectedUserID", "carol", "btnUserDetails", "")));
        // An empty password trips the required-field validator, so this post updates nothing yet.
        Assert.Contains("<span id=\"ctl00_cpmain_rqfPassword\" style=\"color:Red;\">Required field</span>", b.Post("UserCredentialsManage.aspx",
            Main("hdnSelectedUserID", "carol", "ProjectsGrid$r0$chkSel", "on", "txtUserName", "deployer", "txtPassword", "", "__EVENTTARGET", "ctl00$cpmain$btnUpdateCredential")));
        // With a password filled in, the checked row's credentials move from carol to deployer,
        // and carol leaves the user list.
        b.Post("UserCredentialsManage.aspx", Main("hdnSelectedUserID", "carol", "ProjectsGrid$r0$chkSel", "on", "txtUserName", "deployer", "txtPassword", "s3cret",
            "__EVENTTARGET", "ctl00$cpmain$btnUpdateCredential"));
        string html = b.Get("UserCredentialsManage.aspx");
        Assert.Contains(">deployer</a></td>", html);
        Assert.DoesNotContain(">carol</a></td>", html);
        Assert.Contains("<td>Forge</td>", b.Post("UserCredentialsManage.aspx", Main("hdnSelectedUserID", "deployer", "btnUserDetails", "")));
        // Whitespace between tags is removed so the stored source XML matches whatever its
        // indentation, proving the new user and password reached the project's source record.
        Assert.Contains("<User>deployer</User><Pass>s3cret</Pass></UserCredentials>", Regex.Replace(SavedSource("Forge"), ">\\s+<", "><"));
    }
}
