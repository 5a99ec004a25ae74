/*
 * Runs as an installer step after installation and, only on a native x64 machine, creates or
 * removes the product's IIS pool and virtual directory through IISManager. Settings come from the
 * installer context parameters path, name, PoolName, action and withoutIIS. Errors are appended to
 * CxInstaller.log in the current directory and, except during DELETE, rethrown to fail the
 * install.
 */
using System; //Environment
using System.IO;
using System.Globalization; // CultureInfo
using System.ComponentModel;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using Microsoft.Win32;
using System.Reflection;

namespace CxManagerActions
{
	// This installer can be run using the installutil.exe tool.
	[ RunInstallerAttribute(true)]
		public class RegisterIISDir : System.Configuration.Install.Installer
	{
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;
        
		public RegisterIISDir()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}

		
		/// <summary>
		/// Copies the embedded resource named "RegisterIISVirtualDirx64." plus the file name of
		/// dllPath to dllPath; on failure it returns false and appends the error to CxInstall.log
		/// beside dllPath.
		/// </summary>
		private static bool GenerateDll(string dllPath)
		{
			bool ret = false;
			Assembly asm = Assembly.GetExecutingAssembly();
			try
			{
				using (BinaryReader reader = new BinaryReader(asm.GetManifestResourceStream("RegisterIISVirtualDirx64." + Path.GetFileName(dllPath))))
				{
					long filesize = reader.BaseStream.Length;
					byte[] bytes = new byte[filesize];
					reader.Read(bytes, 0, (int)filesize);
					// The old file is deleted first because FileMode.CreateNew throws if the file
					// already exists.
					File.Delete(dllPath);
					FileStream outFile = new FileStream(dllPath, FileMode.CreateNew, FileAccess.Write);
					outFile.Write(bytes, 0, (int)filesize);
					outFile.Close();
					ret = true;
				}
			}
			catch (Exception ex)
			{
				string logTarget = Path.Combine(Path.GetDirectoryName(dllPath),"CxInstall.log");
				File.AppendAllText(logTarget, ex.Message + Environment.NewLine);
			}
			
			return ret;
		}
	
		protected override void OnAfterInstall(System.Collections.IDictionary savedState)
		{
			base.OnAfterInstall (savedState);
			if (false == CommonUtils.Is64BitPlatform())
				return;
			string path = Context.Parameters["path"];
			string name = Context.Parameters["name"];
			string poolName = Context.Parameters["PoolName"];
			try
			{
				SetImpersonation(path);
			}
			catch{}
	
			if(false == (null == poolName || "" == poolName))
			{}
			else
			{
				poolName = "CxPool";
			}
			
			try 
			{ 
				string action = "";
				bool withoutIIS = false;
				try{
					action = Context.Parameters["action"];
				}catch{action="";}
				try
				{
					// withoutIIS acts as a presence flag: any value, even an empty one, skips all
					// IIS changes for both actions.
					withoutIIS = Context.Parameters["withoutIIS"] != null;
				}catch{
					withoutIIS = false;
				}
				// Only the exact upper-case "DELETE" removes; any other action, or none, creates.
				if ("DELETE" == (action))
				{
					if (false == withoutIIS)
					{
						IISManager.DeleteVirtualDirectory(path, name);
						IISManager.DeleteAppPool("IIS://Localhost/W3SVC/AppPools",poolName);
					}
				}
				else
				{
					if (false == withoutIIS)
					{
						// The pool must exist before the directory is assigned to it, and the
						// assignment addresses the directory by the site root path plus the name
						// just created.
						IISManager.CreateAppPool("IIS://Localhost/W3SVC/AppPools", poolName);
		                IISManager.SetApplicationPoolIdleTimeout("IIS://Localhost/W3SVC/AppPools", poolName);
		                IISManager.CreateVDir("IIS://Localhost/W3SVC/1/Root", name, path);
		                IISManager.AssignVDirToAppPool("IIS://Localhost/W3SVC/1/Root/"+name, poolName);
					}
				}
			} catch (Exception ex)
       		{
			    File.AppendAllText("CxInstaller.log", ex.Message + Environment.NewLine);
			    // During DELETE errors are only logged so that removal continues; for any other
			    // action the InstallException fails the installation.
			    if ("DELETE" != Context.Parameters["action"])
			        throw new InstallException(ex.Message, ex);
       		}
		}
		
