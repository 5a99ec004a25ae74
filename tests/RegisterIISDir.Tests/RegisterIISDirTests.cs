/*
 * Tests the RegisterIISDir install action and the IISManager helpers, running each theory once
 * against the x86 build and once against the x64 build. The two builds are reached through the
 * extern aliases and the Builds table of delegates. Every test instance gets its own temporary
 * folder as working directory, with APPLICATIONHOST_CONFIG pointing at an applicationHost.config
 * inside it and Console.Out captured in a StringWriter. Pool reads pools back from that file.
 * Because these settings are process-wide, parallel test runs are turned off.
 */
extern alias x86;
extern alias x64;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Web.Administration;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// CxManagerActions.x86 and CxManagerActions.x64 are two builds of one custom action; every test runs through both.
public class RegisterIISDirTests : IDisposable
{
    /// <summary>
    /// These subclasses only expose the protected OnAfterInstall, calling it with an empty state
    /// table.
    /// </summary>
    class X86Action : x86::CxManagerActions.RegisterIISDir { public void Run() { OnAfterInstall(new Hashtable()); } }
    class X64Action : x64::CxManagerActions.RegisterIISDir { public void Run() { OnAfterInstall(new Hashtable()); } }

    /// <summary>
    /// Holds one set of delegates per build, so each theory body stays the same for both builds.
    /// </summary>
    class Build
    {
        public Action<InstallContext> AfterInstall;
        public Action<string, string> CreateAppPool, DeleteAppPool, AssignVDirToAppPool;
        public Func<string, ProcessModelIdentityType, string, string, bool> CreatePoolForIIS7;
        public Action<string, string, string> CreateVDir;
    }

    static readonly Dictionary<string, Build> Builds = new Dictionary<string, Build>
    {
        ["x86"] = new Build
        {
            AfterInstall = c => new X86Action { Context = c }.Run(),
            CreateAppPool = x86::CxManagerActions.IISManager.CreateAppPool,
            DeleteAppPool = x86::CxManagerActions.IISManager.DeleteAppPool,
            AssignVDirToAppPool = x86::CxManagerActions.IISManager.AssignVDirToAppPool,
            CreateVDir = x86::CxManagerActions.IISManager.CreateVDir,
            CreatePoolForIIS7 = (n, t, u, p) => x86::CxManagerActions.IISManager.CreateApplicationPoolForIIS7(n, t, u, p, null, true, false, ManagedPipelineMode.Classic, 0, TimeSpan.MinValue, 0, TimeSpan.MinValue),
        },
        ["x64"] = new Build
        {
            AfterInstall = c => new X64Action { Context = c }.Run(),
            CreateAppPool = x64::CxManagerActions.IISManager.CreateAppPool,
            DeleteAppPool = x64::CxManagerActions.IISManager.DeleteAppPool,
            AssignVDirToAppPool = x64::CxManagerActions.IISManager.AssignVDirToAppPool,
            CreateVDir = x64::CxManagerActions.IISManager.CreateVDir,
            CreatePoolForIIS7 = (n, t, u, p) => x64::CxManagerActions.IISManager.CreateApplicationPoolForIIS7(n, t, u, p, null, true, false, ManagedPipelineMode.Classic, 0, TimeSpan.MinValue, 0, TimeSpan.MinValue),
        },
    };

    const string Pools = "IIS://Localhost/W3SVC/AppPools";
    /// <summary>
    /// A new GUID for each test instance keeps each test's folder and config file apart.
    /// </summary>
    readonly string temp = Path.Combine(Path.GetTempPath(), "RegisterIISDir-" + Guid.NewGuid().ToString("N"));
    readonly string cwd = Directory.GetCurrentDirectory();
    readonly StringWriter console = new StringWriter();
    readonly TextWriter stdout = Console.Out;

