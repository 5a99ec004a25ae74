using PriroRia;
using Xunit;

[Collection("backend")]
public class SessionTests
{
    readonly BackendFixture m_Backend;
    public SessionTests(BackendFixture backend) { m_Backend = backend; }

    [Fact]
    public void Logout_EndsSession_ThenCxDataGateSignsInAgain()
    {
        TestPage page = m_Backend.AsAdmin();
        string old = page.Sid;
        Assert.True(page.Gate.Logout(old).IsSuccesfull);
        // The ended session is unknown now: the backend answers ReConnect, CxDataGate signs in again and retries.
        Assert.True(page.Gate.GetUserProfileData(old).IsSuccesfull);
        Assert.NotEqual(old, page.Sid);
        Assert.Equal(PortalSite.Admin, page.Gate.GetUserProfileData(page.Sid).ProfileData.FirstName);
    }
}
