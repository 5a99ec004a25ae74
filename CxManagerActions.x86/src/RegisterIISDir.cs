/*
 * Runs as an installer step that, after installation, sets up or removes the product's IIS hosting
 * on 32-bit Windows. OnAfterInstall reads path, name, PoolName, action and withoutIIS from the
 * installer context and patches Web.config impersonation on IIS 5. It then has IISManager either
 * create the pool, its timeouts, the virtual directory and the binding, or delete the directory
 * and pool. Errors go to a log file, and only install errors become an InstallException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;
using Microsoft.Web.Administration;
using Microsoft.Win32;
using System.IO;
using System.DirectoryServices;
using System.Security.Principal;

namespace CxManagerActions
{
    [RunInstaller(true)]
    public class RegisterIISDir : Installer
    {

        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public RegisterIISDir()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes the embedded resource named "CxManagerActions." plus the file name of dllPath to
        /// dllPath, returning true on success. For a path ending in x.dll, the resource is
        /// CxManagerActions.x.dll.
        /// </summary>
        private static bool GenerateDll(string dllPath) {
            bool result = false;
            Assembly assembly = Assembly.GetExecutingAssembly();
            try {
                // A missing resource makes GetManifestResourceStream return null, so the
                // BinaryReader constructor throws. The catch logs that, and the method returns
                // false.
                using (BinaryReader reader = new BinaryReader(assembly.GetManifestResourceStream("CxManagerActions." + Path.GetFileName(dllPath)))) {
                    long getLen = reader.BaseStream.Length;
                    byte[] bytes = new byte[getLen];
                    reader.Read(bytes, 0, (int)getLen);

                    // FileMode.CreateNew refuses an existing file, so the old copy is deleted
                    // first. File.Delete does nothing when the file is absent.
                    File.Delete(dllPath);


                    FileStream fileStream = new FileStream(dllPath, FileMode.CreateNew, FileAccess.Write);
                    fileStream.Write(bytes, 0, (int)getLen);
                    fileStream.Close();

                    result = true;
                }
            }
            catch (Exception ex) {
                // write log
                dllPath = Path.GetDirectoryName(dllPath);
                // This log, CxInstall.log, sits beside the DLL, apart from the CxInstaller.log
                // used by the other methods.
                string logPath = Path.Combine(dllPath, "CxInstall.log");
                File.AppendAllText(logPath, ex.Message + Environment.NewLine);
            }
            return result;
        }

        protected override void OnAfterInstall(System.Collections.IDictionary savedState)
        {
            base.OnAfterInstall(savedState);

            // On a 64-bit OS the whole step is skipped, so no IIS or Web.config changes happen
            // there.
            if (CommonUtils.Is64BitPlatform()) return;
            // Get installer context values.
            string targetDir = Context.Parameters["path"];
            string virtualDirName = Context.Parameters["name"];

            string appPoolName = Context.Parameters["PoolName"];

            if (string.IsNullOrEmpty(appPoolName)) {
                appPoolName = "CxPool";
            }

            // Any exception from the Web.config patching is discarded, so IIS setup still
            // proceeds.
            try {
                this.SetImpersonation(targetDir);
            }
            catch {
            }

            string action = "";
            bool withoutIIS = false;

            try {
                action = Context.Parameters["action"];
            }
            catch {
                action = "";
            }

            try {
                // Set by the parameter's presence alone. Any value, even an empty one, skips every
                // IIS call.
                withoutIIS = !(Context.Parameters["withoutIIS"] == null);
            }
            catch {
                withoutIIS = false;
            }

            try {
                // Only the exact, case-sensitive value DELETE removes. Anything else, including
                // null, runs the create path.
                if (action == "DELETE") {
                    if (!withoutIIS) {
                        IISManager.DeleteVirtualDirectory(targetDir, virtualDirName);

                    }

                    if (!withoutIIS) {
                        IISManager.DeleteAppPool("IIS://Localhost/W3SVC/AppPools", appPoolName);

                    }
                }
                else {
                    // The pool is created before its timeouts are set and before the directory is
                    // bound to it. The directory under site 1's root must exist before
                    // AssignVDirToAppPool looks it up by path.
                    if (!withoutIIS) {
                        IISManager.CreateAppPool("IIS://Localhost/W3SVC/AppPools", appPoolName);

                        IISManager.SetApplicationPoolIdleTimeout("IIS://Localhost/W3SVC/AppPools", appPoolName);

                    }
            
                    if (!withoutIIS) {
                        IISManager.CreateVDir("IIS://Localhost/W3SVC/1/Root", virtualDirName, targetDir);

                    }
                    if (!withoutIIS) {
                        IISManager.AssignVDirToAppPool("IIS://Localhost/W3SVC/1/Root/" + virtualDirName, appPoolName);

                    }
                }
            }
            catch (System.Exception ex)
            {
                // The relative log path resolves against the current directory. On DELETE the
                // error is only logged, so removal carries on.
                File.AppendAllText("CxInstaller.log", ex.Message + Environment.NewLine);
                if (action != "DELETE") {
                    throw new InstallException(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Runs on IIS 5 only. It uncomments the identity element in four Web.config files under
        /// targetDir, giving the localized Network Service account name.
        /// </summary>
        private void SetImpersonation(string targetDir)
        {
            try
            {
                if (this.IsIIS_5())
                {
                    string origin = "<!--identity impersonate=\"true\" userName=\"NT AUTHORITY\\NETWORK SERVICE\"  /-->";
                    string to = "<identity impersonate=\"true\" userName=\"NT AUTHORITY\\NETWORK SERVICE\"  />";


                    to = to.Replace("NT AUTHORITY\\NETWORK SERVICE", GetNetworkServiceLocalization());

                    ChangeConfig(targetDir + "\\CxSourceAnalyzerEngineWCF\\Web.config", origin, to);

                    ChangeConfig(targetDir + "\\CxSourceAnalyzerManagerWCF\\Web.config", origin, to);

                    ChangeConfig(targetDir + "\\CxWebService\\Web.config", origin, to);

                    ChangeConfig(targetDir + "\\CxWebInterface\\Web.config", origin, to);
                }
            }catch (Exception ex)
            {
                File.AppendAllText("CxInstaller.log", ex.Message + Environment.NewLine);
            }
        }

        /// <summary>
        /// Reads the file version of inetsrv\inetinfo.exe, where major part 5 means IIS 5. A
        /// missing file throws, is logged and yields false.
        /// </summary>
        private bool IsIIS_5(){
            bool result = false;
            try
            {
                	//this file existing upon windows XP and above
                System.Diagnostics.FileVersionInfo fvInfo =		System.Diagnostics.FileVersionInfo.GetVersionInfo(Environment.SystemDirectory + "\\inetsrv\\inetinfo.exe");

                if (fvInfo != null &&  fvInfo.FileMajorPart == 5)
                {
                    //this indicates XP, needs the impersonation to be true
                    return true;
                }
            }catch(Exception ex)
            {
                //log failure here
                File.AppendAllText("CxInstaller.log", ex.Message + Environment.NewLine);
            }

            return result;
            

        }


        /// <summary>
        /// Replaces every occurrence of from with to and rewrites the whole file. A missing file,
        /// empty content or empty from/to leaves it unchanged, and read or write errors are
        /// ignored.
        /// </summary>
        private static void ChangeConfig(string config, string from, string to)
        {
            if (!File.Exists(config))
            {
                //possibly about to fail
            }
            else
            {
                try
                {
                    string text = "";
                    using (StreamReader reader = new StreamReader(config))
                    {
                        text = reader.ReadToEnd();
                        reader.Close();
                    }
                    if (text != "" && from != "" && to != "")
                    {
                        text = text.Replace(from, to);
                        using (StreamWriter writer = new StreamWriter(config, false))
                        {
                            writer.Write(text);
                            writer.Close();
                        }

                    }
                }catch(Exception)
                {
                    //ignore exception - this is on install, fail silently.
                }
            }

        }

        /// <summary>
        /// Translates the well-known Network Service SID S-1-5-20 into its account name in the
        /// system's language. On failure it logs the error and returns the English name.
        /// </summary>
        private string GetNetworkServiceLocalization()
        {
            string text = null; 
            try
            {

                SecurityIdentifier sid = new SecurityIdentifier("S-1-5-20");
                text = sid.Translate(typeof(NTAccount)).ToString();

            }
            catch (Exception ex)
            {
                text = "NT AUTHORITY\\NETWORK SERVICE";
                File.AppendAllText("CxInstaller.log", ex.Message + Environment.NewLine);
            }

            return text;
        }

    }
}
