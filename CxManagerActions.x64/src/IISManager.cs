using System;
using System.IO;
using System.Security.Principal;
using System.DirectoryServices;
using System.EnterpriseServices;
using System.EnterpriseServices.Internal;
using Microsoft.Web.Administration;
using Microsoft.Win32;


namespace CxManagerActions {
	public class IISManager {


		/// <summary>
		/// Works on the root of site 1 on the local machine through IISVirtualRoot; a non-empty
		/// error message from Create becomes an ApplicationException.
		/// </summary>
		public static void CreateVirtualDirectory(string directory, string name) 
		{

			IISVirtualRoot root = new IISVirtualRoot();
			string errorMessage;
			
			root.Create("IIS://localhost/W3SVC/1/ROOT", 
				directory, name,
				out errorMessage);

			if (errorMessage != "")
			{
				throw new System.ApplicationException(errorMessage);
			}
		}

		public static void DeleteVirtualDirectory(string directory, string name) 
		{

			IISVirtualRoot root = new IISVirtualRoot();
			string errorMessage;
			
			// The error message from Delete is not inspected, so this method raises nothing on its
			// own for a failed delete.
			root.Delete("IIS://localhost/W3SVC/1/ROOT", 
				directory, name,
				out errorMessage);
		}

		/// <summary>
		/// Reads MajorVersion and MinorVersion under HKLM Software\Microsoft\InetStp; if the key or
		/// either value is missing the result is 0.0, which CreateAppPool routes to ServerManager.
		/// </summary>
		private static Version GetIisVersion()
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\InetStp", false))
			{
				if (key != null)
				{
					int majorVersion = (int)key.GetValue("MajorVersion", -1);
					int minorVersion = (int)key.GetValue("MinorVersion", -1);
					if (majorVersion != -1 && minorVersion != -1)
					{
						return new Version(majorVersion, minorVersion);
					}
				}
				return new Version(0, 0);
			}
		}
	
		public static void CreateAppPool(string metabasePath, string appPoolName) {
			var iisVersion = GetIisVersion();
			// Only major version 6 uses the metabase route; any other version goes to
			// ServerManager with the Network Service identity, classic pipeline and autostart, and
			// the zero and TimeSpan.MinValue arguments leave those settings at their IIS defaults.
			if (6 == iisVersion.Major){
				CreateAppPoolForIIS6(metabasePath, appPoolName);
			}else{
				CreateApplicationPoolForIIS7(appPoolName, ProcessModelIdentityType.NetworkService, null, null, null, true, false, ManagedPipelineMode.Classic, 0, TimeSpan.MinValue, 0, TimeSpan.MinValue);
			}
		}

        public static void SetApplicationPoolIdleTimeout(string metabasePath, string appPoolName)
        {
            try 
            {
	            DirectoryEntry parent = new DirectoryEntry(metabasePath);
	            // Stops at the first child whose name matches exactly; with no match nothing
	            // changes, and any exception is swallowed.
	            foreach (DirectoryEntry child in parent.Children)
	            { 
		            if (child.Name == appPoolName)
		            { 
			            // The same 2880 goes into IdleTimeout and PeriodicRestartTime; both
			            // metabase properties count minutes, so this is 48 hours.
			            int timeout = 2880;
			            child.InvokeSet("IdleTimeout", new object[]{timeout});
			            child.InvokeSet("PeriodicRestartTime", new object[]{timeout});
			            child.CommitChanges();
			            break;
		            }
	            }
            }
            catch (Exception) {}
       }
		
		
		private static void CreateAppPoolForIIS6(string metabasePath, string appPoolName) {
			Console.WriteLine("\nCreating application pool named {0}/{1}:", metabasePath, appPoolName);

			try {
				// Pools can only be added under a path ending in /W3SVC/AppPools; any other path
				// just prints a message.
				if (metabasePath.EndsWith("/W3SVC/AppPools"))	{
					DirectoryEntry root = new DirectoryEntry(metabasePath);
					// The new IIsApplicationPool child exists in the metabase only after
					// CommitChanges.
					DirectoryEntry newpool = root.Children.Add(appPoolName, "IIsApplicationPool");
					newpool.CommitChanges();
					Console.WriteLine(" Done.");
				} else Console.WriteLine(" Failed in CreateAppPool; application pools can only be created in the */W3SVC/AppPools node.");
			} catch(Exception ex) {
				Console.WriteLine("Failed in CreateAppPool with the following exception: \n{0}", ex.Message);
			}
		}

