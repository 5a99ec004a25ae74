/*
 * Tests the installer's registry, configuration-file, components-configuration and logging helpers
 * against a private registry store and temp files. The static constructor prepares the environment
 * once: the registry location, a processor architecture and the log file. The tests share
 * environment variables, the working folder, the registry and that log, so the assembly attribute
 * turns off parallel runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Belvelio.Installer.ApplicationHelpers;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ApplicationHelpersTests
{
    /// <summary>
    /// A single folder for the whole run, shared by all tests because the class's static state
    /// points into it.
    /// </summary>
    static readonly string Temp = Path.Combine(Path.GetTempPath(), "ApplicationHelpers-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// The HKLM prefix under which the helpers are expected to store values: Wow6432Node when the
    /// architecture contains "64", otherwise plain SOFTWARE.
    /// </summary>
    static readonly string View;

    static ApplicationHelpersTests()
    {
        // Mono keeps HKLM under MONO_REGISTRY_PATH; the registry helpers need PROCESSOR_ARCHITECTURE.
        string reg = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
        // An existing MONO_REGISTRY_PATH still gets a "registry" subfolder. With none set, the
        // store goes under the test folder.
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(reg ?? Temp, "registry"));
        // AMD64 is supplied only when the variable is unset, so a real value always wins.
        if (Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE") == null)
            Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "AMD64");
        View = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE").Contains("64") ? @"SOFTWARE\Wow6432Node\" : @"SOFTWARE\";
        Directory.CreateDirectory(Temp);
        // Later tests read this log to check for WARNING, ERROR and DEBUG entries.
        Logger.LogFileName = Path.Combine(Temp, "installer.log");
    }

    /// <summary>
    /// Every key the tests use sits under Belvelio\Installation.
    /// </summary>
    static string App(string name) { return @"Belvelio\Installation\" + name; }

    [Fact]
    public void WriteAndReadKeepValuesUnderTheArchitecturesSoftwareKey()
    {
        Assert.True(RegistryHelper.Write(App("Portal"), "Port", 8080));
        Assert.True(RegistryHelper.Write(App("Portal"), "Web", "IIS"));

        // Reading "port" finds the value written as "Port", so value names are matched without
        // regard to case.
        Assert.Equal(8080, RegistryHelper.ReadNumber(App("Portal"), "port"));
        Assert.Equal("IIS", RegistryHelper.ReadString(App("Portal"), "Web"));
        // Opening the key directly under the View prefix confirms where the helpers actually
        // wrote.
        Assert.Equal("IIS", Registry.LocalMachine.OpenSubKey(View + App("Portal")).GetValue("WEB"));
        // Reading a string value as a number yields int.MinValue. A missing key reads as an empty
        // string.
        Assert.Equal(int.MinValue, RegistryHelper.ReadNumber(App("Portal"), "Web"));
        Assert.Equal(string.Empty, RegistryHelper.ReadString(App("Nothing"), "Web"));
    }

    [Fact]
    public void GetApplicationDetailsReadsTheInstalledProductAndItsHotfix()
    {
        RegistryHelper.Write(App("Engine"), "ProductID", "42");
        RegistryHelper.Write(App("Engine"), "Version", "7.1");
        RegistryHelper.Write(App("Engine"), "Path", "/opt/engine");
        // The hotfix can be recorded only because Engine's key exists. The same call for Audit
        // below returns false.
        Assert.True(RegistryHelper.UpdateHotfix("Engine", "HF3"));

        var details = RegistryHelper.GetApplicationDetails("Engine");
        Assert.True(details.IsInstalled);
        Assert.Equal(new[] { "Engine", "42", "7.1", "HF3", "/opt/engine" },
            new[] { details.Name, details.ID, details.Version, details.Hotfix, details.InstllationPath });

        // An application with no key reports not installed and leaves its fields null.
        var missing = RegistryHelper.GetApplicationDetails("Audit");
        Assert.False(missing.IsInstalled);
        Assert.Null(missing.Version);
        Assert.False(RegistryHelper.UpdateHotfix("Audit", "HF1"));
    }

    [Fact]
    public void DeleteKeyAndDeleteSubKeyRemoveOnlyWhatTheyMayAndReportFailures()
    {
        RegistryHelper.Write(App("WinClient"), "Version", "1");
        RegistryHelper.Write(App("WinClient") + @"\Child", "X", "1");

        Assert.True(RegistryHelper.DeleteKey(App("WinClient"), "Version"));
        Assert.Null(RegistryHelper.Read(App("WinClient"), "Version"));
        // Deleting a value that is already gone reports false.
        Assert.False(RegistryHelper.DeleteKey(App("WinClient"), "Version"));

        // A key that still has a child subkey cannot be deleted. It can be once the child is gone.
        Assert.False(RegistryHelper.DeleteSubKey(App("WinClient")));
        Assert.True(RegistryHelper.DeleteSubKey(App("WinClient") + @"\Child"));
        Assert.True(RegistryHelper.DeleteSubKey(App("WinClient")));
        Assert.False(RegistryHelper.IsAppInstalled("WinClient"));
        // The failed deletions were logged at ERROR level.
        Assert.Contains("ERROR", File.ReadAllText(Logger.LogFileName));
    }

    static string Config(string name, string xml)
    {
        string path = Path.Combine(Temp, name);
        File.WriteAllText(path, xml);
        return path;
    }

    [Fact]
    public void UpdateConfigurationFileRestoresListedSettingsAndElementsFromTheBackup()
    {
        // The deployed file has A=new and B=new, and compilation debug="false".
        string deployed = Config("deployed.config", "<configuration><appSettings><add key=\"A\" value=\"new\" /><add key=\"B\" value=\"new\" /></appSettings>" +
            "<system.web><compilation debug=\"false\" /></system.web></configuration>");
        // The backup has A=old and C=old, a compilation element with a child, and a
        // connectionStrings section that the deployed file lacks.
        string backup = Config("backup.config", "<configuration><appSettings><add key=\"A\" value=\"old\" /><add key=\"C\" value=\"old\" /></appSettings>" +
            "<system.web><compilation debug=\"true\"><assemblies /></compilation></system.web><connectionStrings><add name=\"db\" /></connectionStrings></configuration>");

        ConfigurationHelper.updateConfigurationFile(deployed, backup, new List<string> { "A", "B", "C" },
            new List<string> { "/configuration/system.web/compilation", "/configuration/connectionStrings" });

        var doc = new XmlDocument();
        doc.Load(deployed);
        // A takes the backup's value, B keeps its deployed value because the backup lacks it, and
        // C is added. The listed XPath elements are copied whole, including children and sections
        // that were absent.
        Assert.Equal("old", doc.SelectSingleNode("//appSettings/add[@key='A']/@value").Value);
        Assert.Equal("new", doc.SelectSingleNode("//appSettings/add[@key='B']/@value").Value);
        Assert.Equal("old", doc.SelectSingleNode("//appSettings/add[@key='C']/@value").Value);
        Assert.Equal("true", doc.SelectSingleNode("/configuration/system.web/compilation/@debug").Value);
        Assert.NotNull(doc.SelectSingleNode("/configuration/system.web/compilation/assemblies"));
        Assert.NotNull(doc.SelectSingleNode("/configuration/connectionStrings/add[@name='db']"));
    }

    [Fact]
    public void UpdateConfigurationFileLeavesTheFileAloneWhenTheBackupIsMissingAndRethrowsBadXml()
    {
        string deployed = Config("alone.config", "<configuration><appSettings><add key=\"A\" value=\"new\" /></appSettings></configuration>");
        // A missing backup leaves the deployed file as it was and logs a WARNING.
        ConfigurationHelper.updateConfigurationFile(deployed, Path.Combine(Temp, "none.config"), new List<string> { "A" }, null);
        Assert.Contains("new", File.ReadAllText(deployed));
        Assert.Contains("WARNING", File.ReadAllText(Logger.LogFileName));

        string broken = Config("broken.config", "<configuration>");
        // Malformed backup XML is not swallowed: the XmlException reaches the caller.
        Assert.ThrowsAny<XmlException>(() => ConfigurationHelper.updateConfigurationFile(deployed, broken, new List<string> { "A" }, null));
    }

    [Fact]
    public void ComponentsConfigurationReadsInstallationComponentsFromTheWorkingFolder()
    {
        // ComponentsConfiguration reads InstallationComponents.xml from the working folder, so the
        // folder must be set before Load first touches the singleton.
        Directory.SetCurrentDirectory(Temp);
        // XmlDocument.Load reads the backslash path as a URI, so the file sits in the folder itself.
        File.WriteAllText(Path.Combine(Temp, "InstallationComponents.xml"),
            "<Components><General Version=\"8.0\" /><Portal Relevant=\"true\" ConfigurationFile=\"True\"><Configuration>" +
            "<AppSettings><add key=\"SMTP\" /></AppSettings><ConfigElements><e path=\"/configuration/system.web\" /></ConfigElements>" +
            "</Configuration></Portal><Manager Relevant=\"false\" ConfigurationFile=\"false\" /></Components>");

        var config = Load();
        Assert.Equal("8.0", config.GeneralConfig.versionNumber);
        // "True" and "true" are both read as true.
        Assert.True(config.PortalConfig.relevant && config.PortalConfig.configurationFile);
        Assert.Equal(new[] { "SMTP" }, config.PortalConfig.appSettingKeys);
        Assert.Equal(new[] { "/configuration/system.web" }, config.PortalConfig.configXmlPaths);
        Assert.False(config.ManagerConfig.relevant);
        // A component with no element in the file gives a null configuration.
        Assert.Null(config.EngineConfig);
    }

    // Kept apart so the singleton is first touched after the working folder is set.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static ComponentsConfiguration Load() { return ComponentsConfiguration.Instance; }

    [Fact]
    public void LoggerWritesDebugLinesOnlyInDebugMode()
    {
        // While DebugMode is off, DEBUG messages are not written.
        Logger.Write(LogMessageType.DEBUG, "hidden-line");
        Logger.DebugMode = true;
        Logger.Write(LogMessageType.DEBUG, "shown-line");
        // DebugMode is turned off again, so tests that run later are unaffected.
        Logger.DebugMode = false;
        string log = File.ReadAllText(Logger.LogFileName);
        Assert.DoesNotContain("hidden-line", log);
        Assert.Contains("DEBUG", log);
    }
}
