/*
 * Checks that the lines-of-code limit message formats a count and a limit, and pins
 * ErrorNoPermissions_Id at 12401.
 */
using Common;
using Xunit;

public class ErrorMessagesTests
{
    [Fact]
    public void LimitTextIsFormattedWithCountAndLimit()
    {
        Assert.Equal("The project has 120000 Lines of Code, but the License permits only 100000 Lines of Code",
            string.Format(ErrorMessages.ErrorLOC, 120000, 100000));
        Assert.Equal(12401, ErrorMessages.ErrorNoPermissions_Id);
    }
}