        public static bool CreateApplicationPoolForIIS7(
            string applicationPoolName,
            ProcessModelIdentityType identityType,
            string applicationPoolIdentity,
            string password,
            string managedRuntimeVersion,
            bool autoStart,
            bool enable32BitAppOnWin64,
            ManagedPipelineMode managedPipelineMode,
            long queueLength,
            TimeSpan idleTimeout,
            long periodicRestartPrivateMemory,
            TimeSpan periodicRestartTime)
        {
             try
             {
                 // check parameters
                 if (identityType == ProcessModelIdentityType.SpecificUser)
                 {
                     // These checks run only for SpecificUser; the ArgumentNullException is caught
                     // below and becomes a false result.
                     if (string.IsNullOrEmpty(applicationPoolName)) throw new ArgumentNullException("applicationPoolName", "CreateApplicationPool: applicationPoolName is null or empty.");
                     if (string.IsNullOrEmpty(applicationPoolIdentity)) throw new ArgumentNullException("applicationPoolIdentity", "CreateApplicationPool: applicationPoolIdentity is null or empty.");
                     if (string.IsNullOrEmpty(password)) throw new ArgumentNullException("password", "CreateApplicationPool: password is null or empty.");
                 }
                 using (ServerManager sm = new ServerManager())
                 {
                     ApplicationPool newAppPool = sm.ApplicationPools.Add(applicationPoolName);
                     if (identityType == ProcessModelIdentityType.SpecificUser)
                     {
                         newAppPool.ProcessModel.IdentityType = ProcessModelIdentityType.SpecificUser;
                         newAppPool.ProcessModel.UserName = applicationPoolIdentity;
                         newAppPool.ProcessModel.Password = password;
                     }else
                     {
                         newAppPool.ProcessModel.IdentityType = identityType;
                     }
                     newAppPool.AutoStart = autoStart;
                     newAppPool.Enable32BitAppOnWin64 = enable32BitAppOnWin64;
                     newAppPool.ManagedPipelineMode = managedPipelineMode;
                     // A non-positive queue length or memory limit, or TimeSpan.MinValue for a
                     // duration, leaves that setting untouched.
                     if (queueLength > 0)
                        newAppPool.QueueLength = queueLength;
                     if (idleTimeout != TimeSpan.MinValue)
                        newAppPool.ProcessModel.IdleTimeout = idleTimeout;
                     if (periodicRestartPrivateMemory > 0)
                        newAppPool.Recycling.PeriodicRestart.PrivateMemory = periodicRestartPrivateMemory;
                     if (periodicRestartTime != TimeSpan.MinValue)
                        newAppPool.Recycling.PeriodicRestart.Time = periodicRestartTime;

                     // The pool's runtime version is fixed at v2.0.
                     newAppPool.ManagedRuntimeVersion = "v2.0";
                     // Nothing reaches the IIS configuration until this commit; any exception
                     // before it returns false.
                     sm.CommitChanges();
                 }
             }
             catch (Exception)
             {
                 return false;
             }
             return true;
        }
		
		public static void DeleteAppPool(string metabasePath, string appPoolName) {
			Console.WriteLine("\nCreating application pool named {0}/{1}:", metabasePath, appPoolName);

			try {
				if (metabasePath.EndsWith("/W3SVC/AppPools"))	{
					// The pool to remove is addressed as the container path plus "/" plus the pool
					// name, then removed from the container's children and committed on the
					// parent.
					DirectoryEntry delAppPool = new DirectoryEntry(metabasePath+ "/" + appPoolName);
					DirectoryEntry root = new DirectoryEntry(metabasePath);
					root.Children.Remove(delAppPool);
					root.CommitChanges();
				} else Console.WriteLine(" Failed in CreateAppPool; application pools can only be created in the */W3SVC/AppPools node.");
			} catch(Exception ex) {
				Console.WriteLine("Failed in CreateAppPool with the following exception: \n{0}", ex.Message);
			}
		}


		public static void CreateVDir(string metabasePath, string vDirName, string physicalPath) {
		    // Errors go to CxInstaller.log inside the target physical directory, so that directory
		    // must be writable for them to be recorded.
		    string logPath = Path.Combine(physicalPath, "CxInstaller.log");
			try {
				DirectoryEntry root = new DirectoryEntry(metabasePath);
				var schemaClassName = root.SchemaClassName.ToString();
				// The parent must be a server or virtual directory node; the child's class is the
				// parent's class with "Service" replaced by "VirtualDir".
				if (schemaClassName.EndsWith("Server") || schemaClassName.EndsWith("VirtualDir")) {
					var newVDir = root.Children.Add(vDirName, schemaClassName.Replace("Service", "VirtualDir"));

					newVDir.Properties["Path"][0] = physicalPath;
					newVDir.Properties["AccessScript"][0] = true;
					newVDir.Properties["AppFriendlyName"][0] = vDirName;
					newVDir.Properties["AppIsolated"][0] = "1";
					newVDir.Properties["AppRoot"][0] = "/LM" + metabasePath.Substring(metabasePath.IndexOf("/", "IIS://".Length)) + "/" + vDirName;
					newVDir.Properties["AccessRead"][0] = true; 
					newVDir.Properties["AccessExecute"][0] = false; 
					newVDir.Properties["AccessWrite"][0] = false; 
					
					newVDir.CommitChanges();
					Console.WriteLine(" Done.");
				} else {
					Console.WriteLine(" Failed. A virtual directory can only be created in a site or virtual directory node.");
				}
			} catch(Exception ex) {
				File.AppendAllText(logPath, ex.Message);
			}
		}

		public static void AssignVDirToAppPool(string metabasePath, string appPoolName) {
			Console.WriteLine("\nAssigning application {0} to the application pool named {1}:", metabasePath, appPoolName);

			try {
				DirectoryEntry vDir = new DirectoryEntry(metabasePath);
				var schemaClassName = vDir.SchemaClassName.ToString();
				// Only virtual directory nodes can join a pool; callers pass the site root path
				// plus the directory name.
				if (schemaClassName.EndsWith("VirtualDir")) {
					// AppCreate3 receives mode 0, the pool name, and true, which lets IIS create
					// the named pool if it is absent.
					object[] args = { 0, appPoolName, true };
					vDir.Invoke("AppCreate3", args);
					vDir.Properties["AppIsolated"][0] = "2";
					Console.WriteLine(" Done.");
				} else {
					Console.WriteLine(" Failed in AssignVDirToAppPool; only virtual directories can be assigned to application pools");
				}
			} catch(Exception ex) {
				Console.WriteLine("Failed in AssignVDirToAppPool with the following exception: \n{0}", ex.Message);
			}
		}
		


	}
}
