/*
 * Runs the after-install action against a fake install tree in a fresh temp folder. Install writes
 * ExtensionsConfig.xml and ReportConfig.xml into Bin, and Action fills an install context and
 * calls OnAfterInstall. The assertions then check the Licenses and Configuration folders beside
 * Bin. The cases cover moving both files, keeping an existing configuration, leaving files in
 * place when moveConfig is "false", and failing on a targetDir without backslashes.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Xml;
using AfterInstall;
using Xunit;

public class UpdateLicenseFolderTests : IDisposable
{
    // Windows Installer's part: it sets the parameters and calls OnAfterInstall.
    class Action : UpdateLicenseFolder
    {
        public void Run(string targetDir, string moveConfig)
        {
            Context = new InstallContext();
            Context.Parameters["targetDir"] = targetDir;
            Context.Parameters["moveConfig"] = moveConfig;
            Context.Parameters["clientuilevel"] = "5";
            // An empty Hashtable is passed as the saved state; each Run call gets a fresh
            // InstallContext.
            OnAfterInstall(new Hashtable());
        }
    }

    // The action splits targetDir on backslashes; these names map to folders under MONO_IOMAP=all
    // and to single names inside the temp folder without it.
    readonly string root = Path.Combine(Path.GetTempPath(), "AfterInstall-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Bin, ending in a backslash, is what the action receives as targetDir. Dir gives its
    /// siblings, e.g. Dir("Licenses") is root + "/Product\App\Licenses".
    /// </summary>
    string Bin { get { return root + @"/Product\App\Bin\"; } }
    string Dir(string name) { return root + @"/Product\App\" + name; }

    public void Dispose()
    {
        // The targetDir theory never creates root, so the existence check keeps Dispose from
        // throwing there.
        if (Directory.Exists(root)) Directory.Delete(root, true);
    }

    void Install(string fontName)
    {
        Directory.CreateDirectory(Bin);
        File.WriteAllText(Bin + @"\ExtensionsConfig.xml", "<Extensions />");
        File.WriteAllText(Path.Combine(Bin, "ReportConfig.xml"), "<Report><Font Name=\"" + fontName + "\" /></Report>");
    }

    static string FontIn(string file)
    {
        var doc = new XmlDocument();
        doc.LoadXml(File.ReadAllText(file));
        // Returns the Name attribute of /Report/Font; if the attribute is missing,
        // SelectSingleNode returns null and .Value throws.
        return doc.SelectSingleNode("/Report/Font/@Name").Value;
    }

    [Fact]
    public void AfterInstallPreparesLicenseFolderAndMovesConfigurationWithAnInstalledFont()
    {
        // XmlDocument.Load, which the font step uses, reads backslashes as separators only with MONO_IOMAP.
        Assert.True(Type.GetType("Mono.Runtime") == null || Environment.GetEnvironmentVariable("MONO_IOMAP") == "all", "run with MONO_IOMAP=all");
        // The named font is not installed, so the test expects the moved ReportConfig.xml to name
        // an installed family, and one of Verdana, Arial or Tahoma whenever any of them is
        // installed.
        Install("No Such Font");
        new Action().Run(Bin, null);

        Assert.True(Directory.Exists(Dir("Licenses")));
        Assert.True(File.Exists(Dir("Configuration") + @"\ExtensionsConfig.xml"));
        Assert.False(File.Exists(Bin + @"\ExtensionsConfig.xml"));
        string font = FontIn(Path.Combine(Dir("Configuration"), "ReportConfig.xml"));
        var families = new InstalledFontCollection().Families.Select(f => f.Name).ToList();
        Assert.Contains(font, families);
        if (families.Intersect(new[] { "Verdana", "Arial", "Tahoma" }).Any())
            Assert.Contains(font, new[] { "Verdana", "Arial", "Tahoma" });
        Assert.False(File.Exists(Path.Combine(Bin, "ReportConfig.xml")));
    }

    [Fact]
    public void AfterInstallKeepsAnExistingConfigurationAndDropsTheNewCopy()
    {
        Install("x");
        Directory.CreateDirectory(Dir("Configuration"));
        File.WriteAllText(Dir("Configuration") + @"\ExtensionsConfig.xml", "<Kept />");
        File.WriteAllText(Path.Combine(Dir("Configuration"), "ReportConfig.xml"), "<Report><Font Name=\"Kept\" /></Report>");

        // Configuration already holds both files, so the test expects them unchanged and the new
        // copies in Bin removed.
        new Action().Run(Bin, "true");

        Assert.Equal("<Kept />", File.ReadAllText(Dir("Configuration") + @"\ExtensionsConfig.xml"));
        Assert.Equal("Kept", FontIn(Path.Combine(Dir("Configuration"), "ReportConfig.xml")));
        Assert.False(File.Exists(Bin + @"\ExtensionsConfig.xml"));
        Assert.False(File.Exists(Path.Combine(Bin, "ReportConfig.xml")));
    }

    [Fact]
    public void MoveConfigFalseLeavesTheFilesInPlace()
    {
        // The first installed family is already valid, so with moveConfig "false" the file must
        // keep it as written.
        string family = new InstalledFontCollection().Families[0].Name;
        Install(family);
        new Action().Run(Bin, "false");

        Assert.True(Directory.Exists(Dir("Licenses")));
        Assert.False(Directory.Exists(Dir("Configuration")));
        Assert.True(File.Exists(Bin + @"\ExtensionsConfig.xml"));
        Assert.Equal(family, FontIn(Path.Combine(Bin, "ReportConfig.xml")));
    }

    [Theory]
    [InlineData(null)]
    [InlineData("/no/backslash/")]
    public void TargetDirWithoutBackslashesStopsTheAction(string targetDir)
    {
        // Covers both null and a path with forward slashes only; ThrowsAny accepts any exception
        // type.
        Assert.ThrowsAny<Exception>(() => new Action().Run(targetDir, "true"));
    }
}