    static RegisterIISDirTests()
    {
        // Mono keeps HKLM (read for the IIS version) under MONO_REGISTRY_PATH.
        string reg = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
        // The new path nests an iis-registry folder under the existing value or, if that is unset,
        // under the temp path.
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(reg ?? Path.GetTempPath(), "iis-registry"));
    }

    public RegisterIISDirTests()
    {
        Directory.CreateDirectory(temp);
        Directory.SetCurrentDirectory(temp);
        // Pool reads this file, and since temp is freshly created, each test starts without any
        // pools.
        Environment.SetEnvironmentVariable("APPLICATIONHOST_CONFIG", Path.Combine(temp, "applicationHost.config"));
        Console.SetOut(console);
    }

    public void Dispose()
    {
        // Restores the console and the working directory before deleting temp, because temp stays
        // the current directory until this point.
        Console.SetOut(stdout);
        Directory.SetCurrentDirectory(cwd);
        Directory.Delete(temp, true);
    }

    static XElement Pool(string name)
    {
        string file = Environment.GetEnvironmentVariable("APPLICATIONHOST_CONFIG");
        // Returns null when nothing has written the file yet or no add element carries that name,
        // which lets tests assert that a pool is absent.
        return File.Exists(file) ? XDocument.Load(file).Descendants("add").FirstOrDefault(e => (string)e.Attribute("name") == name) : null;
    }

    [Theory]
    [InlineData("x86")]
    [InlineData("x64")]
    public void AfterInstallStopsAtTheWindowsPlatformCheckBeforeAnyStep(string build)
    {
        var context = new InstallContext();
        context.Parameters["path"] = temp;
        context.Parameters["name"] = "CxWebClient";
        // The action must throw EntryPointNotFoundException, and the missing CxPool entry shows it
        // stopped before creating any pool.
        Assert.ThrowsAny<EntryPointNotFoundException>(() => Builds[build].AfterInstall(context));
        Assert.Null(Pool("CxPool"));
    }

    [Theory]
    [InlineData("x86")]
    [InlineData("x64")]
    public void CreateAppPoolWithoutIis6AddsANetworkServiceClassicPool(string build)
    {
        // With no InetStp registry values present, the pool is written to the
        // applicationHost.config file that Pool reads.
        Builds[build].CreateAppPool(Pools, "CxPool");

        var pool = Pool("CxPool");
        Assert.Equal("NetworkService", (string)pool.Element("processModel").Attribute("identityType"));
        Assert.Equal("Classic", (string)pool.Attribute("managedPipelineMode"));
        Assert.Equal("v2.0", (string)pool.Attribute("managedRuntimeVersion"));
        Assert.Equal("true", (string)pool.Attribute("autoStart"));
    }

    [Theory]
    [InlineData("x86")]
    [InlineData("x64")]
    public void CreateApplicationPoolForIIS7RefusesAnIncompleteUserAndADuplicate(string build)
    {
        // A SpecificUser pool with no password is refused and leaves no entry behind.
        Assert.False(Builds[build].CreatePoolForIIS7("CxUserPool", ProcessModelIdentityType.SpecificUser, "svc", null));
        Assert.Null(Pool("CxUserPool"));

        Assert.True(Builds[build].CreatePoolForIIS7("CxUserPool", ProcessModelIdentityType.SpecificUser, "svc", "pw"));
        Assert.Equal("svc", (string)Pool("CxUserPool").Element("processModel").Attribute("userName"));
        // A second pool with the same name is refused even when it uses a different identity type.
        Assert.False(Builds[build].CreatePoolForIIS7("CxUserPool", ProcessModelIdentityType.NetworkService, null, null));
    }

    [Theory]
    [InlineData("x86")]
    [InlineData("x64")]
    public void Iis6MetabaseStepsReportTheirFailureOnTheConsole(string build)
    {
        // Version 6.0 makes CreateAppPool take its metabase branch, and the key is deleted in
        // finally so later tests do not see it.
        using (var inetStp = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\InetStp"))
        {
            inetStp.SetValue("MajorVersion", 6);
            inetStp.SetValue("MinorVersion", 0);
        }
        try
        {
            Builds[build].CreateAppPool(Pools, "CxPool");
        }
        finally
        {
            Registry.LocalMachine.DeleteSubKey(@"Software\Microsoft\InetStp");
        }
        Builds[build].CreateVDir("IIS://Localhost/W3SVC/1/Root", "CxWebClient", temp);
        Builds[build].AssignVDirToAppPool("IIS://Localhost/W3SVC/1/Root/CxWebClient", "CxPool");
        Builds[build].DeleteAppPool(Pools, "CxPool");

        // No CxPool entry reaches applicationHost.config through these metabase steps.
        Assert.Null(Pool("CxPool"));
        string output = console.ToString();
        Assert.Contains("Failed in AssignVDirToAppPool with", output);
        // The x64 build logs a failed CreateVDir next to the folder it publishes.
        if (build == "x86")
            Assert.Contains("Failed in CreateVDir with", output);
        else
            Assert.True(File.Exists(Path.Combine(temp, "CxInstaller.log")));
        // Splitting on the message and subtracting one counts how often it occurs: two occurrences
        // give three pieces, so 3 - 1 = 2.
        Assert.Equal(2, output.Split(new[] { "Failed in CreateAppPool with" }, StringSplitOptions.None).Length - 1);
    }
}
