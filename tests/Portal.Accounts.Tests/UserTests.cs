/*
 * Tests the user-management pages as a signed-in administrator on a server with no licence seats.
 * Users and groups are seeded directly through Accounts; each test then posts forms built with
 * Main or Fields and checks the returned HTML, often matching across rows after line feeds are
 * replaced by spaces. Changes needing a new seat, such as creating a user, changing a role or
 * adding with another role, are expected to be refused, while the other edits go through.
 */
using System;
using Xunit;
using static Accounts;
using static Browser;

[Collection("site")]
public class UserTests
{
    readonly PortalSite m_Site;
    public UserTests(PortalSite site) { m_Site = site; Use(site); }

    [Fact]
    public void UserManagement_ListsEditsActivatesAndDeletesUsers_RoleChangeNeedsALicence()
    {
        long id = AddUser(m_Site, "ann@example.com", "Secret1!", "1");
        var b = Browser.SignedIn(m_Site);
        Assert.Contains("href=\"/UserManagement.aspx\"", b.Get("UserManagement.aspx"));
        Assert.Contains("ann@example.com", b.Html);

        // Selecting a user posts its id in the hidden field with the detail button; the page then
        // fills the edit form, so the seeded first name appears as a value.
        b.Post("UserManagement.aspx", Main("hdnSelUserID", id.ToString(), "btnUserDetail", "x"));
        Assert.Contains("value=\"Ann\"", b.Html);
        // groupsTree is posted as 0 along with the edit, and the list then shows the new first
        // name with the seeded last name.
        b.Post("UserManagement.aspx", Main("txtFirstName", "Anna", "groupsTree", "0", "btnUpdate", "Edit"));
        Assert.Contains("Anna Lee", b.Html);

        // Role 0 differs from the seeded role 1, so the change needs a seat; the page emits the
        // licence-not-available script and the list still shows the earlier role.
        b.Post("UserManagement.aspx", Main("ddlRole", "0", "groupsTree", "0", "btnUpdate", "Edit"));
        Assert.Contains("LicenseNotAvailWin(", b.Html);
        Assert.Matches("ann@example.com</a>.*?<td>Reviewer</td>", b.Get("UserManagement.aspx").Replace("\n", " "));

        // Activation and deletion are link buttons: the post names the control found in the user's
        // row through __EVENTTARGET.
        b.Post("UserManagement.aspx", Main("__EVENTTARGET", InRow(b.Html, "ann@example.com", "lbActivation")));
        Assert.Matches("ann@example.com.*?UserUnActive.png", b.Html.Replace("\n", " "));
        b.Post("UserManagement.aspx", Main("__EVENTTARGET", InRow(b.Html, "ann@example.com", "lbDelete")));
        Assert.DoesNotContain("ann@example.com", b.Get("UserManagement.aspx"));
    }

    // A new user needs a licence seat: the server has none, so the page refuses; a name in use and an empty field stop it first.
    [Fact]
    public void CreateUser_IsRefusedWithoutLicence_AfterNameAndRequiredFieldChecks()
    {
        // Three nested groups, server-level, company and team; the pop-up is opened for the team's
        // id.
        string sp = AddGroup(m_Site, null, "SP1"), company = AddGroup(m_Site, sp, "Co1"), team = AddGroup(m_Site, company, "Team1");
        var b = Browser.SignedIn(m_Site);
        string page = "popCreateUser.aspx?parent=" + team + "&type=USER";
        Assert.Contains("checked=\"checked\"", b.Get(page));
        // The address is the administrator's, which is already taken, so the first post stops at
        // the uniqueness check before any licence check.
        var form = Fields("", "rblUserType", "0", "txtEmail", PortalSite.Admin, "txtFirstName", "Bo", "txtLastName", "Li", "txtPhone", "555-0101",
            "txtPassword", "Pw-12345", "txtPwdConfirm", "Pw-12345", "ddlRole", "0", "txtGroup", "Team1", "btnCreateUser", "Create");
        b.Post(page, form);
        Assert.True(Shown(b.Html, "casEmail"));
        // Fixing the address while blanking the last name shows the required-field check comes
        // next.
        form["txtEmail"] = "bo@example.com";
        form["txtLastName"] = "";
        b.Post(page, form);
        Assert.True(Shown(b.Html, "rqfLName"));
        form["txtLastName"] = "Li";
        // With every field valid the form finally reaches the licence check and is refused.
        b.Post(page, form);
        Assert.Contains("No license available", b.Html);
    }

