using System;
using System.Linq;
using PriroRia;
using Xunit;

[Collection("backend")]
public class AccountTests
{
    readonly BackendFixture m_Backend;
    public AccountTests(BackendFixture backend) { m_Backend = backend; }

    [Fact]
    public void Organisation_GroupsAreCreatedListedRenamedAndDeleted()
    {
        TestPage page = m_Backend.AsAdmin();
        CxDataGate gate = page.Gate;
        string sid = page.Sid, sp = "SP " + Guid.NewGuid().ToString("N");
        Assert.True(gate.CreateNewServiceProvider(sid, sp, 0, 0, 0, 0).IsSuccesfull);
        HierarchyGroupNode server = gate.GetHierarchyGroupTree(sid).HierarchyGroupNodes.Single();
        HierarchyGroupNode spNode = server.Childs.Single(n => n.GroupName == sp);
        Assert.Equal(GroupType.SP, spNode.Type);

        Assert.True(gate.CreateNewCompany(sid, spNode.Guid, "Acme", 0, 0, 0, true).IsSuccesfull);
        CxWSBasicRepsonse taken = gate.CreateNewCompany(sid, spNode.Guid, "ACME", 0, 0, 0, true);
        Assert.False(taken.IsSuccesfull);
        Assert.Contains("already taken", taken.ErrorMessage);
        TeamData company = gate.GetAllCompanies(sid).TeamDataList.Single(t => t.ServiceProvider.Guid == spNode.Guid);
        Assert.Equal("Acme", company.Company.GroupName);
        Assert.True(gate.CreateNewTeam(sid, company.Company.Guid, "Dev").IsSuccesfull);

        Assert.True(gate.RenameTeam(sid, company.Company.Guid, "Acme Ltd").IsSuccesfull);
        Assert.True(gate.DeleteCompany(sid, company.Company.Guid).IsSuccesfull);
        Assert.DoesNotContain(gate.GetAllCompanies(sid).TeamDataList ?? new TeamData[0], t => t.Company.Guid == company.Company.Guid);
    }

    [Fact]
    public void ProfileAndPassword_AreChangedForTheSignedInUser()
    {
        TestPage page = m_Backend.AsAdmin();
        Assert.True(page.Gate.UpdateUserProfileData(page.Sid, new ProfileData { FirstName = "Ann", LastName = "Lee", Email = "ann@example.com", UserPreferedLanguageLCID = 1033 }).IsSuccesfull);
        Assert.Equal("Lee", page.Gate.GetUserProfileData(page.Sid).ProfileData.LastName);

        Assert.False(page.Gate.ChangePassword(page.Sid, "wrong", "next").IsSuccesfull);
        Assert.True(page.Gate.ChangePassword(page.Sid, m_Backend.Password, "next").IsSuccesfull);
        Assert.True(page.Gate.Login(new Credentials { User = BackendFixture.Admin, Pass = "next" }).IsSuccesfull);
        Assert.True(page.Gate.ChangePassword(page.Sid, "next", m_Backend.Password).IsSuccesfull);
    }

    // A server with no licence: no seats anywhere, so the portal's seat check and the backend both refuse a new user.
    [Fact]
    public void Licence_NoSeats_NewUserIsRefused()
    {
        TestPage page = m_Backend.AsAdmin();
        CxWSResponseServerLicenseData licence = page.Gate.GetServerLicenseData(page.Sid);
        Assert.True(licence.IsSuccesfull);
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { licence.MaxScanners, licence.MaxReviewers, licence.MaxCompanyManagers, licence.MaxServerManagers, licence.MaxCompanies });
        Assert.Equal(1, licence.CurrentServerManagers);
        Assert.Empty(licence.SupportedLanguages ?? new CxWSLicenseLanguage[0]);

        Group server = new Group { Guid = Guid.Empty.ToString(), Type = GroupType.Server };
        var seats = new CxLicenseHelper();
        m_Backend.Point((CxDataGate)typeof(CxBaseDataHelper).GetField("m_DataGate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(seats));
        Assert.False(seats.isLicenseAvailable(new[] { server }, new Role { ID = "5" }));
        CxWSBasicRepsonse add = page.Gate.AddNewUser(page.Sid, new UserData { UserName = "bob", Password = "pw", RoleData = new Role { ID = "0" }, GroupList = new[] { server } });
        Assert.False(add.IsSuccesfull);
        Assert.Contains("license limitation", add.ErrorMessage);
        Assert.Single(page.Gate.GetAllUsers(page.Sid).UserDataList);
    }

    [Fact]
    public void Registration_PendingUserIsListedOnce()
    {
        TestPage page = m_Backend.AsAdmin();
        string sp = "SP " + Guid.NewGuid().ToString("N");
        Assert.True(page.Gate.CreateNewServiceProvider(page.Sid, sp, 0, 0, 0, 0).IsSuccesfull);
        string spId = page.Gate.GetHierarchyGroupTree(page.Sid).HierarchyGroupNodes[0].Childs.Single(n => n.GroupName == sp).Guid;
        Assert.True(page.Gate.CreateNewCompany(page.Sid, spId, "Reg", 0, 0, 0, false).IsSuccesfull);
        Group company = page.Gate.GetCompanies().GroupList.Single(g => g.GroupName == "Reg");

        var user = new WebClientPendingUser { UserName = "carol", Password = "pw", FirstName = "Carol", LastName = "Ng", Email = "c@example.com", CompanyID = company.Guid };
        Assert.True(page.Gate.RegisterPendingUser(user, "ConfirmUsers.aspx").IsSuccesfull);
        Assert.False(page.Gate.RegisterPendingUser(user, "ConfirmUsers.aspx").IsSuccesfull);
        Assert.Contains(page.Gate.GetPendingUsersList(page.Sid).pendingUsersList, p => p.UserName == "carol" && p.CompanyID == company.Guid);
    }
}
