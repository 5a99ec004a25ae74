using PriroRia;
using Xunit;

public class PortalTests
{
    // The Refresh and Content-Disposition headers carry values from the query string; a line
    // break in them must not start a second header.
    [Theory]
    [InlineData("1200;URL=Login.aspx?logout=true", "1200;URL=Login.aspx?logout=true")]
    [InlineData("attachment;filename=a\r\nSet-Cookie: x=1.pdf;", "attachment;filename=aSet-Cookie: x=1.pdf;")]
    [InlineData("attachment;filename=a%0d%0aX: y.xml;", "attachment;filename=aX: y.xml;")]
    public void SanitizeResponseSplitting_RemovesLineBreaks(string value, string expected)
    {
        Assert.Equal(expected, CxPortalHttpSanitizer.Instance.SanitizeResponseSplitting(value));
    }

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
