/*
 * Tests the source-location dialogs against the site's own temp folder, which the server lists as
 * its file system. Node pulls a tree node's path out of the postback link in the page read last,
 * so each expand or click post must follow the post that rendered that node. The pulling test
 * first creates a source action of type "0" and stores network credentials, then walks the tree
 * one folder at a time. The folder-tree test calls the page method as JSON instead of posting a
 * form. The source-control tests expect refusal, because the server cannot reach the repositories
 * given.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Source control settings, source pulling, network credentials, folder trees, e-mails (popSourceControlSettingsDialog, SourcePullingDialog, popCredentialsDialog, popFoldersTree, popEmailsDialog).</summary>
[Collection("site")]
public class SourceDialogsTests : SetupPageTests
{
    /// <summary>
    /// This keeps the site, because its Folder gives the paths the trees must show.
    /// </summary>
    readonly PortalSite m_Site;

    public SourceDialogsTests(PortalSite site) : base(site) { m_Site = site; }

    /// <summary>The tree node (path) whose text is given, in the page last read.</summary>
    string Node(string text)
    {
        // Returns the path inside the link's `click:…')` argument whose text is exactly the given
        // text, or empty when no node matches. For example, `click:0_2_1&#39;)">portal<` gives
        // "0_2_1".
        return Regex.Match(m_Browser.Html, @"click:([0-9_]+)&#39;\)"">" + Regex.Escape(text) + "<").Groups[1].Value;
    }

    [Fact]
    public void SourcePulling_TakesAnActionAndAFolderOfTheServer()
    {
        m_Browser.Get("PostScanAction.aspx");
        m_Browser.Get("popCreatePostScanAction.aspx");
        // Type "0" makes the action appear as an option in the pulling dialog's list.
        Post("popCreatePostScanAction.aspx", "txtName", "pull-src", "txtCommand", "pull.cmd", "typeList", "0", "btnCreateSourceAction", "Create");
        // The network credentials dialog keeps the user for the share listing once the share answers.
        m_Browser.Get("popCredentialsDialog.aspx?op=2");
        // Return2Caller(2) shows that the credentials for op=2 were accepted and kept in the
        // session.
        Assert.Contains("Return2Caller(2)", Post("popCredentialsDialog.aspx?op=2", "UserNameTextBox", "builder", "PasswordTextBox", "secret", "OkButton", "OK"));

        Assert.Contains("<option value=\"pull-src\"", m_Browser.Get("SourcePullingDialog.aspx"));
        string path = "";
        // For example, with Folder "/tmp/portal-abc", the steps are "tmp", "portal-abc" and
        // "portal". Each node exists only after its parent is expanded, and path becomes
        // "\tmp\portal-abc\portal".
        foreach (string folder in (m_Site.Folder + "/portal").Trim('/').Split('/'))
        {
            Post("SourcePullingDialog.aspx", "__EVENTTARGET", "PageTreeView", "__EVENTARGUMENT", "expand:" + Node(folder));
            path += "\\" + folder;
        }
        // Clicking selects the portal folder as the pulling target.
        Post("SourcePullingDialog.aspx", "__EVENTTARGET", "PageTreeView", "__EVENTARGUMENT", "click:" + Node("portal"));
        string html = Post("SourcePullingDialog.aspx", "OkButton", "OK", "ActionsDropDownList", "pull-src");
        // The expected value has one more leading backslash than path, for example
        // "\\tmp\portal-abc\portal".
        Assert.Contains("value=\"\\" + path + "\" name=\"PathTextBox\"", html);
        Assert.Contains("Return2Caller()", html);
    }

    [Fact]
    public void SourcePulling_AsksForAFolder_AndCredentialsAreRequired()
    {
        m_Browser.Get("popCredentialsDialog.aspx?op=2");
        // Posting with no user name fails the required-field validator.
        string html = Post("popCredentialsDialog.aspx?op=2", "OkButton", "OK");
        Assert.Contains("<span id=\"UserNameTextBoxRequiredFieldValidator\" style=\"color:Red;\">Required field</span>", html);
        Post("popCredentialsDialog.aspx?op=2", "UserNameTextBox", "builder", "PasswordTextBox", "secret", "OkButton", "OK");
        m_Browser.Get("SourcePullingDialog.aspx");
        // OK with no action chosen gets an info message instead of closing.
        Assert.Contains("openInfo('Select a source pulling action', null)", Post("SourcePullingDialog.aspx", "OkButton", "OK"));
    }

    [Fact]
    public void FoldersTree_ListsTheSharesFolders()
    {
        // For example, "/tmp/portal-abc" becomes "\\tmp\portal-abc".
        string share = "\\" + m_Site.Folder.Replace('/', '\\');
        // GetNodes with the Network tree type returns the node's subfolders as Text and Value
        // pairs.
        string json = m_Browser.PostJson("popFoldersTree.aspx/GetNodes", "{\"node\":{\"Text\":\"site\",\"Value\":" + Json(share) + "},\"context\":{\"treetype\":\"Network\"}}");
        Assert.Contains("{\"Text\":\"backend\",\"Value\":" + Json(share + "\\backend"), json);
        Assert.Contains("{\"Text\":\"portal\",\"Value\":" + Json(share + "\\portal"), json);
        // A folder that does not exist gives an empty list inside the "d" wrapper.
        Assert.Equal("{\"d\":[]}", m_Browser.PostJson("popFoldersTree.aspx/GetNodes", "{\"node\":{\"Text\":\"x\",\"Value\":" + Json(share + "\\none") + "},\"context\":{\"treetype\":\"Network\"}}"));
    }

    /// <summary>
    /// Only backslashes are escaped, so "\tmp" is written as "\\tmp" in quotes. Text containing
    /// quotes would not come out as valid JSON.
    /// </summary>
    static string Json(string s) { return "\"" + s.Replace("\\", "\\\\") + "\""; }

    [Fact]
    public void SourceControlSettings_AreVerifiedByTheServer_WhichHasNoSourceControlClient()
    {
        m_Browser.Get("popSourceControlSettingsDialog.aspx");
        // Repository "2" is given with a host and a port. The server fails to reach it, so the
        // dialog reports the error and does not return to its caller.
        string html = Post("popSourceControlSettingsDialog.aspx", "RepositoriesDropDownList", "2", "ServerTextBox", "svn.example.com", "PortTextBox", "3690", "OkButton", "OK");
        Assert.Contains("openInfo('Cannot access the Source code', null)", html);
        Assert.DoesNotContain("Return2Caller()", html);
    }

    // Git has no port: its layout hides the port row, and the settings go to the server without one.
    [Fact]
    public void SourceControlSettings_ForGit_AreVerifiedWithoutAPort()
    {
        m_Browser.Get("popSourceControlSettingsDialog.aspx");
        // This first post only switches the repository, so the second post uses the Git layout's
        // form.
        Post("popSourceControlSettingsDialog.aspx", "RepositoriesDropDownList", "3");
        string html = Post("popSourceControlSettingsDialog.aspx", "RepositoriesDropDownList", "3", "ServerTextBox", "git.example.com", "OkButton", "OK");
        Assert.Contains("openInfo('Cannot access the Source code', null)", html);
    }

    [Fact]
    public void Emails_ListsTheRecipients()
    {
        // The recipients come in the query string separated by ";". They reappear both as the
        // hidden field's value and as one option each, in order.
        string html = m_Browser.Get("popEmailsDialog.aspx?emails=a@example.com;b@example.com");
        Assert.Contains("value=\"a@example.com;b@example.com\" name=\"Emails\"", html);
        Assert.Matches("<option[^>]*>a@example.com</option><option[^>]*>b@example.com</option>", html);
    }
}