		private void SetImpersonation(string targetDir)
		{
			try
			{
				// In four Web.config files the commented-out identity element is replaced by an
				// active one carrying the localized Network Service name; missing files are
				// skipped.
				if (IsIIS_5())
				{
					string origin = "<!--identity impersonate=\"true\" userName=\"NT AUTHORITY\\NETWORK SERVICE\"  /-->";
					string to = "<identity impersonate=\"true\" userName=\"NT AUTHORITY\\NETWORK SERVICE\"  />";
					to = to.Replace("NT AUTHORITY\\NETWORK SERVICE", GetNetworkServiceLocalization());
						
					ChangeConfig(targetDir+"\\CxSourceAnalyzerEngineWCF\\Web.config", origin, to);
					ChangeConfig(targetDir+"\\CxSourceAnalyzerManagerWCF\\Web.config", origin, to);
					ChangeConfig(targetDir+"\\CxWebService\\Web.config", origin, to);
					ChangeConfig(targetDir+"\\CxWebInterface\\Web.config", origin, to);
				}
			}
			catch (Exception ex)
       		{
			    File.AppendAllText("CxInstaller.log", ex.Message + Environment.NewLine);
       		}
		}

		private bool IsIIS_5()
		{
			bool bIis_5 = false;
			try 
			{
			FileVersionInfo fileVersion;
			string systemFolder = Environment.SystemDirectory;
			// IIS 5 is recognised by major version 5 of inetinfo.exe in the system inetsrv folder;
			// a missing file is logged and yields false.
			fileVersion = FileVersionInfo.GetVersionInfo(systemFolder + "\\inetsrv\\inetinfo.exe");
			if (fileVersion != null && fileVersion.FileMajorPart == 5)
			{
			    return true;
			}
			}
			catch (Exception ex)
       		{
			    File.AppendAllText("CxInstaller.log", ex.Message + Environment.NewLine);
       		}
			return bIis_5;
		}
		
	
		private static void ChangeConfig(string config, string from, string to)
		{
			if (!File.Exists(config))
				return;
			
			string cfg;
			try
			{
				cfg = "";
				StreamReader sr = new StreamReader(config);
				using (sr)
				{
					cfg = sr.ReadToEnd();
					sr.Close();
				}
				// The file is rewritten only when its text and both strings are non-empty; Replace
				// changes every occurrence, and read or write errors are ignored.
				if (cfg != "" && from != "" && to != "")
				{
					cfg = cfg.Replace(from, to);
					StreamWriter sw = new StreamWriter(config, false);
					using (sw)
					{	
						sw.Write(cfg);
						sw.Close();
					}
				}
			}
			catch (Exception)
			{
			}		
		}
		
		
		private string GetNetworkServiceLocalization()
		{

			string networkServiceSIDLocalizedName = null;

			try
			{
				// S-1-5-20 is the well-known Network Service SID; translating it gives the name in
				// the system's language, with the English name used if translation fails.
				System.Security.Principal.SecurityIdentifier networkServiceSID =
					new System.Security.Principal.SecurityIdentifier("S-1-5-20");

				networkServiceSIDLocalizedName =
					networkServiceSID.Translate(typeof(System.Security.Principal.NTAccount)).ToString();
			}
			catch (Exception ex)
			{
				networkServiceSIDLocalizedName = "NT AUTHORITY\\NETWORK SERVICE";
			    File.AppendAllText("CxInstaller.log", ex.Message + Environment.NewLine);
			}

			return networkServiceSIDLocalizedName;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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



	}
}
