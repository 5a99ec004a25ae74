/*
 * Exercises preference nodes over two stores, the registry store reached as the system root and
 * the file-system store reached as the user root. Tests write, read and remove values and child
 * nodes, record the change events these raise, and check typed getters, serialized objects and the
 * errors for bad paths, unstorable values and root removal. The static constructor points the
 * stores at a fresh temporary folder before any test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Nap;
using Nap.Store;
using Xunit;

public class PreferencesTests
{
    static PreferencesTests()
    {
        // Registry (HKLM) and file store (user tree) go to scratch dirs unless CI already set them.
        string tmp = Path.Combine(Path.GetTempPath(), "nap-tests-" + Guid.NewGuid().ToString("N"));
        // PROCESSOR_ARCHITECTURE and MONO_REGISTRY_PATH are set only when missing, so values given
        // from outside are kept; XDG_DATA_HOME is replaced unconditionally.
        if (Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE") == null)
            Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "AMD64");
        if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(tmp, "registry"));
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(tmp, "data"));
    }

    /// <summary>
    /// Any store name other than "registry" selects the file store.
    /// </summary>
    static IPreferencesNode Root(string store) => store == "registry"
        ? PreferencesFactory.GetSystemRootNode(RegistryStore.Instance)
        : PreferencesFactory.GetUserRootNode(WindowsFileSystemStore.Instance);

    [Theory]
    [InlineData("registry")]
    [InlineData("file")]
    public void PreferenceIsWrittenReadRemovedAndRaisesChanges(string store)
    {
        IPreferencesNode node = Root(store).GetNodeForPath("/Editor/Options");
        var changes = new List<string>();
        // Each event is recorded as key=new value; a removal records Width= because string
        // concatenation turns a null new value into nothing.
        node.PreferenceChanged += (s, e) => changes.Add(e.Key + "=" + e.NewValue);

        node["Width"] = 42;
        node["Name"] = "main";
        Assert.Equal(42, node.GetInt32("Width", 0));
        Assert.Equal("main", node.GetString("Name", null));
        // Width was written first, yet Keys returns Name before it, so the order is not write
        // order.
        Assert.Equal(new[] { "Name", "Width" }, node.Keys);

        Assert.True(node.RemovePreference("Width"));
        // After removal the getter returns the default passed in, 7.
        Assert.Equal(7, node.GetInt32("Width", 7));
        Assert.Equal(new[] { "Width=42", "Name=main", "Width=" }, changes);
        node.RemoveNode();
    }

    [Theory]
    [InlineData("registry")]
    [InlineData("file")]
    public void NodesAreAddedFoundAndRemovedWithEvents(string store)
    {
        IPreferencesNode root = Root(store);
        IPreferencesNode parent = root.GetNodeForPath("Tree" + store);
        var events = new List<string>();
        parent.ChildNodeAdded += (s, e) => events.Add("+" + e.ChildNode.Name);
        parent.ChildNodeRemoved += (s, e) => events.Add("-" + e.ChildNode.Name);

        IPreferencesNode child = parent.GetNodeForPath("Child");
        Assert.Equal("/Tree" + store + "/Child", child.AbsolutePath);
        // The lookup spells child in lower case, so node paths match without regard to case.
        Assert.True(root.NodeExists("/Tree" + store + "/child"));
        child.RemoveNode();
        Assert.False(parent.NodeExists("Child"));
        Assert.Equal(new[] { "+Child", "-Child" }, events);
        // A removed node refuses further use: even reading its Keys throws.
        Assert.Throws<InvalidOperationException>(() => child.Keys);
    }

    [Fact]
    public void TypedGettersFallBackToDefaultAndObjectsRoundTrip()
    {
        IPreferencesNode node = Root("file").GetNodeForPath("Typed");
        node["Flag"] = "not a bool";
        node["Bytes"] = new byte[] { 1, 2, 3 };
        node["List"] = new List<int> { 4, 5 };
        // A stored value that does not parse as a boolean yields the default, true, rather than an
        // error.
        Assert.True(node.GetBoolean("Flag", true));
        Assert.Equal(new byte[] { 1, 2, 3 }, node.GetByteArray("Bytes", null));
        // The list comes back through GetSerializedObject when its type is given.
        Assert.Equal(new List<int> { 4, 5 }, node.GetSerializedObject("List", typeof(List<int>), null));
        Assert.Equal(1.5m, node.GetDecimal("Missing", 1.5m));
    }

    [Fact]
    public void AWriteTheStoreCannotTakeThrows()
    {
        IPreferencesNode node = Root("registry").GetNodeForPath("Unstored");
        // The registry store rejects a dictionary value with PreferencesStorageException; the node
        // is then removed so it does not linger.
        Assert.Throws<PreferencesStorageException>(() => node["Map"] = new Dictionary<string, int> { { "a", 1 } });
        node.RemoveNode();
    }

    [Fact]
    public void BadPathsAndRootRemovalAreRefused()
    {
        IPreferencesNode root = Root("file");
        Assert.Throws<ArgumentException>(() => root.GetNodeForPath("a//b"));
        Assert.Throws<PreferencesStorageException>(() => root.RemoveNode());
        // The user-level store cannot back a system root.
        Assert.Throws<NotSupportedException>(() => PreferencesFactory.GetSystemRootNode(ISUserStore.Instance));
    }
}
