/*
 * Seeds projects and queue entries with Seed.Queued and then drives UserQueue.aspx in a signed-in
 * browser. Newlines are stripped from each page so that a regex without Singleline can match a
 * project's cell and its later status cell in one pattern.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static Seed;
using static Browser;

/// <summary>The scan queue (UserQueue.aspx): the queue table's runs, cancel and postpone.</summary>
[Collection("site")]
public class QueueTests
{
    readonly PortalSite m_Site;
    /// <summary>
    /// Preset is called only to point the DAL at this site's database, because Seed.Queued reads
    /// the preset id Seed already holds.
    /// </summary>
    public QueueTests(PortalSite site) { m_Site = site; Preset(site); }

    [Fact]
    public void QueuedScan_IsListed_AndCanceled()
    {
        Queued(Project(m_Site, "Harbor"), "Harbor", DateTime.Now);
        var b = Browser.SignedIn(m_Site);
        Assert.Matches(">Harbor</td>.*?>Queued</td>", b.Get("UserQueue.aspx").Replace("\n", ""));
        string html = b.Post("UserQueue.aspx", Main("__EVENTTARGET", InRow(b.Html, ">Harbor<", "lbCancel"))).Replace("\n", "");
        Assert.Matches(">Harbor</td>.*?>Canceled</td>", html);
        // Once Harbor is canceled, no cancel link follows its cell.
        Assert.DoesNotMatch(">Harbor</td>.*?lbCancel", html);
    }

    [Fact]
    public void QueuedScan_IsPostponed_BehindTheOthers()
    {
        // Scheduled two minutes and one minute ago, First is listed before Second. Postponing
        // First moves it after Second, and it stays Queued.
        Queued(Project(m_Site, "First"), "First", DateTime.Now.AddMinutes(-2));
        Queued(Project(m_Site, "Second"), "Second", DateTime.Now.AddMinutes(-1));
        var b = Browser.SignedIn(m_Site);
        Assert.Matches(">First<.*>Second<", b.Get("UserQueue.aspx").Replace("\n", ""));
        Assert.Matches(">Second<.*>First</td>.*?>Queued</td>", b.Post("UserQueue.aspx", Main("__EVENTTARGET", InRow(b.Html, ">First<", "lbPostpone"))).Replace("\n", ""));
    }
}
