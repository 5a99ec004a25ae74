/*
 * Removes a component's registration from the local machine registry when it is uninstalled, then
 * prunes parent keys left empty. Uninstall reads the component name from the installer context,
 * deletes the component's subkey under both the 32-bit and Wow6432Node Installation keys, and then
 * deletes the Installation and Belvelio keys only if they have no subkeys left. Each step runs in
 * its own try block, so a failure is written to the log file and the later steps still run.
 */
namespace CxCleanRegistry
{
    using System.ComponentModel;
    using System.Configuration.Install;
    using System.Security.Permissions;
    using System.Collections;
    using Belvelio.Installer.ApplicationHelpers;
    using Microsoft.Win32;
    using System.IO;
    
    
    /// <summary>
    /// RunInstaller(true) lets installation tools find this class and call its Uninstall override.
    /// </summary>
    [RunInstaller(true)]
    public class CxCleanRegistry : Installer
    {
        /// <summary>
        /// Releases the designer container created in InitializeComponent, if one exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer container; it holds no components, so disposing it does no other work.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        

        /// <summary>
        /// The container is set up when the object is built, so Dispose has something to release.
        /// </summary>
        public CxCleanRegistry()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Demands the caller's security permission before any key is removed.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand)]
        public override void Uninstall(IDictionary savedState)
        {
            // Base uninstall runs first; if it throws, none of the registry cleanup below happens.
            base.Uninstall(savedState);

            // Parameters returns null for a missing key, so an absent and an empty CxComponentName
            // both take the first branch and change nothing in the registry.
            var cxComponentName = Context.Parameters["CxComponentName"];
            if (string.IsNullOrEmpty(cxComponentName))
            {
                using (System.IO.StreamWriter file = System.IO.File.AppendText(@"C:\cleanReg.txt"))
                {
                    file.WriteLine("cxComponentName is null\\empty");
                }
            }
            else
            {
                string logpath = @"C:\cxComponentName.txt";
                // The log stays open through all registry steps, and the using block closes it
                // even if an exception escapes.
                using (System.IO.StreamWriter file = System.IO.File.AppendText(logpath))
                {
                    file.WriteLine("cxComponentName=" + cxComponentName);           

                    const string base32RegKey = @"SOFTWARE\Belvelio\Installation\";
                    const string base64RegKey = @"SOFTWARE\Wow6432Node\Belvelio\Installation\";
                    const string base32BelvelioRegKey = @"SOFTWARE\Belvelio\";
                    const string base64BelvelioRegKey = @"SOFTWARE\Wow6432Node\Belvelio\";

                    // All paths below are relative to HKEY_LOCAL_MACHINE; for a name X the first
                    // delete targets SOFTWARE\Belvelio\Installation\X.
                    RegistryKey registry = Registry.LocalMachine;
                    // The component's own subkeys are deleted only when this check passes, but the
                    // empty-parent pruning below runs either way.
                    if (RegistryHelper.IsAppInstalled(cxComponentName))
                    {
                        file.WriteLine("installed=true");
                        try
                        {
                            registry.DeleteSubKey(base32RegKey + cxComponentName);
                        }
                        catch
                        {
                            // The digits written in the catch blocks mark which step failed: 1 and
                            // 2 for the component subkeys, 3 to 5 for the parent keys.
                            file.WriteLine("1" );
                        }

                        try
                        {
                            registry.DeleteSubKey(base64RegKey + cxComponentName);
                        }
                        catch
                        {
                            file.WriteLine("2");
                        }
                    }

                    try
                    {
                        // OpenSubKey returns null for a missing key, so the resulting exception is
                        // caught and nothing is deleted; unlike the other blocks, a failure here
                        // writes no line.
                        if (registry.OpenSubKey(base32RegKey).GetSubKeyNames().Length == 0)
                        {
                            file.WriteLine("delete base32RegKey=" + base32RegKey);
                            registry.DeleteSubKey(base32RegKey);
                        }
                    }
                    catch
                    {

                    }

                    try
                    {
                        // A key that still holds other components' subkeys fails this length check
                        // and is kept.
                        if (registry.OpenSubKey(base64RegKey).GetSubKeyNames().Length == 0)
                        {
                            file.WriteLine("delete base64RegKey=" + base64RegKey);
                            registry.DeleteSubKey(base64RegKey);
                        }
                    }
                    catch
                    {
                        file.WriteLine("3");
                    }

                    try
                    {
                        // This runs only after the Installation keys have been handled, because
                        // DeleteSubKey throws when a key still has subkeys; reordering these
                        // blocks would leave the Belvelio key behind.
                        if (registry.OpenSubKey(base32BelvelioRegKey).GetSubKeyNames().Length == 0)
                        {
                            file.WriteLine("delete base32BelvelioRegKey=" + base32BelvelioRegKey);
                            registry.DeleteSubKey(base32BelvelioRegKey);
                        }
                    }
                    catch 
                    {
                        file.WriteLine("4");
                    }

                    try
                    {
                        if (registry.OpenSubKey(base64BelvelioRegKey).GetSubKeyNames().Length == 0)
                        {
                            file.WriteLine("delete base64BelvelioRegKey=" + base64BelvelioRegKey);
                            registry.DeleteSubKey(base64BelvelioRegKey);
                        }
                    }
                    catch
                    {
                        file.WriteLine("5");
                    }
                }
            }
        }


    }
}
