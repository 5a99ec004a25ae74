using System.Collections.Generic;
using System.Linq;
using PriroRia;
using Telerik.Web.UI;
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

    // A source tree whose every top-level folder is checked gives each of them as a scan path.
    [Fact]
    public void ExtractSelectedPaths_KeepsEveryCheckedTopLevelFolder()
    {
        var tree = new RadTreeView();
        var root = new RadTreeNode("root", "");
        tree.Nodes.Add(root);
        root.Nodes.Add(new RadTreeNode("src", "/src") { Checked = true });
        root.Nodes.Add(new RadTreeNode("lib", "/lib") { Checked = true });
        var util = new TreeUtil(tree, null, "root", null, p => p, () => null, "/", false, false, null, null, null);
        string message;
        IList<ScanPath> paths;
        util.ExtractSelectedPaths(tree, out message, out paths);
        Assert.Equal(new[] { "root/src", "root/lib" }, paths.Select(p => p.Path));
    }
}
