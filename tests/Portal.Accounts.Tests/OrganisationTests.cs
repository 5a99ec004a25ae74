/*
 * Drives the portal's organisation pages through a signed-in Browser to create, rename, select and
 * delete service providers, companies, teams and groups. Fixtures such as groups and users are set
 * up directly with AddGroup and AddUser, which return ids used as parents or in addresses.
 * Postbacks name their control through __EVENTTARGET and __EVENTARGUMENT, with values picked from
 * the last page's HTML by Id, Click and InRow. Each test reads b.Html after a call, so the order
 * of calls within a test matters.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static Accounts;
using static Browser;

/// <summary>
/// Tests in the same xUnit collection share the PortalSite fixture and are not run in parallel with
/// each other.
/// </summary>
[Collection("site")]
public class OrganisationTests
{
    readonly PortalSite m_Site;
    public OrganisationTests(PortalSite site) { m_Site = site; Use(site); }

    static string Id(string html, string name)
    {
        // Returns the argument of the select…('…') call in the link whose text is name. For
        // `selectTeam('7f');">Blue<` it returns "7f", and "" when nothing matches. Name goes into
        // the pattern unescaped.
        return Regex.Match(html, "select\\w*\\('([^']*)'\\);\">" + name + "<").Groups[1].Value;
    }

    [Fact]
    public void Teams_AreCreatedRenamedEmptiedAndDeleted_NamesAreRequiredAndUnique()
    {
        // AddGroup returns the new group's id, so the inner call makes SP3 at the top and the
        // outer call puts Co3 below it.
        string company = AddGroup(m_Site, AddGroup(m_Site, null, "SP3"), "Co3");
        var b = Browser.SignedIn(m_Site);
        string create = "popCreateTeam.aspx?parent=" + company;
        b.Get(create);
        b.Post(create, Fields("", "txtTeamName", "Blue", "btnCreateTeam", "Create"));
        // The popup closing itself and refreshing the grid is the sign that the team was created.
        Assert.Contains("Close(false);parent.RefreshGrid();", b.Html);
        b.Get(create);
        b.Post(create, Fields("", "txtTeamName", "blue", "btnCreateTeam", "Create"));
        // "blue" differs from "Blue" only in case, so the uniqueness check ignores case.
        Assert.True(Shown(b.Html, "cvTeamName"));

        Assert.Contains("href=\"/TeamsManagement.aspx\"", b.Get("TeamsManagement.aspx"));
        string team = Id(b.Html, "Blue");
        // The team's id from the grid is a Guid string, which places the new user in that team.
        long user = AddUser(m_Site, "dee@example.com", "Secret1!", "0", new Guid(team));
        b.Post("TeamsManagement.aspx", Main("hdnSelTeamID", team, "btnTeamDetail", "x"));
        Assert.Contains("value=\"Blue\"", b.Html);
        Assert.Contains("UserManagement.aspx?userid=" + user, b.Html);
        b.Post("TeamsManagement.aspx", Main("txtTeamName", "", "btnUpdate", "Edit"));
        // An empty name trips the required validator, and the rename is not made.
        Assert.True(Shown(b.Html, "rqfTeamName"));
        b.Post("TeamsManagement.aspx", Main("txtTeamName", "Green", "btnUpdate", "Edit"));
        // The renamed team keeps its id.
        Assert.Equal(team, Id(b.Html, "Green"));

        // InRow gives the postback target of the lbRemove link in the user's row, which takes the
        // user out of the team.
        b.Post("TeamsManagement.aspx", Main("__EVENTTARGET", InRow(b.Html, "dee@example.com", "lbRemove")));
        Assert.DoesNotContain("dee@example.com", b.Html);
        b.Post("TeamsManagement.aspx", Main("__EVENTTARGET", InRow(b.Html, "Green", "lbDelete")));
        Assert.DoesNotContain("Green", b.Get("TeamsManagement.aspx"));
    }

    // Without a parent in the address no company is picked in the tree: the page asks for one and creates nothing.
    [Fact]
    public void CreateTeam_WithoutACompanyPicked_AsksForOne()
    {
        var b = Browser.SignedIn(m_Site);
        b.Get("popCreateTeam.aspx");
        b.Post("popCreateTeam.aspx", Fields("", "txtTeamName", "Orphans", "btnCreateTeam", "Create"));
        Assert.True(Shown(b.Html, "cvSelectTeam"));
        Assert.DoesNotContain("Close(false);", b.Html);
    }

    // A company takes seats only from a licence: with none, seats are refused and a company without seats is created.
    [Fact]
    public void Companies_AreCreatedWithoutSeatsRenamedAndDeleted_WithTheirTeams()
    {
        string sp = AddGroup(m_Site, null, "SP4");
        var b = Browser.SignedIn(m_Site);
        string create = "popCreateCompany.aspx?parent=" + sp;
        b.Get(create);
        b.Post(create, Fields("", "txtCompanyName", "Acme", "txtScannersNum", "5", "btnCreateCompany", "Create"));
        // With no licence, asking for 5 seats ends in an info popup and not in a closed window.
        Assert.Contains("openInfo(", b.Html);
        b.Post(create, Fields("", "txtCompanyName", "Acme", "txtScannersNum", "0", "btnCreateCompany", "Create"));
        Assert.Contains("CloseWin(false);", b.Html);
        b.Get(create);
        b.Post(create, Fields("", "txtCompanyName", "ACME", "btnCreateCompany", "Create"));
        // "ACME" clashes with the existing "Acme" because case is ignored.
        Assert.Contains("already taken", b.Html);
        b.Post(create, Fields("", "txtCompanyName", "", "btnCreateCompany", "Create"));
        Assert.True(Shown(b.Html, "cvCompanyName"));

        Assert.Contains("href=\"/CompanyManagement.aspx\"", b.Get("CompanyManagement.aspx"));
        string company = Id(b.Html, "Acme");
        // A team placed below the company should show in its details and be deletable from there.
        AddGroup(m_Site, company, "Red");
        b.Post("CompanyManagement.aspx", Main("hdnSelectedCompany", company));
        Assert.Contains("value=\"Acme\"", b.Html);
        Assert.Contains("TeamsManagement.aspx?id=", b.Html);
        b.Post("CompanyManagement.aspx", Main("txtCompanyName", "Acme2", "chkViewActions", "on", "btnUpdate", "Edit"));
        Assert.Equal(company, Id(b.Html, "Acme2"));
        // Either attribute order of the checked checkbox is accepted.
        Assert.Matches("checked=\"checked\"[^>]*chkViewActions|chkViewActions[^>]*checked=\"checked\"", b.Html);
        b.Post("CompanyManagement.aspx", Main("__EVENTTARGET", InRow(b.Html, "Red", "lbTeamDel")));
        // Selecting the company again rebinds its teams, which shows that Red is gone.
        Assert.DoesNotContain(">Red<", b.Post("CompanyManagement.aspx", Main("hdnSelectedCompany", company)));
        b.Post("CompanyManagement.aspx", Main("__EVENTTARGET", InRow(b.Html, "Acme2", "lbDelete")));
        Assert.DoesNotContain("Acme2", b.Get("CompanyManagement.aspx"));
    }

    // A grid asks the page for its rows when it is first shown, rebound or paged, and otherwise keeps them across a postback:
    // selecting a company keeps the list and binds the company's teams, renaming it rebinds the list; each row shows once.
    [Fact]
    public void CompanyPage_ListsEachRowOnce_AfterPostbacks()
    {
        string company = AddGroup(m_Site, AddGroup(m_Site, null, "SP8"), "Co8");
        AddGroup(m_Site, company, "Team8");
        var b = Browser.SignedIn(m_Site);
        b.Get("CompanyManagement.aspx");
        b.Post("CompanyManagement.aspx", Main("hdnSelectedCompany", company));
        // Selecting a company must not add a second copy of the grid's rows or of its teams.
        Assert.Equal(1, Regex.Matches(b.Html, ">Co8<").Count);
        Assert.Equal(1, Regex.Matches(b.Html, ">Team8<").Count);
        b.Post("CompanyManagement.aspx", Main("txtCompanyName", "Co8b", "btnUpdate", "Edit"));
        // The pattern matches both the old and the new name, so a count of one means the old row
        // is gone and the new one is not doubled.
        Assert.Equal(1, Regex.Matches(b.Html, ">Co8b?<").Count); // the new name only, once
    }

    [Fact]
    public void ServiceProviders_AreCreatedWithoutSeatsRenamedAndDeleted_WithTheirCompanies()
    {
        var b = Browser.SignedIn(m_Site);
        b.Get("popCreateSP.aspx");
        b.Post("popCreateSP.aspx", Fields("", "txtSPName", "Globex", "txtScannersNum", "3", "btnCreateSP", "Create"));
        // Asking for 3 seats without a licence keeps the popup open.
        Assert.DoesNotContain("CloseWin(false);", b.Html);
        b.Post("popCreateSP.aspx", Fields("", "txtSPName", "Globex", "txtScannersNum", "0", "btnCreateSP", "Create"));
        Assert.Contains("CloseWin(false);", b.Html);
        b.Get("popCreateSP.aspx");
        b.Post("popCreateSP.aspx", Fields("", "txtSPName", "GLOBEX", "btnCreateSP", "Create"));
        // The duplicate check ignores case here too.
        Assert.True(Shown(b.Html, "cvSPName"));

        Assert.Contains("href=\"/SPManagement.aspx\"", b.Get("SPManagement.aspx"));
        string sp = Id(b.Html, "Globex"), company = AddGroup(m_Site, sp, "Sub1");
        b.Post("SPManagement.aspx", Main("hdnSelectedSP", sp, "btnSPDetails", "x"));
        Assert.Contains("value=\"Globex\"", b.Html);
        Assert.Contains("CompanyManagement.aspx?id=" + company, b.Html);
        b.Post("SPManagement.aspx", Main("txtSPName", "Globex2", "btnUpdate", "Edit"));
        Assert.Equal(sp, Id(b.Html, "Globex2"));
        b.Post("SPManagement.aspx", Main("__EVENTTARGET", InRow(b.Html, "Sub1", "lbCompDel")));
        // Asking for the details again rebinds the companies, which shows that Sub1 is gone.
        Assert.DoesNotContain("Sub1", b.Post("SPManagement.aspx", Main("btnSPDetails", "x")));
        b.Post("SPManagement.aspx", Main("__EVENTTARGET", InRow(b.Html, "Globex2", "lbDelete")));
        Assert.DoesNotContain("Globex2", b.Get("SPManagement.aspx"));
    }

    // A service provider's manager sees the own service provider at the tree's top and creates a company below it.
    [Fact]
    public void CreateCompany_BelowTheTopOfTheTree_UsesThatGroup()
    {
        string sp = AddGroup(m_Site, null, "SP11");
        AddUser(m_Site, "spm@example.com", "Secret1!", "4", new Guid(sp));
        var b = Browser.SignedIn(m_Site, "spm@example.com", "Secret1!");
        b.Get("popCreateCompany.aspx");
        // "click:0" selects the tree's first node, which this manager sees as SP11, so the company
        // is created below it.
        b.Post("popCreateCompany.aspx", Fields("", "__EVENTTARGET", "groupsTree", "__EVENTARGUMENT", "click:0"));
        b.Post("popCreateCompany.aspx", Fields("", "txtCompanyName", "Initech", "btnCreateCompany", "Create"));
        Assert.Contains("CloseWin(false);", b.Html);
    }

    static string Click(string html, string node)
    {
        // Reads the postback argument of a tree node's link from the HTML-encoded quotes around
        // it, e.g. "click:0_1" for `&#39;click:0_1&#39;)">Co6</a>`, or "" if the node is not
        // shown.
        return Regex.Match(html, "&#39;(click:[0-9_]+)&#39;\\)\">" + node + "</a>").Groups[1].Value;
    }

    // The tree shows every group; a selected group lists its users, gets a new group below it (popCreateNewGroup.aspx) or is deleted.
    [Fact]
    public void OrganisationTree_ListsUsersOfAGroup_AndAddsAndDeletesGroups()
    {
        string company = AddGroup(m_Site, AddGroup(m_Site, null, "SP6"), "Co6");
        AddUser(m_Site, "ivy@example.com", "Secret1!", "0", new Guid(company));
        var b = Browser.SignedIn(m_Site);
        Assert.Contains("href=\"/OrganizationManagement.aspx\"", b.Get("OrganizationManagement.aspx"));
        // Clicking Co6 in the tree selects it and lists the users placed in that group.
        b.Post("OrganizationManagement.aspx", Main("__EVENTTARGET", "ctl00$cpmain$rdtrOrganization", "__EVENTARGUMENT", Click(b.Html, "Co6")));
        Assert.Contains("ivy@example.com", b.Html);

        string create = "popCreateNewGroup.aspx?type=Team&parent=" + company;
        b.Get(create);
        b.Post(create, Fields("", "txtName", "", "btnCreate", "Create"));
        Assert.True(Shown(b.Html, "rqfName"));
        b.Post(create, Fields("", "txtName", "Ops", "btnCreate", "Create"));
        Assert.Contains("CloseWin(false);", b.Html);
        b.Get(create);
        b.Post(create, Fields("", "txtName", "Ops", "btnCreate", "Create"));
        // A second group with the same name under the same parent is refused by name.
        Assert.Contains("The name Ops is already taken", b.Html);

        b.Get("OrganizationManagement.aspx");
        b.Post("OrganizationManagement.aspx", Main("__EVENTTARGET", "ctl00$cpmain$rdtrOrganization", "__EVENTARGUMENT", Click(b.Html, "Ops")));
        // After selecting Ops, the toolbar postback with argument "1" is expected to delete it,
        // while its parent Co6 stays.
        b.Post("OrganizationManagement.aspx", Main("__EVENTTARGET", "ctl00$cpmain$toolBar", "__EVENTARGUMENT", "1"));
        Assert.Contains(">Co6</a>", b.Html);
        Assert.DoesNotContain(">Ops</a>", b.Html);
    }

    // The server at the tree's root has no delete: deleting it leaves the page and the tree as they are.
    [Fact]
    public void OrganisationTree_DeleteOnTheServer_KeepsThePage()
    {
        var b = Browser.SignedIn(m_Site);
        b.Get("OrganizationManagement.aspx");
        b.Post("OrganizationManagement.aspx", Main("__EVENTTARGET", "ctl00$cpmain$rdtrOrganization", "__EVENTARGUMENT", Click(b.Html, "Server")));
        b.Post("OrganizationManagement.aspx", Main("__EVENTTARGET", "ctl00$cpmain$toolBar", "__EVENTARGUMENT", "1"));
        // The delete on the root must not end in an error response.
        Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);
        Assert.Contains(">Server</a>", b.Html);
    }

    // Refreshing the tree with no group selected has nothing to expand: the page and the tree stay.
    [Fact]
    public void OrganisationTree_RefreshWithNothingSelected_KeepsThePage()
    {
        var b = Browser.SignedIn(m_Site);
        b.Get("OrganizationManagement.aspx");
        b.Post("OrganizationManagement.aspx", Main("btnTreeRefresh", ""));
        Assert.Contains(">Server</a>", b.Html);
    }

    // When the server cannot give the tree (the manager's own service provider was deleted meanwhile), expanding a group adds nothing and the page stays.
    [Fact]
    public void OrganisationTree_ExpandWhenTheServerCannotGiveTheTree_KeepsThePage()
    {
        string sp = AddGroup(m_Site, null, "SP12");
        AddGroup(m_Site, sp, "Co12");
        AddUser(m_Site, "zed@example.com", "Secret1!", "4", new Guid(sp));
        var b = Browser.SignedIn(m_Site, "zed@example.com", "Secret1!");
        b.Get("OrganizationManagement.aspx");
        // The service provider and its subtree are removed through the data layer after the page
        // has loaded, so the tree in the page still shows Co12.
        Belvelio.RalraTia.DAL_TeamActions.DeleteTeamAndSubTree(sp);
        // Turns the node's click argument into an expand argument, e.g. "click:0_0" into
        // "expand:0_0".
        string expand = Click(b.Html, "Co12").Replace("click:", "expand:");
        b.Post("OrganizationManagement.aspx", Main("__EVENTTARGET", "ctl00$cpmain$rdtrOrganization", "__EVENTARGUMENT", expand)); // built expanded: this collapses it
        // The second expand asks the server for Co12's children, which it can no longer give.
        b.Post("OrganizationManagement.aspx", Main("__EVENTTARGET", "ctl00$cpmain$rdtrOrganization", "__EVENTARGUMENT", expand));
        Assert.Contains(">Co12</a>", b.Html);
    }
}
