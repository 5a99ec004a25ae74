using Xunit;

/// <summary>The source-control access manager (044): the users whose credentials projects keep, a user's projects, and their update.</summary>
[Collection("site")]
public class CredentialsTests : SetupPageTests
{
    public CredentialsTests(PortalSite site) : base(site) { }

    /// <summary>The user's projects, as picking the user in the users grid shows them.</summary>
    string Projects(string user)
    {
        return Post("UserCredentialsManage.aspx", "ctl00$cpmain$hdnSelectedUserID", user, "ctl00$cpmain$btnUserDetails", "");
    }

    /// <summary>The first project of "builder" checked and updated.</summary>
    string Update(string user, string password)
    {
        return Post("UserCredentialsManage.aspx", "ctl00$cpmain$hdnSelectedUserID", "builder", "ctl00$cpmain$ProjectsGrid$r0$chkSel", "on",
            "ctl00$cpmain$txtUserName", user, "ctl00$cpmain$txtPassword", password, "__EVENTTARGET", "ctl00$cpmain$btnUpdateCredential");
    }

    [Fact]
    public void CredentialsManager_ListsAUsersProjects_AndUpdatesThem_GivenAUserAndPassword()
    {
        Assert.Contains(">builder</a></td>", FromMenu("UserCredentialsManage.aspx"));
        Assert.Contains("<td>Depot</td><td>admin</td><td></td><td>TFS</td>", Projects("builder"));
        Assert.Contains("<span id=\"ctl00_cpmain_rqfPassword\" style=\"color:Red;\">Required field</span>", Update("deployer", ""));
        Assert.Contains(">builder</a></td>", m_Browser.Get("UserCredentialsManage.aspx"));
        Projects("builder");
        Update("deployer", "s3cret");
        string html = m_Browser.Get("UserCredentialsManage.aspx");
        Assert.Contains(">deployer</a></td>", html);
        Assert.DoesNotContain(">builder</a></td>", html);
        Assert.Contains("<td>Depot</td>", Projects("deployer"));
    }
}
