/*
 * Tests the CxCleanRegistry uninstall action against Mono's file-backed registry. Before any test
 * runs, the static constructor chooses the registry folder, a default PROCESSOR_ARCHITECTURE, and
 * a working folder that holds a C: subfolder. Installed writes a component's Installation key into
 * one registry view. Uninstall runs the action with a CxComponentName parameter and returns the
 * log it wrote, and each test then checks which keys are left. All tests share one registry, so
 * parallel execution is disabled and each test removes the keys it leaves behind.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CxCleanRegistryTests
{
    /// <summary>
    /// The plain and Wow6432Node prefixes under HKLM; tests write to each one explicitly.
    /// </summary>
    const string Plain = @"SOFTWARE\", Wow = @"SOFTWARE\Wow6432Node\";
    // The view the installer's application helper checks for the installed component.
    static readonly string Own;

    static CxCleanRegistryTests()
    {
        string temp = Path.Combine(Path.GetTempPath(), "CxCleanRegistry-" + Guid.NewGuid().ToString("N"));
        string reg = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
        // An existing MONO_REGISTRY_PATH is reused as the parent; otherwise the registry lives in
        // the new temp folder.
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(reg ?? temp, "registry"));
        // A real value is kept and AMD64 is used only when the variable is unset, so Own below is
        // the same on every run.
        Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE") ?? "AMD64");
        // The action logs to C:\…; a working folder with a C: folder plays the Windows drive under MONO_IOMAP.
        Directory.CreateDirectory(temp);
        Directory.SetCurrentDirectory(temp);
        Directory.CreateDirectory(Path.Combine(temp, "C:"));
        // Any architecture string containing "64", such as AMD64, makes Wow the own view; anything
        // else makes it Plain.
        Own = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE").Contains("64") ? Wow : Plain;
    }


    static void Installed(string view, string component)
    {
        // CreateSubKey also creates missing parent keys, and the uninstall tests expect those
        // parents to be removed once they are empty.
        Registry.LocalMachine.CreateSubKey(view + @"Belvelio\Installation\" + component).SetValue("PATH", "/opt");
    }

    static bool Exists(string key) { return Registry.LocalMachine.OpenSubKey(key) != null; }

    static string Uninstall(string component, string log)
    {
        // Resolves the Windows-style log name against the working folder set in the static
        // constructor, where the action's C:\ log lands.
        log = Path.Combine(Directory.GetCurrentDirectory(), log);
        // Deleting an earlier log stops a previous test's output from satisfying this test's
        // asserts.
        if (File.Exists(log)) File.Delete(log);
        var action = new CxCleanRegistry.CxCleanRegistry { Context = new InstallContext() };
        action.Context.Parameters["CxComponentName"] = component;
        // The saved-state table is empty; only the context parameter drives the action.
        action.Uninstall(new Hashtable());
        return File.ReadAllText(log);
    }

    [Fact]
    public void UninstallRemovesTheComponentInBothViewsAndTheEmptyParents()
    {
        Installed(Plain, "Manager");
        Installed(Wow, "Manager");

        string log = Uninstall("Manager", @"C:\cxComponentName.txt");

        // installed=true in the log shows the action found the component in its own view.
        Assert.Contains("installed=true", log);
        foreach (var view in new[] { Plain, Wow })
            Assert.False(Exists(view + "Belvelio"));
    }

    [Fact]
    public void UninstallKeepsParentsThatStillHoldAnotherComponent()
    {
        Installed(Plain, "Portal");
        Installed(Wow, "Portal");
        Installed(Plain, "Engine");
        Installed(Wow, "Engine");

        Uninstall("Portal", @"C:\cxComponentName.txt");

        foreach (var view in new[] { Plain, Wow })
        {
            Assert.False(Exists(view + @"Belvelio\Installation\Portal"));
            Assert.True(Exists(view + @"Belvelio\Installation\Engine"));
        }
        // Removes Engine too, so the next test starts with no keys left over.
        Uninstall("Engine", @"C:\cxComponentName.txt");
    }

    [Fact]
    public void UninstallLeavesTheComponentWhenNotInstalledInItsOwnView()
    {
        // The component is placed only in the view that is not Own.
        string other = Own == Wow ? Plain : Wow;
        Installed(other, "Audit");

        string log = Uninstall("Audit", @"C:\cxComponentName.txt");

        Assert.DoesNotContain("installed=true", log);
        Assert.True(Exists(other + @"Belvelio\Installation\Audit"));
        Registry.LocalMachine.DeleteSubKeyTree(other + "Belvelio");
    }

    [Theory]
    [InlineData(null)]
    [InlineData("")]
    public void UninstallWithoutComponentNameOnlyLogs(string component)
    {
        Installed(Own, "WinClient");

        // Both null and an empty name are expected to produce only a log line and leave the keys
        // untouched.
        Assert.Contains("cxComponentName is null", Uninstall(component, @"C:\cleanReg.txt"));
        Assert.True(Exists(Own + @"Belvelio\Installation\WinClient"));
        Registry.LocalMachine.DeleteSubKeyTree(Own + "Belvelio");
    }
}
