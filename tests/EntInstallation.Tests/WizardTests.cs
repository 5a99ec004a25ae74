/*
 * Drives the EntInstallation setup wizard, a DevExpress WizardControl, through its real controls.
 * Each test gets a newly shown InstallationForm, finds controls by name anywhere in the form and
 * clicks buttons as a user would. ToDetailsWithPortalOnly reaches the details page, index 2, with
 * only the portal ticked. Index 3 is the SQL page and index 4 the prerequisites page. The last
 * test calls the private RunInstallation through reflection with a shell script that records its
 * arguments.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using EntInstallation;
using Xunit;

namespace EntInstallation.Tests
{
    /// <summary>Drives the setup wizard through its buttons, as a user would (needs a display).</summary>
    public class WizardTests : IDisposable
    {
        private readonly InstallationForm form = new InstallationForm(false);

        public WizardTests()
        {
            // PerformClick does nothing on a button that cannot be selected, so the form must be
            // visible before any test clicks.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private T Get<T>(string name) where T : Control
        {
            // Searches nested controls too and takes the first match; an unknown name throws
            // IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        private WizardControl Wizard { get { return Get<WizardControl>("wizardControl1"); } }

        private void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        /// <summary>Leaves only the web portal ticked, so the space it needs is small.</summary>
        private void ToDetailsWithPortalOnly(string folder)
        {
            // Two Next clicks from the first page reach the details page in the default setup.
            Click("btnNext");
            Click("btnNext");
            Get<CheckEdit>("cbEngine").Checked = false;
            Get<CheckEdit>("cbManager").Checked = false;
            Get<CheckEdit>("cbAudit").Checked = false;
            Get<TextEdit>("installationFolder").Text = folder;
        }

        [Fact]
        public void VistaDbSetupSkipsTheSqlPageAndStopsAtWindowsPrerequisites()
        {
            // The temp folder is an absolute path with room for the portal alone, so Next stays
            // enabled.
            ToDetailsWithPortalOnly(Path.GetTempPath());
            Assert.Equal(2, Wizard.SelectedPageIndex);
            Assert.True(Wizard.SelectedPage.AllowNext);

            Click("btnNext");
            // Next skips index 3, the SQL page, and opens the prerequisites page, which is
            // expected to report missing .NET 3.5 SP1 and block Next.
            Assert.Equal(4, Wizard.SelectedPageIndex);
            Assert.Contains("Missing .Net 3.5 with SP 1", Get<MemoEdit>("testResults").Text);
            Assert.False(Wizard.SelectedPage.AllowNext);

            // Back passes over the skipped SQL page and returns to details.
            Click("btnBack");
            Assert.Equal(2, Wizard.SelectedPageIndex);
        }

        [Theory]
        [InlineData("", "")]
        [InlineData("relative-folder", "Illegal Path")]
        public void DetailsPageRefusesAnEmptyOrRelativeFolder(string folder, string message)
        {
            ToDetailsWithPortalOnly(folder);
            Assert.False(Wizard.SelectedPage.AllowNext);
            // An empty folder leaves the free-space label blank, while a relative one shows
            // "Illegal Path".
            Assert.Equal(message, Get<LabelControl>("labelFreeSpace").Text);
        }

        [Fact]
        public void ProductionSetupWaitsOnTheSqlPageForAConnection()
        {
            Click("btnNext");
            Get<RadioButton>("productionRB").Checked = true;
            Click("btnNext");
            Get<TextEdit>("installationFolder").Text = Path.GetTempPath();
            Get<CheckEdit>("cbEngine").Checked = false;
            Get<CheckEdit>("cbAudit").Checked = false;
            // With production chosen, dbRadioGroup is expected at index 1, and Next then leads to
            // the SQL page.
            Assert.Equal(1, Get<RadioGroup>("dbRadioGroup").SelectedIndex);

            Click("btnNext");
            Assert.Equal(3, Wizard.SelectedPageIndex);
            // Next stays disabled until a connection has been set up.
            Assert.False(Wizard.SelectedPage.AllowNext);
        }

        [Fact]
        public void PackageGivenNoConnectionStringGetsAnEmptyOne()
        {
            string dir = Path.Combine(Path.GetTempPath(), "package-args-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string package = Path.Combine(dir, "package.sh"), args = Path.Combine(dir, "args.txt");
            // The script writes every argument it receives to args.txt, so the test sees the exact
            // command line.
            File.WriteAllText(package, "#!/bin/sh\necho \"$@\" > '" + args + "'\n");
            // The script must have its executable bit set to be started as a program.
            System.Diagnostics.Process.Start("chmod", "+x " + package).WaitForExit();
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            // A connection string is stored in the private field first; the assert below then
            // shows that the empty connection-string argument is passed instead of this stored
            // value.
            typeof(InstallationForm).GetField("_sqlServerConnectionString", flags).SetValue(form, "Server=db;Password=secret");

            typeof(InstallationForm).GetMethod("RunInstallation", flags).Invoke(form, new object[] { package, dir, "", false, false, "" });
            Assert.DoesNotContain("secret", File.ReadAllText(args));
            Directory.Delete(dir, true);
        }
    }
}