    // The expiry date is optional: a form without one goes on to the licence check, which the server's missing seats fail.
    [Fact]
    public void CreateUser_WithoutAnExpiryDate_ReachesTheLicenceCheck()
    {
        string team = AddGroup(m_Site, AddGroup(m_Site, AddGroup(m_Site, null, "SP9"), "Co9"), "Team9");
        var b = Browser.SignedIn(m_Site);
        string page = "popCreateUser.aspx?parent=" + team + "&type=USER";
        b.Get(page);
        // expirationDate is posted as an empty value rather than left out of the form.
        b.Post(page, Fields("", "rblUserType", "0", "txtEmail", "jo@example.com", "txtFirstName", "Jo", "txtLastName", "Ng", "txtPhone", "555-0103",
            "txtPassword", "Pw-12345", "txtPwdConfirm", "Pw-12345", "ddlRole", "0", "txtGroup", "Team9", "expirationDate", "", "btnCreateUser", "Create"));
        Assert.Contains("No license available", b.Html);
    }

    // Existing users join another group: a team picked from the team's page (popAddUser2Team.aspx) or a group's add-user pop-up (popAddExistingUser.aspx), keeping
    // their role; another role needs a seat, which the licence does not give.
    [Fact]
    public void ExistingUser_IsAddedToTeams_ButNotGivenAnotherRole()
    {
        string sp = AddGroup(m_Site, null, "SP2"), company = AddGroup(m_Site, sp, "Co2");
        string team1 = AddGroup(m_Site, company, "TeamA"), team2 = AddGroup(m_Site, company, "TeamB"), team3 = AddGroup(m_Site, company, "TeamC");
        // The user starts in TeamA; AddUser takes the team as a Guid, so the string id is parsed.
        long id = AddUser(m_Site, "cy@example.com", "Secret1!", "1", new Guid(team1));
        var b = Browser.SignedIn(m_Site);
        Assert.Contains("cy@example.com", b.Get("popAddUser2Team.aspx?teamid=" + team2));
        b.Post("popAddUser2Team.aspx?teamid=" + team2, Fields("", "hdnSelectedUser", id.ToString(), "btnAddUser2Team", "Add"));
        Assert.Contains("Close(false);", b.Html);
        // The user's group names may be listed in either order, so the pattern accepts both.
        Assert.Matches("cy@example.com</a>.*?<td>[^<]*(TeamA,[^<]*TeamB|TeamB,[^<]*TeamA)", b.Get("UserManagement.aspx").Replace("\n", " "));

        string page = "popAddExistingUser.aspx?parent=" + team3 + "&type=USER";
        Assert.Contains("cy@example.com", b.Get(page));
        // Role 0 is not the user's role 1, so the add is refused for lack of a seat; repeating it
        // with role 1 keeps the role and succeeds.
        b.Post(page, Fields("", "hdnSelectedUser", id.ToString(), "ddlRole", "0", "btnAddUser", "Add"));
        Assert.Contains("openInfo('You cannot perform this operation due to license limitation'", b.Html);
        b.Post(page, Fields("", "hdnSelectedUser", id.ToString(), "ddlRole", "1", "btnAddUser", "Add"));
        Assert.Contains("parent.Close(false);", b.Html);
        // TeamC now shows in the user's groups next to the company name.
        Assert.Matches("cy@example.com</a>.*?<td>Co2</td><td>[^<]*TeamC", b.Get("UserManagement.aspx").Replace("\n", " "));
    }
}
