/*
 * Drives a Windows Forms installation wizard built on DevExpress controls: the user picks an
 * installation type, components, database, web server and target folder, and optionally SQL Server
 * settings; the form then checks prerequisites, runs each component's MSI package and shows a
 * hardware ID for license activation. Page logic lives in wizardControl1_SelectedPageChanged,
 * which acts on the index of the page just shown and recomputes that page on every visit, while
 * NextClick and PrevClick skip pages the current choices don't need. The check boxes, radio groups
 * and folder box are the shared state that the disk-space total, the prerequisite tests and
 * StartInstallation all read. StartInstallation runs on a worker thread started by
 * installBtn_Click, which pumps UI messages until it ends; it stops services, installs packages,
 * restarts services and records the database and web server choices in the registry, in a fixed
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.ServiceProcess;

using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraWizard;
using Belvelio.Installer.ApplicationHelpers;
using ConnectToDB;

namespace EntInstallation
{
    /// <summary>
    /// Holds every wizard page and all installation logic; pages are addressed by index in
    /// SelectedPageChanged, so reordering Pages.AddRange in InitializeComponent changes which block
    /// runs for which page.
    /// </summary>
    public class InstallationForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Minimum for CheckRAM, compared with GetCurrentMachineRAM's figure, which is rounded to a
        /// multiple of 32 MB; a machine reporting 2040 MB rounds up to 2048 and passes.
        /// </summary>
        private const long REQUIERED_MACHINE_RAM_IN_MEGA_BYTES = 2048; // 2 GIG

        /// <summary>
        /// Per-component disk requirements in megabytes, added to the running total for each
        /// checked component; with all four checked the total is 3993.6 + 1766.4 + 3993.6 + 153.6 =
        /// 9907.2 MB.
        /// </summary>
        private const double REQUIERED_DISK_SPACE_FOR_ENGINE_IN_MBYTES = 3993.6000000000004;
        private const double REQUIERED_DISK_SPACE_FOR_MANAGER_IN_MBYTES = 1766.3999999999999;
        private const double REQUIERED_DISK_SPACE_FOR_AUDIT_IN_MBYTES = 3993.6000000000004;
        private const double REQUIERED_DISK_SPACE_FOR_WEBCLIENT_IN_MBYTES = 153.60000000000002;
        /// <summary>
        /// Original license text from memoEdit1, captured after InitializeComponent loads it from
        /// resources, so the license page can rebuild its text from this base on every visit
        /// instead of appending the folder again.
        /// </summary>
        private readonly string memoLicenseText = "";

        /// <summary>
        /// Resource manager for this form, used to swap the installation-type pictures to their
        /// InitialImage when an option is disabled.
        /// </summary>
        ComponentResourceManager resources = new ComponentResourceManager(typeof(InstallationForm));
        /// <summary>
        /// Collects fix commands queued by TestIIS when WCF or ASPX handlers are missing;
        /// validateBtn_Click runs them all before retesting, which is what the "Try to fix" caption
        /// leads to.
        /// </summary>
        FixesHelper fixHelper = new FixesHelper();
        bool _isAdministrator;
        /// <summary>
        /// Set only by the SQL Server page's ConnectionEstablished event, already escaped by
        /// NormalizeConnectionString; passed to the Manager package alone and masked as ****** in
        /// logs. While empty, the SQL Server page doesn't allow Next when Manager with MSSQL is
        /// selected.
        /// </summary>
        private string _sqlServerConnectionString = string.Empty;
        /// <summary>
        /// Embedded SQL Server configuration control, created before InitializeComponent but added
        /// to wizardPage7 only afterwards in InitializeCustomComponents, because that page doesn't
        /// exist until the designer code has run.
        /// </summary>
        DBConfigurationForm _dbConfigurationForm = null;
        /// <summary>
        /// Running total in MB of the selected components; rebuilt on entry to the details page and
        /// then moved up or down by each check box handler by that component's size.
        /// </summary>
        private double TOTAL_REQUIERED_DISK_SPACE_FOR_INSTALLATION_IN_MBYTES;

        /// <summary>
        /// The call order matters: the logger is set before anything writes to it, the designer
        /// controls exist before the SQL Server control is attached to wizardPage7, and the license
        /// text is read only after the designer fills memoEdit1. Cancel is wired here; Finish, Next
        /// and Prev are wired in the designer.
        /// </summary>
        public InstallationForm(bool isAdministrator)
        {
            _isAdministrator = isAdministrator;
            _dbConfigurationForm = new DBConfigurationForm(new AttachDB(), _isAdministrator,false);
            InitializeComponent();
            InitializeLogger();
            LoadConfiguration();
            InitializeCustomComponents();
            memoLicenseText = memoEdit1.Text;

            this.wizardControl1.CancelClick += wizardControl1_CancelClick;
                        
            // PROGRAMFILES(X86) exists only on 64-bit Windows, so the default is the 32-bit
            // Program Files folder there and the normal Program Files folder on 32-bit systems,
            // with a Belvelio subfolder appended.
            string pf = (Environment.GetEnvironmentVariable("PROGRAMFILES(X86)")  ?? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            folderBrowserDialog1.SelectedPath = pf + @"\Belvelio";
            installationFolder.Text = folderBrowserDialog1.SelectedPath;

            if (_isAdministrator)
            {
                Logger.Write(LogMessageType.INFO, "User is administrator (-a)");
            }
        }

        /// <summary>
        /// Reads ComponentsConfiguration.Instance during construction; StartInstallation later uses
        /// the same singleton's PortalConfig for the keys and XML paths merged into the portal's
        /// web.config.
        /// </summary>
        private void LoadConfiguration()
        {
            ComponentsConfiguration configuration = ComponentsConfiguration.Instance;
            bool portalRelevant = configuration.PortalConfig.relevant;
        }

        /// <summary>
        /// Creates a per-run log under the user's temp folder; Path.GetTempPath ends with a
        /// separator, so plain concatenation gives a valid folder, and the tick count makes each
        /// run's Cx_&lt;ticks&gt;.log name unique.
        /// </summary>
        private void InitializeLogger()
        {
            string LogDir = Path.GetTempPath() + @"Belvelio Installer";
            if (!Directory.Exists(LogDir))
            {
                Directory.CreateDirectory(LogDir);
            }

            Logger.LogFileName = string.Format(LogDir + "\\Cx_{0}.log", DateTime.Now.Ticks);
        }
        
        /// <summary>
        /// Subscribes to the SQL Server control's ConnectionEstablished event and centres the
        /// control in wizardPage7 using the sizes both have at this moment.
        /// </summary>
        private void InitializeCustomComponents()
        {
            _dbConfigurationForm.ConnectionEstablished += new ConnectToDB.ConnectionEstablishedEventHandler(_dbConfigurationForm_ConnectionEstablished);
            this.wizardPage7.Controls.Add(_dbConfigurationForm);

            _dbConfigurationForm.Location = new Point((this.wizardPage7.Width - _dbConfigurationForm.Width) / 2, (this.wizardPage7.Height - _dbConfigurationForm.Height) / 2);
        }

        #region Events

        /// <summary>
        /// The radio buttons are hidden in the designer, so clicking a CD picture is how the user
        /// picks an installation type; checking one radio button unchecks its siblings in the same
        /// group box, and their CheckedChanged handlers update the borders.
        /// </summary>
        private void pocCDImage_Click(object sender, EventArgs e)
        {
            pocRB.Checked = true;
        }

        private void productionCDImage_Click(object sender, EventArgs e)
        {
            productionRB.Checked = true;
        }
        
        private void upgradeCDImage_Click(object sender, EventArgs e)
        {
            upgradeRB.Checked = true;
        }
        
        /// <summary>
        /// Gives the picture a 3D border while its option is checked and removes it when unchecked,
        /// so the bordered picture follows the selected installation type.
        /// </summary>
        private void pocRB_CheckedChanged(object sender, EventArgs e)
        {
            pocCDImage.BorderStyle = (pocRB.Checked ? BorderStyle.Fixed3D : BorderStyle.None);
        }
         
        private void productionRB_CheckedChanged(object sender, EventArgs e)
        {
            productionCDImage.BorderStyle = (productionRB.Checked ? BorderStyle.Fixed3D : BorderStyle.None);
        }
        
        private void upgradeRB_CheckedChanged(object sender, EventArgs e)
        {
            upgradeCDImage.BorderStyle = (upgradeRB.Checked ? BorderStyle.Fixed3D : BorderStyle.None);
        }

        /// <summary>
        /// Resets the dialog and the box to the default Program Files path before showing the
        /// dialog, so cancelling leaves that default in the box rather than whatever was there
        /// before.
        /// </summary>
        private void chooseFolderBtn_Click(object sender, EventArgs e)
        {
            string pf = (Environment.GetEnvironmentVariable("PROGRAMFILES(X86)") ?? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));

            folderBrowserDialog1.SelectedPath = pf + @"\Belvelio";
            installationFolder.Text = folderBrowserDialog1.SelectedPath;

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                installationFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Runs queued fixes first, then the four tests; each test appends its own failure lines to
        /// testResults and sets its indicator, and the indicators then decide whether the page may
        /// go Next.
        /// </summary>
        private void validateBtn_Click(object sender, EventArgs e)
        {
            fixHelper.RunAllFixes();
            testResults.Text = string.Empty;
            // Applies only to new installations with the Web Portal selected on a machine whose
            // name has an underscore, such as BUILD_01. If other components are selected the user
            // can drop the portal and continue; otherwise the process exits with code 1001.
            if (!upgradeRB.Checked && cbWebClient.Checked && CheckForHotfixKB316112Limitation())
            {
                if (cbAudit.Checked || cbEngine.Checked || cbManager.Checked)
                {
                    if (MessageBox.Show("Belvelio Web Portal can not be installed due to Microsoft limitation. server name can't include underscore. See KB316112\n\nClick Yes to continue installation of other components \nClick No to terminate this installation.", "Setup Violation!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                       cbWebClient.Checked = false;
                       // Recomputes the space label and wizardPage1.AllowNext after the portal is
                       // removed from the selection.
                       installationFolder_EditValueChanged(null, null);
                    }
                    else
                    {
                       Environment.Exit(1001);
                    }
                }
                else
                {
                    MessageBox.Show("Belvelio Web Portal can not be installed due to Microsoft limitation. server name can't include underscore. See KB316112\n\nInstallation will now exit.", "Setup Violation!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Environment.Exit(1001);
                }
                
            }

            bool PassFramework = TestFramework();
            bool PassIIS = TestIIS();
            bool PassLocalHost = TestLocalHost();
            bool PassRAM = CheckRAM();
            


            // The success text and caption change only when all four tests pass; "Try to fix"
            // appears only for .NET or IIS failures, and a RAM or localhost failure alone leaves
            // the caption as it was.
            if (PassFramework && PassIIS != false && PassRAM != false && PassLocalHost != false)
            {
                testResults.Text = "All tests completed successfully.";
                validateBtn.Text = "Recheck Validation";
            }
            else if (!PassFramework || !PassIIS)
            {
                validateBtn.Text = "Try to fix";
            }
            // Index 1 is the failure state TestFramework and TestIIS set; indicators 4 and 5 get
            // only 2 or 3 from CheckRAM and TestLocalHost, so in practice only .NET or IIS
            // failures disable Next here.
            if (stateIndicatorComponent1.StateIndex == 1 || stateIndicatorComponent3.StateIndex == 1 || stateIndicatorComponent4.StateIndex == 1 || stateIndicatorComponent5.StateIndex==1)
            {
                wizardControl1.SelectedPage.AllowNext = false;
            }
            else
            {
                wizardControl1.SelectedPage.AllowNext = true;
            }
        }

        /// <summary>
        /// Returns true only when the Web Portal box is checked and the machine name contains an
        /// underscore; with the portal unchecked it returns false without reading the name.
        /// </summary>
        private bool CheckForHotfixKB316112Limitation()
        {
            bool limit = false;
            if (cbWebClient.Checked)
            {
                limit = Environment.MachineName.Contains("_");
            }

            return limit;
        }

        /// <summary>
        /// Queries WMI Win32_QuickFixEngineering and returns true on the first HotFixID equal to
        /// kb316112, ignoring case; a WMI error is logged and the result stays false.
        /// </summary>
        private bool isHotfixKB316112Installed()
        {
            bool isInstalled = false;
            try
            {
                System.Management.ManagementObjectSearcher wmiSearcher = new System.Management.ManagementObjectSearcher("SELECT HotFixID FROM Win32_QuickFixEngineering");
                System.Management.ManagementObjectCollection wmiCollection = wmiSearcher.Get();
                string kb316112 = "KB316112";
                foreach (System.Management.ManagementObject wmiObject in wmiCollection)
                {
                    Console.WriteLine(wmiObject["HotFixID"].ToString());
                    if (kb316112.Equals(wmiObject["HotFixID"].ToString(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        isInstalled = true;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
            }
            Logger.Write(LogMessageType.INFO, "isHotfixKB316112Installed = " + isInstalled);
            return isInstalled;
        }

        private bool TestLocalHost()
        {
            bool ResultPass = false;
            int IndicatorResultPass = 2;
            try
            {
                System.Net.IPAddress[] ipAddresses = System.Net.Dns.GetHostAddresses("localhost");
                foreach (System.Net.IPAddress ip in ipAddresses)
                {
                    if ("127.0.0.1".Equals(ip.ToString().Trim()))
                    {
                        ResultPass = true;
                        IndicatorResultPass = 3;
                        break;
                    }
                }
            }
            catch
            {
            }

            if (!ResultPass)
            {
                IndicatorResultPass = 2;
                this.testResults.Text += "Local Host ip check failed, expected: 127.0.0.1 ." + Environment.NewLine;
                Logger.Write(LogMessageType.INFO, "Local Host ip check failed, expected: 127.0.0.1 .");
            }

            stateIndicatorComponent5.StateIndex = IndicatorResultPass;

            Logger.Write(LogMessageType.INFO, "TestLocalHost = " + ResultPass);
            return ResultPass;
        }

        /// <summary>
        /// Compares the rounded figure from GetCurrentMachineRAM with the 2048 MB minimum; 1536 MB
        /// would add "RAM Required: 2048MB, found: 1536MB". A newline goes first only if earlier
        /// tests already wrote text, and a WMI error gives its own message; both failures set
        /// indicator 4 to 2.
        /// </summary>
        private bool CheckRAM()
        {
            bool ResultPass = false;
            int IndicatorResultPass = 2;
            try
            {
                int ram = GetCurrentMachineRAM();
                if (ram >= REQUIERED_MACHINE_RAM_IN_MEGA_BYTES)
                {
                     ResultPass = true;
                      IndicatorResultPass = 3;
                }
                else
                {
                    IndicatorResultPass = 2;
                    
                    if (!string.IsNullOrEmpty(this.testResults.Text))
                    {
                        this.testResults.Text += Environment.NewLine;
                    }
                    this.testResults.Text += string.Format("RAM Required: {0}MB, found: {1}MB", REQUIERED_MACHINE_RAM_IN_MEGA_BYTES, ram);

                }
                
                
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message); 
                
                IndicatorResultPass = 2;

                if (!string.IsNullOrEmpty(this.testResults.Text))
                {
                    this.testResults.Text += Environment.NewLine;
                }
                this.testResults.Text += string.Format("Error while checking RAM, Required RAM: {0}", REQUIERED_MACHINE_RAM_IN_MEGA_BYTES);
            }

            stateIndicatorComponent4.StateIndex = IndicatorResultPass;

            Logger.Write(LogMessageType.INFO, "CheckRAM = "+ ResultPass);
            return ResultPass;
        }

        /// <summary>
        /// Stores the escaped connection string for the Manager package and enables Next on the SQL
        /// Server page only when the string received is non-empty.
        /// </summary>
        void _dbConfigurationForm_ConnectionEstablished(object sender, SqlEventArgs e)
        {
            _sqlServerConnectionString = NormalizeConnectionString(e.ConnectionString);
            wizardPage7.AllowNext = !string.IsNullOrEmpty(e.ConnectionString);
        }

        /// <summary>
        /// Escapes double quotes for the quoted SQLSERVERCONNECTIONSTRING argument RunInstallation
        /// builds: each " becomes \"" so Password="a" turns into Password=\""a\"".
        /// </summary>
        private string NormalizeConnectionString(string conString)
        {
            return conString.Replace("\"", "\\\"\"");
        }

        /// <summary>
        /// dotnetPass is 1 when the .NET 3.5 setup key is missing, 2 when it exists but SP is
        /// absent or below 1, and 3 when SP is 1 or more. Both failures show indicator index 1 with
        /// different messages, and only 3 returns true.
        /// </summary>
        private bool TestFramework()
        {
            int dotnetPass = 1;
            try
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\NET Framework Setup\NDP\v3.5");
                if (key != null)
                {
                    object k = key.GetValue("SP");
                    // The cast assumes a DWORD value; any other type throws InvalidCastException,
                    // which the catch logs while dotnetPass is still 1, so it is reported as
                    // missing .NET 3.5.
                    if ((k != null) && ((int)k >= 1)) 
                    {
                        dotnetPass = 3;
                    }
                    else
                    {
                        dotnetPass = 2;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message); 
            }

            stateIndicatorComponent1.StateIndex = dotnetPass;
            if (dotnetPass == 2)
            {
                stateIndicatorComponent1.StateIndex = 1;
                this.testResults.Text += " * Missing SP 1 for .Net 3.5" + Environment.NewLine;
            }
            if (dotnetPass == 1)
            {
                this.testResults.Text += " * Missing .Net 3.5 with SP 1" + Environment.NewLine;
            }


            return (dotnetPass == 3);
        }

        /// <summary>
        /// Uses the same 1, 2, 3 scale: 3 passes, 2 means IIS exists but a feature check failed, 1
        /// means no usable IIS. With UltiDev selected no checks run and the result is 3. Version 5
        /// or later starts at 3; the compatibility probe and, from version 7, the WCF, static
        /// content and ASPX checks can each lower it to 2. Versions below 5, or an exception from
        /// GetIisVersion, leave 1.
        /// </summary>
        private bool TestIIS()
        {
            int webserverPass = 1;
            // The flags start true so that checks which never run, such as the version 7 checks on
            // IIS 6, add no failure lines below.
            bool wcfConfig = true;
            bool staticContentConfig = true;
            bool competabilityMode60 = true;
            bool aspxConfig = true;

            if (webServerRadioGroup.SelectedIndex > 0)
            {
                try
                {
                    Version iisVersion = IISManager.GetIisVersion();
                    Logger.Write(LogMessageType.INFO, "IIS Version="+ iisVersion);

                    if (iisVersion.Major >= 5)
                    {
                        webserverPass = 3;

                        #region competability mode 6.0 test
                        try
                        {
                            // temp dir under startup dir
                            string startupPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);

                            // Creating and deleting a throwaway virtual directory is the
                            // compatibility probe: success leaves the result at 3, any exception
                            // lowers it to 2 and reports the IIS 6 management compatibility
                            // feature as missing.
                            IISManager.CreateVirtualDirectory(startupPath, "TestDirectory");
                            IISManager.DeleteVirtualDirectory(startupPath, "TestDirectory");
                            competabilityMode60 = true;
                            Logger.Write(LogMessageType.INFO, "Competability mode is configured");
                        }
                        catch (Exception e)
                        {
                            Logger.Write(LogMessageType.ERROR, "Competability mode doesn't configured, error:" + e.Message);
                            webserverPass = 2;
                            competabilityMode60 = false;
                        }
                        #endregion

                        if (iisVersion.Major >= 7)
                        {
                            #region wcf test
                            try
                            {
                                wcfConfig = IISManager.IsWCFEnabled();
                                Logger.Write(LogMessageType.INFO, "WCF Enabled="+ wcfConfig);
                                if (!wcfConfig)
                                {
                                    webserverPass = 2;
                                }
                            }
                            catch (Exception e)
                            {
                                Logger.Write(LogMessageType.ERROR, e.Message); 
                                wcfConfig = false;
                                webserverPass = 2;
                            }
                            #endregion

                            #region static content test
                            try
                            {
                                staticContentConfig = IISManager.IsStaticContentEnabled();
                                Logger.Write(LogMessageType.INFO, "Static Content Enable=" + staticContentConfig);
                                if (!staticContentConfig)
                                {
                                    webserverPass = 2;
                                }
                            }
                            catch (Exception e)
                            {
                                Logger.Write(LogMessageType.ERROR, e.Message); 
                                staticContentConfig = false;
                                webserverPass = 2;
                            }
                            #endregion

                            #region Aspx Enabled
                            try
                            {
                                aspxConfig = IISManager.IsASPXEnabled();
                                Logger.Write(LogMessageType.INFO, "Aspx Enabled=" + aspxConfig);
                                if (!aspxConfig)
                                {
                                    webserverPass = 2;
                                }
                            }
                            catch (Exception e)
                            {
                                Logger.Write(LogMessageType.ERROR, e.Message); 
                               
                                aspxConfig = false;
                                webserverPass = 2;
                            }
                            #endregion
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Write(LogMessageType.ERROR, e.Message); 
                }
            }
            else
            {
                webserverPass = 3;
            }

            // Result 1 keeps index 1, reports IIS as missing and blocks Next at once; result 2 is
            // also shown as index 1, lists each failed feature, and queues WCFNotSet or ASPREG
            // fixes for the next validateBtn_Click. Static content and compatibility failures are
            // reported but queue no fix.
            stateIndicatorComponent3.StateIndex = webserverPass;
            if (webserverPass == 1)
            {
                this.testResults.Text += " * IIS is not installed" + Environment.NewLine;
                wizardControl1.SelectedPage.AllowNext = false;
            }
            if (webserverPass == 2)
            {
                stateIndicatorComponent3.StateIndex = 1;
                if (!competabilityMode60)
                {
                    this.testResults.Text += " * IIS 6 Management Compatibility not installed" + Environment.NewLine;
                }
                if (!wcfConfig)
                {
                    this.testResults.Text += " * WCF is not defined in IIS" + Environment.NewLine;
                    fixHelper.AddFixCommand(FixType.WCFNotSet);

                }
                if (!staticContentConfig)
                {
                    this.testResults.Text += " * StaticFile handler is not defined in IIS" + Environment.NewLine;

                }
                if (!aspxConfig)
                {
                    this.testResults.Text += " * IIS Aspx Handlers not installed" + Environment.NewLine;
                    fixHelper.AddFixCommand(FixType.ASPREG);

                }
                
            }

            return (webserverPass == 3);
        }

        /// <summary>
        /// Runs StartInstallation on a separate thread and polls every 250 ms, calling
        /// Application.DoEvents so the progress bars repaint while this method still blocks its
        /// caller; the install page relies on that blocking to move on only after installation
        /// ends.
        /// </summary>
        private void installBtn_Click(object sender, EventArgs e)
        {
            try
            {
                Thread t = new Thread(StartInstallation);
                t.Start();
                while (t.IsAlive)
                {
                    Thread.Sleep(250);
                    Application.DoEvents();
                }
            }
            catch (Exception exc)
            {
                Logger.Write(LogMessageType.ERROR, exc.Message); 
            }
        }

        #endregion

        /// <summary>
        /// Installs in a fixed order: UltiDev if needed, Engine, Manager, Web Portal, Audit, each
        /// skipped when unchecked. Radio index 0 means VistaDB and UltiDev, index 1 means MSSQL and
        /// IIS. No step ends the sequence: failures are logged or shown by RunInstallation, and
        /// later components still run.
        /// </summary>
        public void StartInstallation()
        {
            bool useVistaDB = dbRadioGroup.SelectedIndex == 0 ? true : false;
            bool useLightWeb = webServerRadioGroup.SelectedIndex == 0 ? true : false;
            bool isUltidevInstalled = false;
            try
            {
                // A missing or unreadable UltiDev service counts as not installed, which adds the
                // UltiDev package to the steps and to the progress count.
                isUltidevInstalled = ServiceManager.IsServiceInstalled("UltiDev Web Server Pro");
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
                isUltidevInstalled = false;
            }

            // The Logs folder has to exist before the packages are told to write their /L*v logs
            // into it.
            ApplicationHelper.PrepareFolder(installationFolder.Text + @"\Logs");


            // Each executed step advances the bar by this share; CalculateProgressStep shows how
            // the share is divided.
            int increment = CalculateProgressStep(useLightWeb, isUltidevInstalled);
            this.UpdateProgress(0);

            try
            {
                marqueeProgressBar.Properties.Stopped = false;
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
            }

            // The UltiDev package runs a second time only when the first run returns 10 or more,
            // which includes the 100 RunExternalInstallation returns when it can't read an exit
            // code; the second result isn't checked.
            if (useLightWeb && !isUltidevInstalled)
            {
                installationProgress.Position += increment;
                int exitCode = RunExternalInstallation(".\\Manager\\UltiDev Web Server Pro\\UltiDev.WebServer.msi");
                if (exitCode >= 10)
                {
                    RunExternalInstallation(".\\Manager\\UltiDev Web Server Pro\\UltiDev.WebServer.msi");
                }
            }

            // The web server and the engine service are stopped before the Engine package runs and
            // started again afterwards; the license importer is added only if the registry then
            // lists the Engine as installed. The logged values mirror the RunInstallation
            // arguments.
            if (cbEngine.Checked)
            {
                StopWebService();
                
                this.StopWinService("CxScanEngine");

                this.UpdateProgress(increment);
                Logger.Write(LogMessageType.INFO, string.Format("run installation: installationFile: {0}, targetDir: {1}, Log: {2}, VistaDb: {3}, lightIIS: {4}, sqlConString: {5}",
                    ".\\Engine\\Enterprise_Server_Setup.msi", this.installationFolder.Text + @"\Belvelio Engine Server", this.installationFolder.Text + @"\Logs\Belvelio_Engine_Setup.txt", useVistaDB, useLightWeb, string.Empty));
                this.RunInstallation(".\\Engine\\Enterprise_Server_Setup.msi", this.installationFolder.Text + @"\Belvelio Engine Server",this.installationFolder.Text + @"\Logs\Belvelio_Engine_Setup.txt" , useVistaDB, useLightWeb,string.Empty );
                InstallLicenseImporter(this.installationFolder.Text + @"\Belvelio Engine Server", "Belvelio Engine Server");                
                StartWebService();
                this.StartWinService("CxScanEngine");
            }
            // Follows the same stop, install, import, start sequence; Manager is the only package
            // given the SQL Server connection string, which the log line masks.
            if (cbManager.Checked)
            {
                StopWebService();

                this.StopWinService("CxScanManager");

                this.UpdateProgress(increment);
                Logger.Write(LogMessageType.INFO, string.Format("run installation: installationFile: {0}, targetDir: {1}, Log: {2}, VistaDb: {3}, lightIIS: {4}, sqlConString: {5}",
                        ".\\Manager\\Belvelio_Manager_Server.msi", this.installationFolder.Text + @"\Belvelio Application Server", this.installationFolder.Text + @"\Logs\Belvelio_Manager_Setup.txt", useVistaDB, useLightWeb, string.IsNullOrEmpty(_sqlServerConnectionString) ? string.Empty : "******"));
                
                this.RunInstallation(".\\Manager\\Belvelio_Manager_Server.msi", this.installationFolder.Text + @"\Belvelio Application Server", this.installationFolder.Text + @"\Logs\Belvelio_Manager_Setup.txt", useVistaDB, useLightWeb,_sqlServerConnectionString);
                InstallLicenseImporter(this.installationFolder.Text + @"\Belvelio Application Server", "Belvelio Application Server");
                StartWebService();
                this.StartWinService("CxScanManager");
            }

            // The folder text is prepended to a Combine whose second part starts with a backslash.
            // Combine then returns that rooted part alone, so the result is folder +
            // "\BelvelioWebPortal\web\web.config".
            string webConfigDirectory = this.installationFolder.Text + System.IO.Path.Combine(this.installationFolder.Text, @"\BelvelioWebPortal\web\web.config");
            // Backup path for the existing portal web.config, formed the same way under
            // PreInstallCfg with the current tick count appended, so each run writes a new backup
            // file.
            string postInstallationXMLPath = this.installationFolder.Text + System.IO.Path.Combine(this.installationFolder.Text, @"\PreInstallCfg\web.config_" + DateTime.Now.Ticks);
            // The existing web.config is copied to the backup path before the portal package runs;
            // a copy error is logged and installation goes on, and the merge step further down
            // then finds no backup and only logs a warning.
            if (cbWebClient.Checked)
            {
                StopWebService();
               
                //backup web.config in PreInstallCfg folder
                try
                {
                    if (File.Exists(webConfigDirectory))
                    {
                        Logger.Write(LogMessageType.INFO, string.Format("Backup Portal web.config: {0} to: {1} ", webConfigDirectory, postInstallationXMLPath));
                        FileInfo postInstallationInfo = new FileInfo(postInstallationXMLPath);
                        if (!postInstallationInfo.Directory.Exists)
                        {
                            Directory.CreateDirectory(postInstallationInfo.Directory.FullName);
                        }
                        File.Copy(webConfigDirectory, postInstallationXMLPath);
                    }
                }
                catch (Exception e)
                {
                    Logger.Write(LogMessageType.ERROR, e.Message);
                }


                this.UpdateProgress(increment);
                Logger.Write(LogMessageType.INFO, string.Format("run installation: installationFile: {0}, targetDir: {1}, Log: {2}, VistaDb: {3}, lightIIS: {4}, sqlConString: {5}",
                    ".\\WebClient\\CxWebPortal.msi", this.installationFolder.Text + @"\BelvelioWebPortal", this.installationFolder.Text + @"\Logs\Belvelio_WebPortal_Setup.txt", useVistaDB, useLightWeb,string.Empty));
                this.RunInstallation(".\\WebClient\\CxWebPortal.msi", this.installationFolder.Text + @"\BelvelioWebPortal", this.installationFolder.Text + @"\Logs\Belvelio_WebPortal_Setup.txt", useVistaDB, useLightWeb, string.Empty);
                StartWebService();

                try
                {
                    // Sends an asynchronous request to the local login page with an empty
                    // callback; the response is never read and any failure is ignored, so
                    // installation doesn't wait for it.
                    System.Net.WebRequest WebRequest = System.Net.WebRequest.Create("http://127.0.0.1/CxWebClient/login.aspx");
                    WebRequest.BeginGetResponse(delegate(IAsyncResult asyncResult)
                    {

                    }, WebRequest);
                }
                catch
                {
                }
            }

            if (cbAudit.Checked)
            {
                
                this.UpdateProgress(increment);
                Logger.Write(LogMessageType.INFO, string.Format("run installation: installationFile: {0}, targetDir: {1}, Log: {2}, VistaDb: {3}, lightIIS: {4}, sqlConString: {5}",
                    ".\\CxAudit\\CxAuditSetup.msi", this.installationFolder.Text + @"\Belvelio Audit", this.installationFolder.Text + @"\Logs\Belvelio_Audit_Setup.txt", useVistaDB, useLightWeb, string.Empty));
                this.RunInstallation(".\\CxAudit\\CxAuditSetup.msi", this.installationFolder.Text + @"\Belvelio Audit", this.installationFolder.Text + @"\Logs\Belvelio_Audit_Setup.txt", useVistaDB, useLightWeb,string.Empty);
                InstallLicenseImporter(this.installationFolder.Text + @"\Belvelio Audit", "Belvelio Audit");
            }

            // After every package has run, settings from the backup are merged into the newly
            // installed web.config using PortalConfig's app setting keys and XML paths; this
            // happens only when the registry lists the portal and both files exist.
            if (cbWebClient.Checked && RegistryHelper.IsAppInstalled("Belvelio Web Portal"))
            {
                if (File.Exists(webConfigDirectory) && File.Exists(postInstallationXMLPath))
                {
                    ConfigurationHelper.updateConfigurationFile(webConfigDirectory, postInstallationXMLPath, ComponentsConfiguration.Instance.PortalConfig.appSettingKeys, ComponentsConfiguration.Instance.PortalConfig.configXmlPaths);
                }
                else
                {
                    Logger.Write(LogMessageType.WARNING, string.Format("Configuration error: Files not found {0} and {1}", webConfigDirectory, postInstallationXMLPath));
                }
            }
            
            // With UltiDev chosen, both UltiDev services are restarted after all packages; each
            // restart has its own try, so a failure of the first doesn't skip the second.
            if (useLightWeb)
            {
                try
                {
                    RestartWinService("UltiDev Web Server internal low-privilege utilities");
                }
                catch(Exception e)
                {
                    Logger.Write(LogMessageType.ERROR, e.Message); 
                }

                try
                {
                    RestartWinService("UltiDev Web Server Pro");
                }
                catch (Exception e)
                {
                    Logger.Write(LogMessageType.ERROR, e.Message); 
                }
            }
            try
            {
                marqueeProgressBar.Properties.Stopped = true;
                // The DB and WEB registry values record 0 for VistaDB or UltiDev and 1 for MSSQL
                // or IIS, and are written only when ApplicationHelper reports at least one server
                // component installed.
                if (ApplicationHelper.IsAnyServerInstalled())
                {

                    int dbValue = useVistaDB ? 0 : 1;
                    RegistryHelper.Write(@"Belvelio\Installation", "DB", dbValue);

                    int webValue = useLightWeb ? 0 : 1;
                    RegistryHelper.Write(@"Belvelio\Installation", "WEB", webValue);
                }
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message); 
            }

        }

        /// <summary>
        /// Acts only when the registry lists applicationName. Copies the importer executable and
        /// its library into targetDir, overwriting older copies, then adds a Start menu shortcut;
        /// no menu folder logs a warning and skips the shortcut, and any copy or shortcut error is
        /// logged as a warning without stopping installation.
        /// </summary>
        private void InstallLicenseImporter(string targetDir, string applicationName)
        {
            bool isAppInstalled = RegistryHelper.IsAppInstalled(applicationName);
            
            if (isAppInstalled)
            {
                try
                {
                    File.Copy(@".\LicenseImporter\CxLicenseImporter.exe", Path.Combine(targetDir, "CxLicenseImporter.exe"), true);
                    File.Copy(@".\LicenseImporter\CxLicenseManageLib.dll", Path.Combine(targetDir, "CxLicenseManageLib.dll"), true);
                    string belvelioProgramsFolder = getBelvelioMenuFolder();
                    if (string.IsNullOrEmpty(belvelioProgramsFolder))
                    {
                        Logger.Write(LogMessageType.WARNING, "Could not create shortcut to License Importer");
                        return;
                    }
                    CreateShortcutToLicenseImporter(belvelioProgramsFolder, Path.Combine(targetDir, "CxLicenseImporter.exe"));
                }
                catch (Exception e)
                {
                    Logger.Write(LogMessageType.WARNING, "Lordavio License Importer installation failed");
                    Logger.Write(LogMessageType.WARNING, e.Message);
                }
            }

        }

        /// <summary>
        /// Creates CxLicenseImporter.exe.lnk in shortcutLocation through the Windows Script Host
        /// COM object and does nothing if that file already exists. The icon path is built from the
        /// current directory, so it depends on the installer's working directory; errors are logged
        /// and rethrown to InstallLicenseImporter.
        /// </summary>
        private void CreateShortcutToLicenseImporter(string shortcutLocation, string exeFileName)
        {
            try {
                string shortcutName = Path.Combine(shortcutLocation, "CxLicenseImporter.exe.lnk");
                if (File.Exists(shortcutName))
                {
                    Logger.Write(LogMessageType.INFO, "Belvelio License Importer shortcut already exists.");
                    return;
                }
                
                IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShellClass();
                IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)
                    shell.CreateShortcut(shortcutName);
                shortcut.TargetPath = exeFileName;
                shortcut.Description = "Launch Belvelio License Importer";
                shortcut.IconLocation = System.Environment.CurrentDirectory + @"\LicenseImporter\BelvelioLogo32x32.ico";
                shortcut.Save();
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.WARNING, "Creating Lordavio License Importer failed");
                throw e;
            }
            
        }

        /// <summary>
        /// Looks first for the XP layout, where common application data sits one level below All
        /// Users so \..\Start Menu reaches the shared menu, then for the Vista and later layout
        /// under ProgramData\Microsoft\Windows. DirectoryInfo.FullName resolves the "..", and null
        /// means neither Belvelio folder exists.
        /// </summary>
        private string getBelvelioMenuFolder()
        {
            string win7 = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string winXP = win7 + @"\..\Start Menu\Programs\Belvelio";
            string winVista = win7 + @"\Microsoft\Windows\Start Menu\Programs\Belvelio";
            DirectoryInfo xpMenuFolder = new DirectoryInfo(winXP);
            DirectoryInfo vistaMenuFolder = new DirectoryInfo(winVista);
            
            if (xpMenuFolder.Exists)
            {
                return xpMenuFolder.FullName;
            }
            else if (vistaMenuFolder.Exists)
            {
                return vistaMenuFolder.FullName;
            }
            return null;
        }




        /// <summary>
        /// Adds value to the bar's Position; from the worker thread the call is queued to the UI
        /// thread with BeginInvoke and returns at once, so the bar may update a moment after the
        /// step starts. A value of 0 changes nothing.
        /// </summary>
        private void UpdateProgress(int value)
        {
            if (installationProgress.InvokeRequired)
            {
                installationProgress.BeginInvoke(new MethodInvoker(delegate { this.UpdateProgress(value); }));
            }
            else
            {
                
                this.installationProgress.Position += value;
            }
        }

        /// <summary>
        /// Stops the service if running and waits up to 30 seconds, then starts it and waits up to
        /// 30 seconds for Running. A failed stop is logged and the start is still tried; a start
        /// timeout or an unknown service name is caught by the outer handler and logged.
        /// </summary>
        private void RestartWinService(string ServiceName)
        {
            try
            {
                ServiceController sc = new ServiceController(ServiceName);

                if (sc.Status == ServiceControllerStatus.Running)
                {
                    try
                    {
                        sc.Stop();
                        sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                    }
                    catch (Exception e)
                    {
                        Logger.Write(LogMessageType.ERROR, e.Message); 
                    }
                }
                sc.Start();
                sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));

            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message); 
            }
        }

        /// <summary>
        /// Only logs a warning when ServiceManager reports the service absent; otherwise requests a
        /// stop, waits up to 30 seconds, and logs any error so installation continues.
        /// </summary>
        private void StopWinService(string ServiceName)
        {
            try
            {
                if (ServiceManager.IsServiceInstalled(ServiceName))
                {
                    ServiceController sc = new ServiceController(ServiceName);


                    if (sc.Status != ServiceControllerStatus.StartPending || sc.Status != ServiceControllerStatus.Stopped)
                    {
                        try
                        {
                            sc.Stop();
                            sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                        }
                        catch (Exception e)
                        {
                            Logger.Write(LogMessageType.ERROR, e.Message);
                        }
                    }
                }
                else
                {
                    Logger.Write(LogMessageType.WARNING, "Service was not found: " + ServiceName);
                }                
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
            }
        }

        /// <summary>
        /// Starts the service only when it is fully Stopped, so a running or pending service is
        /// left alone; waits up to 30 seconds and logs errors rather than throwing.
        /// </summary>
        private void StartWinService(string ServiceName)
        {
            try
            {
                if (ServiceManager.IsServiceInstalled(ServiceName))
                {
                    ServiceController sc = new ServiceController(ServiceName);

       
                    if (sc.Status == ServiceControllerStatus.Stopped)
                    {
                        try
                        {
                            sc.Start();
                            sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                        }
                        catch (Exception e)
                        {
                            Logger.Write(LogMessageType.ERROR, e.Message);
                        }
                    }
                }
                else
                {
                    Logger.Write(LogMessageType.WARNING, "Service was not found: " +ServiceName);
                }
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
            }
        }

        /// <summary>
        /// Stops the web server for the current radio choice: IISADMIN for IIS, or both UltiDev
        /// services for UltiDev. StartWebService mirrors it, and StartInstallation calls the pair
        /// around each server package.
        /// </summary>
        private void StopWebService()
        {
            try
            {
                bool useLightWeb = webServerRadioGroup.SelectedIndex == 0 ? true : false;
                
                
                if (!useLightWeb)
                {
                    if (ServiceManager.IsServiceInstalled("IISADMIN"))
                    {
                        StopWinService("IISADMIN");
                    }
                }
                else
                {
                    if (ServiceManager.IsServiceInstalled("UltiDev Web Server internal low-privilege utilities"))
                    {
                        StopWinService("UltiDev Web Server internal low-privilege utilities");
                    }

                    if (ServiceManager.IsServiceInstalled("UltiDev Web Server Pro"))
                    {
                        StopWinService("UltiDev Web Server Pro");
                    }
                }
                
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
            }
        }

        private void StartWebService()
        {
            try
            {
                bool useLightWeb = webServerRadioGroup.SelectedIndex == 0 ? true : false;
                
                
                if (!useLightWeb)
                {
                    if (ServiceManager.IsServiceInstalled("IISADMIN"))
                    {
                        StartWinService("IISADMIN");
                    }
                }
                else
                {
                    if (ServiceManager.IsServiceInstalled("UltiDev Web Server internal low-privilege utilities"))
                    {
                        StartWinService("UltiDev Web Server internal low-privilege utilities");
                    }

                    if (ServiceManager.IsServiceInstalled("UltiDev Web Server Pro"))
                    {
                        StartWinService("UltiDev Web Server Pro");
                    }
                }

            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
            }
        }

        /// <summary>
        /// Counts the steps StartInstallation will take and returns each one's share of 100 by
        /// integer division: three steps give 33, so the bar ends at 99, and five give 20. With no
        /// steps it returns 100 so nothing divides by zero.
        /// </summary>
        private int CalculateProgressStep(bool useLightIIS, bool isLightIISInstalled)
        {
            int actions = 0;
            if (useLightIIS && !isLightIISInstalled)
            {
                actions++;
            }
            if (cbEngine.Checked)
            {
                actions++;
            }
            if (cbManager.Checked)
            {
                actions++; 
            }
            if (cbWebClient.Checked)
            {
                actions++;
            }
            if (cbAudit.Checked)
            {
                actions++;
            }
            if (actions == 0)
            {
                return 100;
            }
            return 100 / actions;
        }

        /// <summary>
        /// Runs a package quietly with /q and waits up to 600000 ms, ten minutes. If the process
        /// can't start, or is still running when the wait ends so reading ExitCode throws, the
        /// error is logged and 100 is returned.
        /// </summary>
        private int RunExternalInstallation(string installationFile)
        {
            int exitCode = 100;
            Process p = null;

            try
            {

                p = Process.Start(new ProcessStartInfo(installationFile)
               {
                   WindowStyle = ProcessWindowStyle.Minimized,
                   Arguments = " /q"
               });
                p.WaitForExit(600000);
                exitCode = p.ExitCode;
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
            }
            finally
            {
                if (p != null)
                {
                    p.Close();
                }
            }
            return exitCode;
        }

        /// <summary>
        /// Starts the package through its file association with a verbose log, basic UI and the
        /// properties the packages read. An Engine install into C:\X with VistaDB and UltiDev
        /// passes: /L*v "C:\X\Logs\Belvelio_Engine_Setup.txt" /qb TARGETDIR="C:\X\Belvelio Engine
        /// Server" USEVISTADB="True" SQLSERVERCONNECTIONSTRING="" LIGHTWEB=TRUE. Package paths are
        /// relative, so they resolve against the working directory.
        /// </summary>
        private void RunInstallation(string installationFile, string installationRoot, string logFile, bool useVistaDB, bool useLightIIS,string sqlServerConnectionString)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(installationFile);
                info.WindowStyle = ProcessWindowStyle.Minimized;
                string lightIis = useLightIIS ? "LIGHTWEB=TRUE" : "";
                // The log switch is left out when logFile is blank, and bool.ToString gives True
                // or False for USEVISTADB.
                string log = logFile.Trim() != string.Empty ? " /L*v \"" + logFile + "\"" : "";
                info.Arguments = log + " /qb TARGETDIR=\"" + installationRoot + "\" USEVISTADB=\"" + useVistaDB.ToString() + "\" SQLSERVERCONNECTIONSTRING=\"" + sqlServerConnectionString + "\" " + lightIis;
                string loggedConnectionString = string.IsNullOrEmpty(sqlServerConnectionString) ? string.Empty : "******";
                
                Logger.Write(LogMessageType.INFO, "Running: " + installationFile + " " + log + " /qb TARGETDIR=\"" + installationRoot + "\" USEVISTADB=\"" + useVistaDB.ToString() + "\" SQLSERVERCONNECTIONSTRING=\"" + loggedConnectionString + "\" " + lightIis);

                // Waits up to 900000 ms, fifteen minutes, without reading the exit code; only an
                // exception here leads to the error message box.
                Process p = Process.Start(info);
                p.WaitForExit(900000);
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, string.Format("run installation failed: installation file: {0}, Error: {1}", installationFile, e.Message));
                MessageBox.Show("Failed to install " + installationFile, "Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens url in Internet Explorer; a failure to start it is only logged.
        /// </summary>
        private void OpenBrowser(string url)
        {
            try
            {
                Process.Start("IExplore.exe", url);
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
            }
        }

        /// <summary>
        /// Suppresses every key so the control behaves as read-only; the designer attaches it to
        /// testResults, summaryEdit and memoEdit1.
        /// </summary>
        private void summaryEdit_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Suppresses all keys except Ctrl+C, so the hardware ID can be copied but not edited.
        /// </summary>
        private void hIDTxt_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Control || e.KeyCode != Keys.C)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Cancel and Finish both end the application through Application.Exit.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }

        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Acts on the page just shown; indices follow Pages.AddRange: 1 installation type, 2
        /// details, 3 SQL Server, 4 prerequisites, 5 summary, 6 installation, 7 license activation.
        /// Each block recomputes its page on every visit, forward or back.
        /// </summary>
        private void wizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            if (wizardControl1.SelectedPageIndex == 1) 
            {
                // When ApplicationHelper reports anything installed, only upgrade stays usable and
                // the other two options show their InitialImage; on a clean machine poc and
                // production are enabled and upgrade is disabled.
                if (ApplicationHelper.IsAnythingInstalled())
                {
                    upgradeRB.Checked = true;
                    pocRB.Enabled=false;
                    pocCDImage.Enabled=false;
                    pocCDImage.Image=(System.Drawing.Image)resources.GetObject("pocCDImage.InitialImage");
                    productionRB.Enabled=false;
                    productionCDImage.Enabled=false;
                    productionCDImage.Image=(System.Drawing.Image)resources.GetObject("productionCDImage.InitialImage");
                   
                }
                else 
                {
                    pocRB.Enabled=true;
                    pocCDImage.Enabled = true;
                    pocCDImage.Image = global::EntInstallation.Properties.Resources.cd_poc;
                    productionRB.Enabled = true;
                    productionCDImage.Enabled = true;
                    productionCDImage.Image = global::EntInstallation.Properties.Resources.cd_production;
                    upgradeRB.Enabled = false;
                    upgradeCDImage.Enabled=false;
                    upgradeCDImage.Image=(System.Drawing.Image)resources.GetObject("upgradeCDImage.InitialImage");
                 
                }
                
            }
            if ( wizardControl1.SelectedPageIndex == 2)
            {
                // An installed server's folder is reused and locked; an empty string from
                // GetInstallationFolder leaves both the text and the enabled state as they were.
                if (ApplicationHelper.IsAnyServerInstalled())
                {
                    string installationFolder = ApplicationHelper.GetInstallationFolder();
                    if (installationFolder != string.Empty)
                    {
                        this.installationFolder.Text = installationFolder;
                        this.installationFolder.Enabled = false;
                        this.chooseFolderBtn.Enabled = false;
                    } 
                }
                else
                {
                    this.installationFolder.Enabled = true;
                    this.chooseFolderBtn.Enabled = true;
                }

                // The total is rebuilt from the checked boxes on each visit; when the upgrade
                // branch below changes boxes, their CheckedChanged handlers adjust this fresh
                // total.
                TOTAL_REQUIERED_DISK_SPACE_FOR_INSTALLATION_IN_MBYTES = 0;
                this.TOTAL_REQUIERED_DISK_SPACE_FOR_INSTALLATION_IN_MBYTES += cbEngine.Checked ? REQUIERED_DISK_SPACE_FOR_ENGINE_IN_MBYTES : 0;
                this.TOTAL_REQUIERED_DISK_SPACE_FOR_INSTALLATION_IN_MBYTES += cbAudit.Checked ?   REQUIERED_DISK_SPACE_FOR_AUDIT_IN_MBYTES : 0;
                this.TOTAL_REQUIERED_DISK_SPACE_FOR_INSTALLATION_IN_MBYTES += cbManager.Checked ? REQUIERED_DISK_SPACE_FOR_MANAGER_IN_MBYTES : 0;
                this.TOTAL_REQUIERED_DISK_SPACE_FOR_INSTALLATION_IN_MBYTES += cbWebClient.Checked ? REQUIERED_DISK_SPACE_FOR_WEBCLIENT_IN_MBYTES : 0;

                this.installationFolder_EditValueChanged(null, null);
                // The database choice matters only for Manager, so the group is enabled only while
                // Manager is checked, here and in cbManager_CheckedChanged.
                this.dbRadioGroup.Enabled = cbManager.Checked;

                if (pocRB.Checked)
                {
                    //This works because SELECTED INDEX is exactly as it should be on the installation form. 
                    dbRadioGroup.SelectedIndex = 0;
                    webServerRadioGroup.SelectedIndex = 0;
                    
                }
                else if (productionRB.Checked)
                {
                    // Production selects MSSQL and IIS; proof of concept above selects VistaDB and
                    // UltiDev.
                    dbRadioGroup.SelectedIndex = 1;
                    webServerRadioGroup.SelectedIndex = 1;
                    
                }
                else
                {
                    //Here we set the default behavior - upgrade.
                    if (upgradeRB.Checked)
                    {
                        //we want to override cheackboxes accordingly
                        try {
                            cbEngine.Checked = RegistryHelper.IsAppInstalled("Belvelio Engine Server");
                            cbManager.Checked = RegistryHelper.IsAppInstalled("Belvelio Application Server");
                            cbWebClient.Checked = RegistryHelper.IsAppInstalled("Belvelio Web Portal");
                            cbAudit.Checked = RegistryHelper.IsAppInstalled("Belvelio Audit");
                            // if more than one component is installed,
                            // then we will choose everything for the user.
                            int countInstalled = 0;
                            if (cbEngine.Checked)
                            {
                                countInstalled++;
                            }
                            if (cbManager.Checked)
                            {
                                countInstalled++;
                            }
                            if (cbWebClient.Checked)
                            {
                                countInstalled++;
                            }
                            if (cbAudit.Checked)
                            {
                                countInstalled++;
                            }
                            // With two or more products found, every component is selected; with
                            // exactly one only that one stays checked, and with none all four are
                            // cleared. Example: Engine and Audit installed gives all four checked.
                            if (countInstalled>1)
                            {
                                cbEngine.Checked = true;
                                cbManager.Checked = true;
                                cbWebClient.Checked = true;
                                cbAudit.Checked = true;
                            }
                        }
                        catch(Exception ex){
                            Logger.Write(LogMessageType.ERROR, ex.Message);
                        }
                        // The database and web server choices follow the installed system through
                        // ApplicationHelper, even when reading the registry above failed.
                        dbRadioGroup.SelectedIndex = ApplicationHelper.GetInstalledDbType();
                        webServerRadioGroup.SelectedIndex = ApplicationHelper.GetInstalledWebType();
                        
                    }
                }
            }
            if (wizardControl1.SelectedPageIndex == 3)
            {
                // IsUpgrade is true for every type except production. Next from this page needs a
                // stored connection string when Manager with MSSQL is selected; otherwise
                // AllowNext is left as it was.
                _dbConfigurationForm.IsUpgrade = !productionRB.Checked;
                //MSSQL Database and Manager are selected.
                if (cbManager.Checked && dbRadioGroup.SelectedIndex == 1)
                {
                    if (string.IsNullOrEmpty(_sqlServerConnectionString))
                    {
                        wizardControl1.SelectedPage.AllowNext = false;
                    }
                    else {
                        wizardControl1.SelectedPage.AllowNext = true;
                    }
                }

            }
            //Test prerequisites page
            if (wizardControl1.SelectedPageIndex == 4)
            {
                // Resets the caption, clears results, sets all four indicators to index 0 and runs
                // the tests at once, so the page never shows results left from an earlier visit.
                wizardControl1.NextText = "&Next >";
                this.testResults.Text = "";
                this.stateIndicatorComponent1.StateIndex = 0;
                this.stateIndicatorComponent3.StateIndex = 0;
                this.stateIndicatorComponent4.StateIndex = 0;
                this.stateIndicatorComponent5.StateIndex = 0;
                this.validateBtn_Click(null, null);
                
            }
            if (wizardControl1.SelectedPageIndex == 5)
            {
                {
                    // Built from the current choices; the UltiDev line appears whenever UltiDev is
                    // chosen, even if it is already installed and StartInstallation will skip that
                    // package.
                    wizardControl1.NextText = "&Install >";
                    string summaryText;
                    summaryText = "You have chosen to install the following components:" + Environment.NewLine + Environment.NewLine;
                    if (webServerRadioGroup.SelectedIndex == 0)
                    {
                        summaryText += "* UltiDev Web Server";
                        summaryText += Environment.NewLine + Environment.NewLine;

                    }
                    if (cbEngine.Checked)
                    {
                        summaryText += "* Belvelio Engine Server";
                        summaryText += Environment.NewLine + Environment.NewLine;

                    }
                    if (cbManager.Checked)
                    {
                        summaryText += "* Belvelio Application Server";
                        summaryText += Environment.NewLine + Environment.NewLine;

                    }
                    if (cbWebClient.Checked)
                    {
                        summaryText += "* Web Portal";
                        summaryText += Environment.NewLine + Environment.NewLine;

                    }
                    if (cbAudit.Checked)
                    {
                        summaryText += "* CxAudit";
                        summaryText += Environment.NewLine + Environment.NewLine;

                    }
                    


                    if (installationFolder.Text.Trim() != "")
                    {
                        summaryText += Environment.NewLine;
                        summaryText += "Installation folder: " + installationFolder.Text.Trim();
                        summaryText += Environment.NewLine;
                    }

                    summaryEdit.Text = summaryText;
                }
            }
            if (wizardControl1.SelectedPageIndex == 6)
            {
                //On the installation page going back skips it, going forward runs the installation.
                if (e.Direction == DevExpress.XtraWizard.Direction.Backward)
                {
                    wizardControl1.SetPreviousPage();
                }
                else
                {
                    // Next stays disabled while installBtn_Click blocks until the worker thread
                    // ends, then is enabled again before moving on to the license page.
                    wizardControl1.NextText = "&Next >";
                    wizardControl1.SelectedPage.AllowNext = false;
                    this.installBtn_Click(null, null);
                    wizardControl1.SelectedPage.AllowNext = true;
                    wizardControl1.SetNextPage();
                }

            }
            if (wizardControl1.SelectedPageIndex == 7)
            {
                // Rebuilt from the saved original each visit, with the Licenses folder under the
                // installation folder appended.
                memoEdit1.Text = memoLicenseText + Environment.NewLine + installationFolder.Text + @"\Licenses";


                string installationFolderTmp = this.installationFolder.Text;
                string hardwareIdTmpPath = "";
                string hardwareIdString = "";
                // The hardware ID is the first line of HardwareId.txt in the Manager's folder, or
                // the Engine's when Manager isn't selected; with neither, or if the file can't be
                // read, the box is left empty.
                if (cbManager.Checked) {
                   hardwareIdTmpPath = installationFolderTmp + @"\Belvelio Application Server\HardwareId.txt";
                }
                else if (cbEngine.Checked) {
                    hardwareIdTmpPath = installationFolderTmp + @"\Belvelio Engine Server\HardwareId.txt";
                }
                if (hardwareIdTmpPath != "") {
                    try {
                        using (StreamReader reader = new StreamReader(hardwareIdTmpPath)) {
                            hardwareIdString = reader.ReadLine();
                        }
                    }
                    catch(Exception ex){
                        Logger.Write(LogMessageType.ERROR, ex.Message);
                    }
                }
                hIDTxt.Text = hardwareIdString;


            }
        }

        private void wizardControl1_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            
            //Don't proceed to the configuration page.
            if (e.Page == this.wizardPage1)
            {
                // Calling SetNextPage inside the Next handler moves one page further than the
                // button alone, so the SQL Server page is passed over unless Manager is checked
                // with MSSQL at index 1.
                if (!cbManager.Checked ||(cbManager.Checked && dbRadioGroup.SelectedIndex != 1))
                {
                    wizardControl1.SetNextPage();                    
                }
            }

            // From the summary page with neither Manager nor Engine checked the same extra step is
            // taken; PrevClick matches it by skipping back over the license page from the
            // completion page.
            if (e.Page == this.wizardPage3 && !cbManager.Checked && !cbEngine.Checked)
            {
                wizardControl1.SetNextPage();
            }
        }

        private void wizardControl1_PrevClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            //Skip the license activation page.
            if (e.Page == this.completionWizardPage1 && !cbManager.Checked && !cbEngine.Checked)
            {
                wizardControl1.SetPreviousPage(); 
            }

            //Skip the configuration page.
            if (e.Page == this.wizardPage2)
            {
                // Mirrors NextClick: moving back from the prerequisites page skips the SQL Server
                // page under the same condition.
                if (!cbManager.Checked ||(cbManager.Checked && dbRadioGroup.SelectedIndex != 1))
                {
                    wizardControl1.SetPreviousPage();                    
                }
            }
        }

        /// <summary>
        /// Next starts disabled and is enabled only when the trimmed path has more than two
        /// characters, is rooted, lies on a drive DriveInfo lists, and the required total is below
        /// the free megabytes; C:\ passes the length test, C: does not. If reading drive data
        /// throws, the label says so and Next is allowed anyway.
        /// </summary>
        private void installationFolder_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                bool isPass = false;
                string folderName = installationFolder.Text.Trim();
                wizardPage1.AllowNext = false;

                if (!string.IsNullOrEmpty(folderName) && folderName.Length > 2 && Path.IsPathRooted(folderName))
                {
                    long totalSpace = 0;
                    long availableSpace = 0;

                    labelFreeSpace.Text = string.Empty;
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        GetSpaceDetailsForDrive(folderName, out totalSpace, out  availableSpace);
                    }
                    catch
                    {
                        this.labelFreeSpace.ForeColor = Color.Black;
                        labelFreeSpace.Text = CreateSizeString("Required", TOTAL_REQUIERED_DISK_SPACE_FOR_INSTALLATION_IN_MBYTES) + "  Available: Unable to get information from drive.";
                        wizardPage1.AllowNext = true;
                        return;
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }

                    // A root that matches no DriveInfo entry leaves totalSpace at 0 and is
                    // reported as an unsupported drive.
                    if (totalSpace != 0)
                    {
                        // Free bytes are truncated to whole MB by long division: 10737418240 bytes
                        // gives 10240 MB, so a 9907.2 MB requirement passes; equal values fail
                        // because the test is strict.
                        if (TOTAL_REQUIERED_DISK_SPACE_FOR_INSTALLATION_IN_MBYTES < availableSpace / 1024 / 1024)
                        {
                            this.labelFreeSpace.ForeColor = Color.Green;
                            isPass = true;
                        }
                        else
                        {
                            this.labelFreeSpace.ForeColor = Color.Red;
                            isPass = false;
                        }
                       
                        Int64 MB = (availableSpace / 1024/1024);
                        
                        // The Available part drops CreateSizeString's trailing comma while the
                        // Required part keeps it, giving for example "Required: 10GB,
                        // Available: 10GB".
                        labelFreeSpace.Text = CreateSizeString("Required", TOTAL_REQUIERED_DISK_SPACE_FOR_INSTALLATION_IN_MBYTES) + "    " + CreateSizeString("Available", MB).Trim(new char[]{','}) + "    ";

                    }
                    else
                    {
                        this.labelFreeSpace.ForeColor = Color.Red;
                        labelFreeSpace.Text = "Unsupported drive, please choose a different hard-drive";
                        isPass = false;
                    }
                }
                else if (!string.IsNullOrEmpty(folderName) && folderName.Length > 2)
                {
                    this.labelFreeSpace.ForeColor = Color.Red;
                    labelFreeSpace.Text = "Illegal Path";
                    isPass = false;
                }
                else
                {
                    labelFreeSpace.Text = string.Empty;
                    isPass = false;
                }

                wizardPage1.AllowNext = isPass;

            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
            }
        }

        /// <summary>
        /// Switches to whole gigabytes once the GB value rounds above 1: 153.6 gives "Required:
        /// 154MB," since 0.15 GB rounds to 0, 1024 gives "1024MB," since 1 isn't above 1, and
        /// 3993.6 gives "4GB,". MB rounds half to even, GB half away from zero.
        /// </summary>
        private string CreateSizeString(string header, double mbValue)
        {
            string byteString = header + ": " + Math.Round(mbValue,MidpointRounding.ToEven) + "MB,";
            double temp = Math.Round((mbValue / 1024), MidpointRounding.AwayFromZero);
            if (temp > 1)
            {
                byteString = header + ": " + temp + "GB,";
            }
            return byteString;
        }

        /// <summary>
        /// Matches the path's root, such as C:\ for C:\Program Files\Belvelio, against each drive's
        /// root ignoring case and returns that drive's size and TotalFreeSpace in bytes; no match
        /// leaves both 0. A drive that can't report its sizes throws, and the error is logged and
        /// rethrown to the caller.
        /// </summary>
        private void GetSpaceDetailsForDrive(string path, out long totalSpace, out long availableSpace )
        {
            try
            {
                string rootPath = Path.GetPathRoot(path);
                totalSpace = 0;
                availableSpace = 0;
                var drives = DriveInfo.GetDrives();

                foreach (var drive in drives)
                {
                    if (drive.RootDirectory.FullName.Equals(rootPath, StringComparison.CurrentCultureIgnoreCase))
                    {
                        totalSpace = drive.TotalSize;
                        availableSpace = drive.TotalFreeSpace;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.WARNING, string.Format("Error get memory for drive: {0} ",path) + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Reads TotalPhysicalMemory from the first Win32_ComputerSystem instance and rounds
        /// megabytes to a multiple of 32: 2139095040 bytes is 2040 MB, 63.75 units of 32, rounded
        /// to 64, giving 2048. With no instance it returns 0.
        /// </summary>
        private int GetCurrentMachineRAM()
        {
            System.Management.ManagementObjectSearcher winQuerySearch = new System.Management.ManagementObjectSearcher("Select * From Win32_ComputerSystem");
            System.Management.ManagementObjectCollection managementObjectCollection = winQuerySearch.Get();
            double totalRam = 0;
            foreach (System.Management.ManagementObject managementObject in managementObjectCollection)
            {
                double bytes = Convert.ToDouble(managementObject["TotalPhysicalMemory"]);
                double megaBytes = bytes / (1048576.0);
                totalRam = Math.Round(megaBytes / 32) * 32; // Round to a multiple of 32MB
                break;
            }
            return (int)totalRam;
        }

        /// <summary>
        /// Each check box handler keeps the disk total in step by adding the component's size when
        /// checked and subtracting it when cleared, then refreshes the space label and Next state.
        /// </summary>
        private void cbEngine_CheckedChanged(object sender, EventArgs e)
        {
            this.TOTAL_REQUIERED_DISK_SPACE_FOR_INSTALLATION_IN_MBYTES += cbEngine.Checked ?  REQUIERED_DISK_SPACE_FOR_ENGINE_IN_MBYTES : -REQUIERED_DISK_SPACE_FOR_ENGINE_IN_MBYTES;
            this.installationFolder_EditValueChanged(null,null);
        }

        private void cbManager_CheckedChanged(object sender, EventArgs e)
        {
            this.TOTAL_REQUIERED_DISK_SPACE_FOR_INSTALLATION_IN_MBYTES += cbManager.Checked ? REQUIERED_DISK_SPACE_FOR_MANAGER_IN_MBYTES : -REQUIERED_DISK_SPACE_FOR_MANAGER_IN_MBYTES;
            this.dbRadioGroup.Enabled = cbManager.Checked;
            this.installationFolder_EditValueChanged(null, null);
        }

        private void cbWebClient_CheckedChanged(object sender, EventArgs e)
        {
            this.TOTAL_REQUIERED_DISK_SPACE_FOR_INSTALLATION_IN_MBYTES += cbWebClient.Checked ? REQUIERED_DISK_SPACE_FOR_WEBCLIENT_IN_MBYTES : -REQUIERED_DISK_SPACE_FOR_WEBCLIENT_IN_MBYTES;
            this.installationFolder_EditValueChanged(null, null);
        }

        private void cbAudit_CheckedChanged(object sender, EventArgs e)
        {
            this.TOTAL_REQUIERED_DISK_SPACE_FOR_INSTALLATION_IN_MBYTES += cbAudit.Checked ? REQUIERED_DISK_SPACE_FOR_AUDIT_IN_MBYTES : -REQUIERED_DISK_SPACE_FOR_AUDIT_IN_MBYTES;
            this.installationFolder_EditValueChanged(null, null);
        }

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. Pages.AddRange sets the order SelectedPageChanged relies on: welcome,
        /// wizardPage6, wizardPage1, wizardPage7, wizardPage2, wizardPage3, wizardPage5,
        /// wizardPage4, completion. All four component boxes start checked, the proof of concept
        /// option starts selected, and both radio groups start at their first item because their
        /// EditValue true matches that item's value.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallationForm));
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState1 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState2 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState3 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState4 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState5 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState6 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState7 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState8 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState9 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState10 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState11 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState12 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState13 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState14 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState15 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState16 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState17 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState18 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState19 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState20 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.cbAudit = new DevExpress.XtraEditors.CheckEdit();
            this.cbWebClient = new DevExpress.XtraEditors.CheckEdit();
            this.cbEngine = new DevExpress.XtraEditors.CheckEdit();
            this.cbManager = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.webServerRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.labelFreeSpace = new DevExpress.XtraEditors.LabelControl();
            this.installationFolder = new DevExpress.XtraEditors.TextEdit();
            this.chooseFolderBtn = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.dbRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.wizardPage2 = new DevExpress.XtraWizard.WizardPage();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.gaugeControl1 = new DevExpress.XtraGauges.Win.GaugeControl();
            this.stateIndicatorGauge4 = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge();
            this.stateIndicatorComponent4 = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent();
            this.testResults = new DevExpress.XtraEditors.MemoEdit();
            this.validateBtn = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.dotnetIndicator = new DevExpress.XtraGauges.Win.GaugeControl();
            this.stateIndicatorGauge1 = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge();
            this.stateIndicatorComponent1 = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent();
            this.iisIndicator = new DevExpress.XtraGauges.Win.GaugeControl();
            this.stateIndicatorGauge3 = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge();
            this.stateIndicatorComponent3 = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent();
            this.wizardPage3 = new DevExpress.XtraWizard.WizardPage();
            this.summaryEdit = new DevExpress.XtraEditors.MemoEdit();
            this.wizardPage4 = new DevExpress.XtraWizard.WizardPage();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.hIDTxt = new DevExpress.XtraEditors.TextEdit();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.wizardPage5 = new DevExpress.XtraWizard.WizardPage();
            this.marqueeProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.installationProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.wizardPage6 = new DevExpress.XtraWizard.WizardPage();
            this.installationTypeGroup = new DevExpress.XtraEditors.GroupControl();
            this.productionRB = new System.Windows.Forms.RadioButton();
            this.upgradeRB = new System.Windows.Forms.RadioButton();
            this.pocRB = new System.Windows.Forms.RadioButton();
            this.pocCDImage = new System.Windows.Forms.PictureBox();
            this.productionCDImage = new System.Windows.Forms.PictureBox();
            this.upgradeCDImage = new System.Windows.Forms.PictureBox();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.wizardPage7 = new DevExpress.XtraWizard.WizardPage();
            this.stateIndicatorGauge2 = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge();
            this.stateIndicatorComponent2 = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.labelControl1System = new DevExpress.XtraEditors.LabelControl();
            this.systemIndicator = new DevExpress.XtraGauges.Win.GaugeControl();
            this.stateIndicatorGauge5 = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge();
            this.stateIndicatorComponent5 = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAudit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWebClient.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEngine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbManager.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webServerRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.installationFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbRadioGroup.Properties)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorGauge4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testResults.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorGauge1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorGauge3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent3)).BeginInit();
            this.wizardPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.summaryEdit.Properties)).BeginInit();
            this.wizardPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hIDTxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            this.wizardPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.installationProgress.Properties)).BeginInit();
            this.wizardPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.installationTypeGroup)).BeginInit();
            this.installationTypeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pocCDImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productionCDImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upgradeCDImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorGauge2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorGauge5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent5)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage1);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage2);
            this.wizardControl1.Controls.Add(this.wizardPage3);
            this.wizardControl1.Controls.Add(this.wizardPage4);
            this.wizardControl1.Controls.Add(this.wizardPage5);
            this.wizardControl1.Controls.Add(this.wizardPage6);
            this.wizardControl1.Controls.Add(this.wizardPage7);
            this.wizardControl1.Image = ((System.Drawing.Image)(resources.GetObject("wizardControl1.Image")));
            this.wizardControl1.ImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage6,
            this.wizardPage1,
            this.wizardPage7,
            this.wizardPage2,
            this.wizardPage3,
            this.wizardPage5,
            this.wizardPage4,
            this.completionWizardPage1});
            this.wizardControl1.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_PrevClick);
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.IntroductionText = "This wizard will guide you through the installation process";
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(348, 287);
            this.welcomeWizardPage1.Text = "Belvelio installation process";
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.groupControl1);
            this.wizardPage1.Controls.Add(this.groupControl4);
            this.wizardPage1.Controls.Add(this.groupControl3);
            this.wizardPage1.Controls.Add(this.groupControl2);
            this.wizardPage1.DescriptionText = "Select installation parameters";
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(533, 275);
            this.wizardPage1.Text = "Installation details";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.cbAudit);
            this.groupControl1.Controls.Add(this.cbWebClient);
            this.groupControl1.Controls.Add(this.cbEngine);
            this.groupControl1.Controls.Add(this.cbManager);
            this.groupControl1.Location = new System.Drawing.Point(30, 11);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(144, 157);
            this.groupControl1.TabIndex = 26;
            this.groupControl1.Text = "Components selection";
            // 
            // cbAudit
            // 
            this.cbAudit.EditValue = true;
            this.cbAudit.Location = new System.Drawing.Point(13, 126);
            this.cbAudit.Name = "cbAudit";
            this.cbAudit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAudit.Properties.Appearance.Options.UseFont = true;
            this.cbAudit.Properties.Caption = "CxAudit";
            this.cbAudit.Size = new System.Drawing.Size(97, 19);
            this.cbAudit.TabIndex = 15;
            this.cbAudit.CheckedChanged += new System.EventHandler(this.cbAudit_CheckedChanged);
            // 
            // cbWebClient
            // 
            this.cbWebClient.EditValue = true;
            this.cbWebClient.Location = new System.Drawing.Point(13, 94);
            this.cbWebClient.Name = "cbWebClient";
            this.cbWebClient.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbWebClient.Properties.Appearance.Options.UseFont = true;
            this.cbWebClient.Properties.Caption = "Web Portal";
            this.cbWebClient.Size = new System.Drawing.Size(97, 19);
            this.cbWebClient.TabIndex = 14;
            this.cbWebClient.CheckedChanged += new System.EventHandler(this.cbWebClient_CheckedChanged);
            // 
            // cbEngine
            // 
            this.cbEngine.EditValue = true;
            this.cbEngine.Location = new System.Drawing.Point(13, 29);
            this.cbEngine.Name = "cbEngine";
            this.cbEngine.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEngine.Properties.Appearance.Options.UseFont = true;
            this.cbEngine.Properties.Caption = "CxEngine";
            this.cbEngine.Size = new System.Drawing.Size(114, 19);
            this.cbEngine.TabIndex = 11;
            this.cbEngine.CheckedChanged += new System.EventHandler(this.cbEngine_CheckedChanged);
            // 
            // cbManager
            // 
            this.cbManager.EditValue = true;
            this.cbManager.Location = new System.Drawing.Point(13, 62);
            this.cbManager.Name = "cbManager";
            this.cbManager.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbManager.Properties.Appearance.Options.UseFont = true;
            this.cbManager.Properties.Caption = "CxManager";
            this.cbManager.Size = new System.Drawing.Size(116, 19);
            this.cbManager.TabIndex = 12;
            this.cbManager.CheckedChanged += new System.EventHandler(this.cbManager_CheckedChanged);
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.webServerRadioGroup);
            this.groupControl4.Location = new System.Drawing.Point(358, 11);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(144, 157);
            this.groupControl4.TabIndex = 25;
            this.groupControl4.Text = "Web Server selection";
            // 
            // webServerRadioGroup
            // 
            this.webServerRadioGroup.EditValue = true;
            this.webServerRadioGroup.Location = new System.Drawing.Point(11, 40);
            this.webServerRadioGroup.Name = "webServerRadioGroup";
            this.webServerRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.webServerRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.webServerRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.webServerRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "UltiDev Web Server"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Microsoft IIS")});
            this.webServerRadioGroup.Size = new System.Drawing.Size(123, 96);
            this.webServerRadioGroup.TabIndex = 0;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.labelFreeSpace);
            this.groupControl3.Controls.Add(this.installationFolder);
            this.groupControl3.Controls.Add(this.chooseFolderBtn);
            this.groupControl3.Location = new System.Drawing.Point(30, 179);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(472, 83);
            this.groupControl3.TabIndex = 24;
            this.groupControl3.Text = "Installation folder selection";
            // 
            // labelFreeSpace
            // 
            this.labelFreeSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelFreeSpace.Appearance.Options.UseFont = true;
            this.labelFreeSpace.Location = new System.Drawing.Point(18, 56);
            this.labelFreeSpace.Name = "labelFreeSpace";
            this.labelFreeSpace.Size = new System.Drawing.Size(229, 13);
            this.labelFreeSpace.TabIndex = 18;
            this.labelFreeSpace.Text = "Required: {0} , Available {1}, Total {2}";
            // 
            // installationFolder
            // 
            this.installationFolder.Location = new System.Drawing.Point(18, 30);
            this.installationFolder.Name = "installationFolder";
            this.installationFolder.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.installationFolder.Properties.Appearance.Options.UseBackColor = true;
            this.installationFolder.Size = new System.Drawing.Size(355, 20);
            this.installationFolder.TabIndex = 16;
            this.installationFolder.EditValueChanged += new System.EventHandler(this.installationFolder_EditValueChanged);
            // 
            // chooseFolderBtn
            // 
            this.chooseFolderBtn.Location = new System.Drawing.Point(374, 29);
            this.chooseFolderBtn.Name = "chooseFolderBtn";
            this.chooseFolderBtn.Size = new System.Drawing.Size(83, 23);
            this.chooseFolderBtn.TabIndex = 17;
            this.chooseFolderBtn.Text = "Choose Folder";
            this.chooseFolderBtn.Click += new System.EventHandler(this.chooseFolderBtn_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.dbRadioGroup);
            this.groupControl2.Location = new System.Drawing.Point(194, 11);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(144, 157);
            this.groupControl2.TabIndex = 23;
            this.groupControl2.Text = "Database selection";
            // 
            // dbRadioGroup
            // 
            this.dbRadioGroup.EditValue = true;
            this.dbRadioGroup.Location = new System.Drawing.Point(22, 40);
            this.dbRadioGroup.Name = "dbRadioGroup";
            this.dbRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dbRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.dbRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dbRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Vista DB"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "MSSQL")});
            this.dbRadioGroup.Size = new System.Drawing.Size(100, 96);
            this.dbRadioGroup.TabIndex = 0;
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.hyperLinkEdit1);
            this.completionWizardPage1.FinishText = "You have successfully completed the installation process";
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(348, 287);
            this.completionWizardPage1.Text = "Installation completed";
            // 
            // hyperLinkEdit1
            // 
            this.hyperLinkEdit1.EditValue = "http://localhost/CxWebClient/Login.aspx";
            this.hyperLinkEdit1.Location = new System.Drawing.Point(4, 236);
            this.hyperLinkEdit1.Name = "hyperLinkEdit1";
            this.hyperLinkEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit1.Properties.Caption = "Open the web client";
            this.hyperLinkEdit1.Size = new System.Drawing.Size(109, 18);
            this.hyperLinkEdit1.TabIndex = 1;
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.labelControl1System);
            this.wizardPage2.Controls.Add(this.systemIndicator);
            this.wizardPage2.Controls.Add(this.labelControl3);
            this.wizardPage2.Controls.Add(this.labelControl4);
            this.wizardPage2.Controls.Add(this.gaugeControl1);
            this.wizardPage2.Controls.Add(this.testResults);
            this.wizardPage2.Controls.Add(this.validateBtn);
            this.wizardPage2.Controls.Add(this.labelControl2);
            this.wizardPage2.Controls.Add(this.labelControl1);
            this.wizardPage2.Controls.Add(this.dotnetIndicator);
            this.wizardPage2.Controls.Add(this.iisIndicator);
            this.wizardPage2.DescriptionText = "Check for necessary components";
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(533, 275);
            this.wizardPage2.Text = "Prerequisites validation";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(99, 118);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(46, 16);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "Memory";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(229, 27);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(79, 13);
            this.labelControl4.TabIndex = 11;
            this.labelControl4.Text = "Validation status";
            // 
            // gaugeControl1
            // 
            this.gaugeControl1.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
            this.stateIndicatorGauge4});
            this.gaugeControl1.Location = new System.Drawing.Point(59, 108);
            this.gaugeControl1.Name = "gaugeControl1";
            this.gaugeControl1.Size = new System.Drawing.Size(34, 31);
            this.gaugeControl1.TabIndex = 8;
            // 
            // stateIndicatorGauge4
            // 
            this.stateIndicatorGauge4.Bounds = new System.Drawing.Rectangle(6, 6, 22, 20);
            this.stateIndicatorGauge4.Indicators.AddRange(new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent[] {
            this.stateIndicatorComponent4});
            this.stateIndicatorGauge4.Name = "";
            // 
            // stateIndicatorComponent4
            // 
            this.stateIndicatorComponent4.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(124F, 124F);
            this.stateIndicatorComponent4.Name = "stateIndicatorComponent1";
            this.stateIndicatorComponent4.StateIndex = 0;
            indicatorState1.Name = "State1";
            indicatorState1.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight1;
            indicatorState2.Name = "State2";
            indicatorState2.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight2;
            indicatorState3.Name = "State3";
            indicatorState3.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight3;
            indicatorState4.Name = "State4";
            indicatorState4.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight4;
            this.stateIndicatorComponent4.States.AddRange(new DevExpress.XtraGauges.Core.Model.IIndicatorState[] {
            indicatorState1,
            indicatorState2,
            indicatorState3,
            indicatorState4});
            // 
            // testResults
            // 
            this.testResults.Location = new System.Drawing.Point(228, 43);
            this.testResults.Name = "testResults";
            this.testResults.Size = new System.Drawing.Size(290, 138);
            this.testResults.TabIndex = 10;
            this.testResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.summaryEdit_KeyDown);
            // 
            // validateBtn
            // 
            this.validateBtn.Location = new System.Drawing.Point(299, 205);
            this.validateBtn.Name = "validateBtn";
            this.validateBtn.Size = new System.Drawing.Size(123, 36);
            this.validateBtn.TabIndex = 9;
            this.validateBtn.Text = "Recheck Validation";
            this.validateBtn.Click += new System.EventHandler(this.validateBtn_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(99, 81);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(68, 16);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Web Server";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(99, 43);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(92, 16);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = ".Net Framework";
            // 
            // dotnetIndicator
            // 
            this.dotnetIndicator.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
            this.stateIndicatorGauge1});
            this.dotnetIndicator.Location = new System.Drawing.Point(59, 34);
            this.dotnetIndicator.Name = "dotnetIndicator";
            this.dotnetIndicator.Size = new System.Drawing.Size(34, 31);
            this.dotnetIndicator.TabIndex = 5;
            // 
            // stateIndicatorGauge1
            // 
            this.stateIndicatorGauge1.Bounds = new System.Drawing.Rectangle(6, 6, 22, 20);
            this.stateIndicatorGauge1.Indicators.AddRange(new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent[] {
            this.stateIndicatorComponent1});
            this.stateIndicatorGauge1.Name = "";
            // 
            // stateIndicatorComponent1
            // 
            this.stateIndicatorComponent1.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(124F, 124F);
            this.stateIndicatorComponent1.Name = "stateIndicatorComponent1";
            this.stateIndicatorComponent1.StateIndex = 0;
            indicatorState5.Name = "State1";
            indicatorState5.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight1;
            indicatorState6.Name = "State2";
            indicatorState6.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight2;
            indicatorState7.Name = "State3";
            indicatorState7.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight3;
            indicatorState8.Name = "State4";
            indicatorState8.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight4;
            this.stateIndicatorComponent1.States.AddRange(new DevExpress.XtraGauges.Core.Model.IIndicatorState[] {
            indicatorState5,
            indicatorState6,
            indicatorState7,
            indicatorState8});
            // 
            // iisIndicator
            // 
            this.iisIndicator.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
            this.stateIndicatorGauge3});
            this.iisIndicator.Location = new System.Drawing.Point(59, 71);
            this.iisIndicator.Name = "iisIndicator";
            this.iisIndicator.Size = new System.Drawing.Size(34, 31);
            this.iisIndicator.TabIndex = 2;
            // 
            // stateIndicatorGauge3
            // 
            this.stateIndicatorGauge3.Bounds = new System.Drawing.Rectangle(6, 6, 22, 20);
            this.stateIndicatorGauge3.Indicators.AddRange(new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent[] {
            this.stateIndicatorComponent3});
            this.stateIndicatorGauge3.Name = "";
            // 
            // stateIndicatorComponent3
            // 
            this.stateIndicatorComponent3.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(124F, 124F);
            this.stateIndicatorComponent3.Name = "stateIndicatorComponent1";
            this.stateIndicatorComponent3.StateIndex = 0;
            indicatorState9.Name = "State1";
            indicatorState9.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight1;
            indicatorState10.Name = "State2";
            indicatorState10.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight2;
            indicatorState11.Name = "State3";
            indicatorState11.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight3;
            indicatorState12.Name = "State4";
            indicatorState12.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight4;
            this.stateIndicatorComponent3.States.AddRange(new DevExpress.XtraGauges.Core.Model.IIndicatorState[] {
            indicatorState9,
            indicatorState10,
            indicatorState11,
            indicatorState12});
            // 
            // wizardPage3
            // 
            this.wizardPage3.Controls.Add(this.summaryEdit);
            this.wizardPage3.DescriptionText = "Verify installation components";
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Size = new System.Drawing.Size(533, 275);
            this.wizardPage3.Text = "Summary";
            // 
            // summaryEdit
            // 
            this.summaryEdit.Location = new System.Drawing.Point(48, 37);
            this.summaryEdit.Name = "summaryEdit";
            this.summaryEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.summaryEdit.Size = new System.Drawing.Size(437, 201);
            this.summaryEdit.TabIndex = 12;
            this.summaryEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.summaryEdit_KeyDown);
            // 
            // wizardPage4
            // 
            this.wizardPage4.Controls.Add(this.labelControl5);
            this.wizardPage4.Controls.Add(this.hIDTxt);
            this.wizardPage4.Controls.Add(this.memoEdit1);
            this.wizardPage4.DescriptionText = "";
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Size = new System.Drawing.Size(533, 275);
            this.wizardPage4.Text = "License activation";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(155, 216);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(61, 13);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "Hardware ID";
            // 
            // hIDTxt
            // 
            this.hIDTxt.Location = new System.Drawing.Point(153, 229);
            this.hIDTxt.Name = "hIDTxt";
            this.hIDTxt.Size = new System.Drawing.Size(202, 20);
            this.hIDTxt.TabIndex = 1;
            this.hIDTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hIDTxt_KeyDown);
            // 
            // memoEdit1
            // 
            this.memoEdit1.EditValue = resources.GetString("memoEdit1.EditValue");
            this.memoEdit1.Location = new System.Drawing.Point(3, 18);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit1.Size = new System.Drawing.Size(527, 181);
            this.memoEdit1.TabIndex = 0;
            this.memoEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.summaryEdit_KeyDown);
            // 
            // wizardPage5
            // 
            this.wizardPage5.Controls.Add(this.marqueeProgressBar);
            this.wizardPage5.Controls.Add(this.labelControl6);
            this.wizardPage5.Controls.Add(this.installationProgress);
            this.wizardPage5.DescriptionText = "";
            this.wizardPage5.Name = "wizardPage5";
            this.wizardPage5.Size = new System.Drawing.Size(533, 275);
            this.wizardPage5.Text = "Installation Process";
            // 
            // marqueeProgressBar
            // 
            this.marqueeProgressBar.EditValue = "";
            this.marqueeProgressBar.Location = new System.Drawing.Point(29, 152);
            this.marqueeProgressBar.Name = "marqueeProgressBar";
            this.marqueeProgressBar.Properties.ShowTitle = true;
            this.marqueeProgressBar.Size = new System.Drawing.Size(474, 18);
            this.marqueeProgressBar.TabIndex = 2;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(32, 107);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(98, 13);
            this.labelControl6.TabIndex = 1;
            this.labelControl6.Text = "Installation progress";
            // 
            // installationProgress
            // 
            this.installationProgress.Location = new System.Drawing.Point(29, 122);
            this.installationProgress.Name = "installationProgress";
            this.installationProgress.Size = new System.Drawing.Size(474, 18);
            this.installationProgress.TabIndex = 0;
            // 
            // wizardPage6
            // 
            this.wizardPage6.Controls.Add(this.installationTypeGroup);
            this.wizardPage6.DescriptionText = "Select installation type";
            this.wizardPage6.Name = "wizardPage6";
            this.wizardPage6.Size = new System.Drawing.Size(533, 275);
            this.wizardPage6.Text = "Installation Type";
            // 
            // installationTypeGroup
            // 
            this.installationTypeGroup.Controls.Add(this.productionRB);
            this.installationTypeGroup.Controls.Add(this.upgradeRB);
            this.installationTypeGroup.Controls.Add(this.pocRB);
            this.installationTypeGroup.Controls.Add(this.pocCDImage);
            this.installationTypeGroup.Controls.Add(this.productionCDImage);
            this.installationTypeGroup.Controls.Add(this.upgradeCDImage);
            this.installationTypeGroup.Controls.Add(this.labelControl12);
            this.installationTypeGroup.Controls.Add(this.labelControl11);
            this.installationTypeGroup.Controls.Add(this.labelControl10);
            this.installationTypeGroup.Controls.Add(this.labelControl9);
            this.installationTypeGroup.Controls.Add(this.labelControl8);
            this.installationTypeGroup.Controls.Add(this.labelControl7);
            this.installationTypeGroup.Location = new System.Drawing.Point(23, 16);
            this.installationTypeGroup.Name = "installationTypeGroup";
            this.installationTypeGroup.Size = new System.Drawing.Size(489, 234);
            this.installationTypeGroup.TabIndex = 24;
            this.installationTypeGroup.Text = "Installation selection";
            // 
            // productionRB
            // 
            this.productionRB.AutoSize = true;
            this.productionRB.Location = new System.Drawing.Point(241, 107);
            this.productionRB.Name = "productionRB";
            this.productionRB.Size = new System.Drawing.Size(14, 13);
            this.productionRB.TabIndex = 16;
            this.productionRB.TabStop = true;
            this.productionRB.UseVisualStyleBackColor = true;
            this.productionRB.Visible = false;
            this.productionRB.CheckedChanged += new System.EventHandler(this.productionRB_CheckedChanged);
            // 
            // upgradeRB
            // 
            this.upgradeRB.AutoSize = true;
            this.upgradeRB.Location = new System.Drawing.Point(380, 108);
            this.upgradeRB.Name = "upgradeRB";
            this.upgradeRB.Size = new System.Drawing.Size(14, 13);
            this.upgradeRB.TabIndex = 15;
            this.upgradeRB.TabStop = true;
            this.upgradeRB.UseVisualStyleBackColor = true;
            this.upgradeRB.Visible = false;
            this.upgradeRB.CheckedChanged += new System.EventHandler(this.upgradeRB_CheckedChanged);
            // 
            // pocRB
            // 
            this.pocRB.AutoSize = true;
            this.pocRB.Checked = true;
            this.pocRB.Location = new System.Drawing.Point(100, 107);
            this.pocRB.Name = "pocRB";
            this.pocRB.Size = new System.Drawing.Size(14, 13);
            this.pocRB.TabIndex = 14;
            this.pocRB.TabStop = true;
            this.pocRB.UseVisualStyleBackColor = true;
            this.pocRB.Visible = false;
            this.pocRB.CheckedChanged += new System.EventHandler(this.pocRB_CheckedChanged);
            // 
            // pocCDImage
            // 
            this.pocCDImage.BackColor = System.Drawing.Color.Transparent;
            this.pocCDImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pocCDImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pocCDImage.Image = global::EntInstallation.Properties.Resources.cd_poc;
            this.pocCDImage.InitialImage = ((System.Drawing.Image)(resources.GetObject("pocCDImage.InitialImage")));
            this.pocCDImage.Location = new System.Drawing.Point(57, 67);
            this.pocCDImage.Name = "pocCDImage";
            this.pocCDImage.Size = new System.Drawing.Size(103, 98);
            this.pocCDImage.TabIndex = 13;
            this.pocCDImage.TabStop = false;
            this.pocCDImage.Click += new System.EventHandler(this.pocCDImage_Click);
            // 
            // productionCDImage
            // 
            this.productionCDImage.BackColor = System.Drawing.Color.Transparent;
            this.productionCDImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.productionCDImage.Image = global::EntInstallation.Properties.Resources.cd_production;
            this.productionCDImage.InitialImage = ((System.Drawing.Image)(resources.GetObject("productionCDImage.InitialImage")));
            this.productionCDImage.Location = new System.Drawing.Point(197, 67);
            this.productionCDImage.Name = "productionCDImage";
            this.productionCDImage.Size = new System.Drawing.Size(103, 98);
            this.productionCDImage.TabIndex = 12;
            this.productionCDImage.TabStop = false;
            this.productionCDImage.Click += new System.EventHandler(this.productionCDImage_Click);
            // 
            // upgradeCDImage
            // 
            this.upgradeCDImage.BackColor = System.Drawing.Color.Transparent;
            this.upgradeCDImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.upgradeCDImage.Image = global::EntInstallation.Properties.Resources.cd_upgrade;
            this.upgradeCDImage.InitialImage = ((System.Drawing.Image)(resources.GetObject("upgradeCDImage.InitialImage")));
            this.upgradeCDImage.Location = new System.Drawing.Point(337, 68);
            this.upgradeCDImage.Name = "upgradeCDImage";
            this.upgradeCDImage.Size = new System.Drawing.Size(103, 98);
            this.upgradeCDImage.TabIndex = 11;
            this.upgradeCDImage.TabStop = false;
            this.upgradeCDImage.Click += new System.EventHandler(this.upgradeCDImage_Click);
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl12.Appearance.Options.UseFont = true;
            this.labelControl12.Location = new System.Drawing.Point(354, 179);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(66, 18);
            this.labelControl12.TabIndex = 10;
            this.labelControl12.Text = "new version";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.Location = new System.Drawing.Point(203, 179);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(85, 18);
            this.labelControl11.TabIndex = 9;
            this.labelControl11.Text = "and web server";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Location = new System.Drawing.Point(62, 179);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(85, 18);
            this.labelControl10.TabIndex = 8;
            this.labelControl10.Text = "and web server";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Location = new System.Drawing.Point(357, 163);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(62, 18);
            this.labelControl9.TabIndex = 3;
            this.labelControl9.Text = "Upgrade to";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Location = new System.Drawing.Point(191, 163);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(107, 18);
            this.labelControl8.TabIndex = 2;
            this.labelControl8.Text = "Enhanced database";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Location = new System.Drawing.Point(63, 163);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(81, 18);
            this.labelControl7.TabIndex = 1;
            this.labelControl7.Text = "Basic database";
            // 
            // wizardPage7
            // 
            this.wizardPage7.DescriptionText = "Configure SQL Server location and credentials.";
            this.wizardPage7.Name = "wizardPage7";
            this.wizardPage7.Size = new System.Drawing.Size(533, 275);
            this.wizardPage7.Text = "SQL Server Configuration";
            // 
            // stateIndicatorGauge2
            // 
            this.stateIndicatorGauge2.Bounds = new System.Drawing.Rectangle(6, 6, 22, 20);
            this.stateIndicatorGauge2.Indicators.AddRange(new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent[] {
            this.stateIndicatorComponent2});
            this.stateIndicatorGauge2.Name = "";
            // 
            // stateIndicatorComponent2
            // 
            this.stateIndicatorComponent2.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(124F, 124F);
            this.stateIndicatorComponent2.Name = "stateIndicatorComponent1";
            this.stateIndicatorComponent2.StateIndex = 3;
            indicatorState13.Name = "State1";
            indicatorState13.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight1;
            indicatorState14.Name = "State2";
            indicatorState14.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight2;
            indicatorState15.Name = "State3";
            indicatorState15.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight3;
            indicatorState16.Name = "State4";
            indicatorState16.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight4;
            this.stateIndicatorComponent2.States.AddRange(new DevExpress.XtraGauges.Core.Model.IIndicatorState[] {
            indicatorState13,
            indicatorState14,
            indicatorState15,
            indicatorState16});
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Choose installation folder";
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // labelControl1System
            // 
            this.labelControl1System.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1System.Appearance.Options.UseFont = true;
            this.labelControl1System.Location = new System.Drawing.Point(99, 155);
            this.labelControl1System.Name = "labelControl1System";
            this.labelControl1System.Size = new System.Drawing.Size(42, 16);
            this.labelControl1System.TabIndex = 13;
            this.labelControl1System.Text = "System";
            // 
            // systemIndicator
            // 
            this.systemIndicator.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
            this.stateIndicatorGauge5});
            this.systemIndicator.Location = new System.Drawing.Point(59, 145);
            this.systemIndicator.Name = "systemIndicator";
            this.systemIndicator.Size = new System.Drawing.Size(34, 31);
            this.systemIndicator.TabIndex = 12;
            // 
            // stateIndicatorGauge5
            // 
            this.stateIndicatorGauge5.Bounds = new System.Drawing.Rectangle(6, 6, 22, 20);
            this.stateIndicatorGauge5.Indicators.AddRange(new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent[] {
            this.stateIndicatorComponent5});
            this.stateIndicatorGauge5.Name = "";
            // 
            // stateIndicatorComponent5
            // 
            this.stateIndicatorComponent5.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(124F, 124F);
            this.stateIndicatorComponent5.Name = "stateIndicatorComponent1";
            this.stateIndicatorComponent5.StateIndex = 0;
            indicatorState17.Name = "State1";
            indicatorState17.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight1;
            indicatorState18.Name = "State2";
            indicatorState18.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight2;
            indicatorState19.Name = "State3";
            indicatorState19.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight3;
            indicatorState20.Name = "State4";
            indicatorState20.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight4;
            this.stateIndicatorComponent5.States.AddRange(new DevExpress.XtraGauges.Core.Model.IIndicatorState[] {
            indicatorState17,
            indicatorState18,
            indicatorState19,
            indicatorState20});
            // 
            // InstallationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 420);
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "InstallationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Belvelio Installation";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbAudit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWebClient.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEngine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbManager.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webServerRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.installationFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dbRadioGroup.Properties)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            this.wizardPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorGauge4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testResults.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorGauge1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorGauge3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent3)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.summaryEdit.Properties)).EndInit();
            this.wizardPage4.ResumeLayout(false);
            this.wizardPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hIDTxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            this.wizardPage5.ResumeLayout(false);
            this.wizardPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.installationProgress.Properties)).EndInit();
            this.wizardPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.installationTypeGroup)).EndInit();
            this.installationTypeGroup.ResumeLayout(false);
            this.installationTypeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pocCDImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productionCDImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upgradeCDImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorGauge2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorGauge5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        /// <summary>
        /// Details page, index 2: components, database, web server and folder; its AllowNext is set
        /// by installationFolder_EditValueChanged.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraEditors.SimpleButton chooseFolderBtn;
        private DevExpress.XtraEditors.TextEdit installationFolder;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        /// <summary>
        /// Index 0 is Vista DB and index 1 MSSQL; the code compares SelectedIndex with these
        /// numbers rather than with item values.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup dbRadioGroup;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        /// <summary>
        /// Prerequisites page, index 4, holding the indicators and testResults.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage wizardPage2;
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge stateIndicatorGauge2;
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent stateIndicatorComponent2;
        private DevExpress.XtraGauges.Win.GaugeControl iisIndicator;
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge stateIndicatorGauge3;
        /// <summary>
        /// IIS indicator, set by TestIIS.
        /// </summary>
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent stateIndicatorComponent3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGauges.Win.GaugeControl dotnetIndicator;
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge stateIndicatorGauge1;
        /// <summary>
        /// .NET indicator, set by TestFramework.
        /// </summary>
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent stateIndicatorComponent1;
        private DevExpress.XtraEditors.SimpleButton validateBtn;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Summary page, index 5.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage wizardPage3;
        private DevExpress.XtraEditors.MemoEdit summaryEdit;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.MemoEdit testResults;
        /// <summary>
        /// License activation page, index 7, with the license text and the hardware ID.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage wizardPage4;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        /// <summary>
        /// Shows the hardware ID; hIDTxt_KeyDown keeps it copy-only.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit hIDTxt;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        /// <summary>
        /// Index 0 is UltiDev Web Server and index 1 Microsoft IIS; TestIIS, StopWebService,
        /// StartWebService and the summary all treat index 0 as UltiDev.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup webServerRadioGroup;
        /// <summary>
        /// Installation progress page, index 6, which runs StartInstallation when entered going
        /// forward.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage wizardPage5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        /// <summary>
        /// Determinate bar advanced by UpdateProgress in shares from CalculateProgressStep.
        /// </summary>
        private DevExpress.XtraEditors.ProgressBarControl installationProgress;
        /// <summary>
        /// Animated bar started at the beginning of StartInstallation and stopped near its end.
        /// </summary>
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBar;
        /// <summary>
        /// Installation type page, index 1.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage wizardPage6;
        private DevExpress.XtraEditors.GroupControl installationTypeGroup;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit cbAudit;
        private DevExpress.XtraEditors.CheckEdit cbWebClient;
        private DevExpress.XtraEditors.CheckEdit cbEngine;
        private DevExpress.XtraEditors.CheckEdit cbManager;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private System.Windows.Forms.PictureBox upgradeCDImage;
        private System.Windows.Forms.PictureBox pocCDImage;
        private System.Windows.Forms.PictureBox productionCDImage;
        /// <summary>
        /// The three hidden radio buttons hold the installation type; they change through the CD
        /// picture clicks and SelectedPageChanged.
        /// </summary>
        private System.Windows.Forms.RadioButton upgradeRB;
        private System.Windows.Forms.RadioButton pocRB;
        private System.Windows.Forms.RadioButton productionRB;
        /// <summary>
        /// SQL Server page, index 3; its only control is the DBConfigurationForm added in
        /// InitializeCustomComponents.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage wizardPage7;
        private DevExpress.XtraEditors.LabelControl labelFreeSpace;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl1;
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge stateIndicatorGauge4;
        /// <summary>
        /// Memory indicator, set by CheckRAM to 2 or 3.
        /// </summary>
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent stateIndicatorComponent4;
        private DevExpress.XtraEditors.LabelControl labelControl1System;
        private DevExpress.XtraGauges.Win.GaugeControl systemIndicator;
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge stateIndicatorGauge5;
        /// <summary>
        /// System indicator, set by TestLocalHost to 2 or 3.
        /// </summary>
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent stateIndicatorComponent5;
    }
}
