using PriroRia;
using Xunit;

public class PortalTests
{
    // Seats are only granted after a licence count from the backend; without a group the
    // check refuses, and so it does for a group type that has no seat count.
    [Fact]
    public void IsLicenseAvailable_RefusesWithoutCountedGroup()
    {
        var helper = new CxLicenseHelper();
        Assert.False(helper.isLicenseAvailable(new Group[0], new Role { ID = "0" }));
        Assert.False(helper.isLicenseAvailable(new[] { new Group { Type = GroupType.Team } }, new Role { ID = "0" }));
    }
}
