/*
 * Drives the pending-user approval page through a simulated browser: a visitor registers under a
 * freshly made company, then a signed-in administrator finds the request and posts approve and
 * delete. Row finds the table row holding a given text and pulls the row index from its
 * RadGrid_select call; that index is posted as the grid's selected value.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Accounts;
using static Browser;

[Collection("site")]
public class ConfirmUsersTests
{
    readonly PortalSite m_Site;
    /// <summary>
    /// Use runs per test instance so the data layer points at this site's database before the first
    /// request.
    /// </summary>
    public ConfirmUsersTests(PortalSite site) { m_Site = site; Use(site); }

    // The grid's selection field takes the row index the client script would put there.
    static string Row(string html, string text)
    {
        // Rows are matched lazily across line breaks; First throws when no row contains the text,
        // so a missing user fails the test right here.
        return Regex.Matches(html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).Cast<Match>().Where(m => m.Value.Contains(text))
            .Select(m => Regex.Match(m.Value, "RadGrid_select\\(this,[^,]*,(\\d+)").Groups[1].Value).First();
    }

    // A self-registered user waits on the approval page: approving takes a licence seat, which the server has not, so it stays pending until deleted.
    [Fact]
    public void PendingUser_IsRefusedApprovalWithoutLicence_AndDeleted()
    {
        // A server-level group is made first and the company below it; the company's id is the
        // value the registration form posts.
        string company = AddGroup(m_Site, AddGroup(m_Site, null, "SP9"), "Globex");
        var r = new Browser(m_Site);
        r.Get("Registration.aspx");
        r.Post("Registration.aspx", Main("EmailTextBox", "pia@example.com", "FirstNameTextBox", "Pia", "LastNameTextBox", "Ko", "PasswordTextBox", "Secret1!",
            "JobTitleTextBox", "Dev", "PhoneTextBox", "555-0103", "CountryComboBox", "Canada", "CompanyComboBox", company, "SendButton", "Send",
            "FormCaptcha", Captcha(r.Html)));
        Assert.Equal("/RegistrationEnd.aspx?OpCode=1", r.Location);

        var b = Browser.SignedIn(m_Site);
        Assert.Contains("href=\"/ConfirmUsers.aspx\"", b.Get("ConfirmUsers.aspx"));
        Assert.Contains("Pia Ko", b.Html);
        // Approving with no grid value posted is refused before any licence check.
        b.Post("ConfirmUsers.aspx", Main("btnApprove", "Approve"));
        Assert.Contains("No record selected", b.Html);
        // With a row and role given, approval reaches the licence check and is refused, so the
        // user stays listed.
        b.Post("ConfirmUsers.aspx", Main("PendingUsersGrid", Row(b.Html, "pia@example.com"), "ddlRole", "1", "btnApprove", "Approve"));
        Assert.Contains("license limitation", b.Html);
        Assert.Contains("pia@example.com", b.Get("ConfirmUsers.aspx"));
        // Row is taken from the freshly loaded page, since the index may differ from the earlier
        // one.
        b.Post("ConfirmUsers.aspx", Main("PendingUsersGrid", Row(b.Html, "pia@example.com"), "btnDelete", "Delete"));
        Assert.DoesNotContain("pia@example.com", b.Html);
        Assert.DoesNotContain("pia@example.com", b.Get("ConfirmUsers.aspx"));
    }
}
