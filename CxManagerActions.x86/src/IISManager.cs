using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.EnterpriseServices.Internal;
using Microsoft.Win32;

namespace CxManagerActions
{
    public class IISManager
    {
        /// <summary>
        /// Always targets the root of site 1 on the local machine. IISVirtualRoot reports problems
        /// through the out string rather than by throwing, so a non-empty message is rethrown as
        /// ApplicationException to stop the caller.
        /// </summary>
        public static void CreateVirtualDirectory( string directory, string name )
        {
            IISVirtualRoot iisRoot = new IISVirtualRoot();
            string ErrorMessage;
            iisRoot.Create( "IIS://localhost/W3SVC/1/ROOT", directory, name, out ErrorMessage );
            if(ErrorMessage != "") {
                throw new System.ApplicationException(ErrorMessage);
            }
        }
        
        /// <summary>
        /// Uses the same fixed site root as CreateVirtualDirectory. The returned message leads to
        /// no action, so the call completes whether or not the removal worked.
        /// </summary>
        public static void DeleteVirtualDirectory(string directory, string name)
        {
            IISVirtualRoot iisRoot = new IISVirtualRoot();
            string ErrorMessage;
            iisRoot.Delete("IIS://localhost/W3SVC/1/ROOT", directory, name, out ErrorMessage);
            if (ErrorMessage != "") {
            }
        }
        /// <summary>
        /// Reads MajorVersion and MinorVersion from the InetStp key, so IIS 7.5 gives Version(7,
        /// 5). A missing key, or either value missing (the -1 default), yields 0.0.
        /// </summary>
        private static Version GetIisVersion() {
            using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\InetStp", false)) {
                if (registryKey != null) {
                    int majorVersion = (int)registryKey.GetValue("MajorVersion", -1);
                    int minorVersion = (int)registryKey.GetValue("MinorVersion", -1);
                    if (majorVersion != -1 && minorVersion != -1) {
                        return new Version(majorVersion, minorVersion);
                    }
                }
                return new Version(0, 0);
            }
        }

        public static void CreateAppPool(string metabasePath, string appPoolName)
        {
            Version iisVersion = GetIisVersion();
            // Only major version 6 uses the metabase. Every other result takes the ServerManager
            // route, including 0.0 when no IIS registry data exists.
            if (iisVersion.Major == 6)
            {
                CreateAppPoolForIIS6(metabasePath, appPoolName);
            }
            else
            {
                // The null strings, zeros and TimeSpan.MinValue are "not given" markers. The pool
                // therefore gets only the Network Service identity, auto start, 32-bit mode off
                // and the Classic pipeline, with other settings left at server defaults.
                IISManager.CreateApplicationPoolForIIS7(appPoolName, Microsoft.Web.Administration.ProcessModelIdentityType.NetworkService, null, null, null, true, false, Microsoft.Web.Administration.ManagedPipelineMode.Classic, 0, TimeSpan.MinValue, 0, TimeSpan.MinValue);
            }
        }

        /// <summary>
        /// Walks the children of the pool container, normally .../W3SVC/AppPools, and updates the
        /// pool whose name matches exactly. Any exception is swallowed, including a path ADSI
        /// cannot bind, so this step never stops the caller.
        /// </summary>
        public static void SetApplicationPoolIdleTimeout(string metabasePath, string appPoolName)
        {
            try
            {
                DirectoryEntry appPools = new DirectoryEntry(metabasePath);
                foreach (DirectoryEntry pool in appPools.Children)
                {
                    if (pool.Name == appPoolName)
                    {
                        // default ISS idle timeout 20 minutes
                        int CxIdleAppPoolTimeout = 2880;
                        // The same value goes to IdleTimeout and PeriodicRestartTime. The metabase
                        // counts both in minutes, so 2880 means 48 hours.
                        pool.InvokeSet("IdleTimeout", new object[] { CxIdleAppPoolTimeout });
                        pool.InvokeSet("PeriodicRestartTime", new object[] { CxIdleAppPoolTimeout });
                        pool.CommitChanges();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static void CreateAppPoolForIIS6(string metabasePath, string appPoolName)
        {
            Console.WriteLine("\nCreating application pool named {0}/{1}:", metabasePath, appPoolName);
            try
            {
                if (metabasePath.EndsWith("/W3SVC/AppPools"))
                {
                    DirectoryEntry root = new DirectoryEntry(metabasePath);
                    // Adds a child of class IIsApplicationPool with no properties set, so it takes
                    // metabase defaults. Errors from Add or CommitChanges are only printed.
                    DirectoryEntry newPool = root.Children.Add(appPoolName, "IIsApplicationPool");
                    newPool.CommitChanges();
                    Console.WriteLine(" Done.");
                }
                else
                    Console.WriteLine(" Failed in CreateAppPool; application pools can only be created in the */W3SVC/AppPools node.");
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Failed in CreateAppPool with the following exception: \n{0}", ex.Message);
            }
        }

        /// <summary>
        /// Creates a pool through ServerManager. Returns true once committed, or false on any
        /// exception. This includes the argument checks below, which the caller sees as false
        /// rather than as a thrown exception.
        /// </summary>
        public static bool CreateApplicationPoolForIIS7(string applicationPoolName, Microsoft.Web.Administration.ProcessModelIdentityType identityType, string applicationPoolIdentity, string password,
            string managedRuntimeVersion, bool autoStart, bool enable32BitAppOnWin64, Microsoft.Web.Administration.ManagedPipelineMode managedPipelineMode,
            long queueLength, TimeSpan idleTimeout, long periodicRestartPrivateMemory, TimeSpan periodicRestartTime)
        {
            try
            {
                // The name, account and password are checked only for a specific-user identity.
                // For built-in identities nothing is checked before Add.
                if(identityType == Microsoft.Web.Administration.ProcessModelIdentityType.SpecificUser)
                {
                    if (string.IsNullOrEmpty(applicationPoolName))
                        throw new ArgumentNullException("applicationPoolName", "CreateApplicationPool: applicationPoolName is null or empty.");
                    if (string.IsNullOrEmpty(applicationPoolIdentity))
                        throw new ArgumentNullException("applicationPoolIdentity", "CreateApplicationPool: applicationPoolIdentity is null or empty.");
                    if (string.IsNullOrEmpty(password))
                        throw new ArgumentNullException("password", "CreateApplicationPool: password is null or empty.");
                }
                using (Microsoft.Web.Administration.ServerManager serverManager = new Microsoft.Web.Administration.ServerManager())
                {
                    Microsoft.Web.Administration.ApplicationPool newAppPool = serverManager.ApplicationPools.Add(applicationPoolName);
                    if (identityType == Microsoft.Web.Administration.ProcessModelIdentityType.SpecificUser)
                    {
                        newAppPool.ProcessModel.IdentityType = Microsoft.Web.Administration.ProcessModelIdentityType.SpecificUser;
                        newAppPool.ProcessModel.UserName = applicationPoolIdentity;
                        newAppPool.ProcessModel.Password = password;
                    }
                    else
                    {
                        newAppPool.ProcessModel.IdentityType = identityType;
                    }

                    //optional
                    newAppPool.AutoStart = autoStart;
                    newAppPool.Enable32BitAppOnWin64 = enable32BitAppOnWin64;
                    newAppPool.ManagedPipelineMode = managedPipelineMode;
                    // Zero or negative numbers and TimeSpan.MinValue leave the matching setting at
                    // its default.
                    if(queueLength > 0)
                        newAppPool.QueueLength = queueLength;
                    if(idleTimeout != TimeSpan.MinValue)
                        newAppPool.ProcessModel.IdleTimeout = idleTimeout;
                    if(periodicRestartPrivateMemory > 0)
                        newAppPool.Recycling.PeriodicRestart.PrivateMemory = periodicRestartPrivateMemory;
                    if(periodicRestartTime != TimeSpan.MinValue)
                        newAppPool.Recycling.PeriodicRestart.Time = periodicRestartTime;
                    newAppPool.ManagedRuntimeVersion = "v2.0";
                    // Nothing reaches the IIS configuration until this commit. An exception
                    // earlier disposes the ServerManager without saving anything.
                    serverManager.CommitChanges();
                }
            }
            catch (Exception )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes the named child of the AppPools container, behind the same suffix check as
        /// CreateAppPoolForIIS6. Errors are printed, not thrown.
        /// </summary>
        public static void DeleteAppPool(string metabasePath, string appPoolName)
        {
            Console.WriteLine("\nCreating application pool named {0}/{1}:", metabasePath, appPoolName);
            try
            {
                if (metabasePath.EndsWith("/W3SVC/AppPools"))
                {
                    DirectoryEntry deleteNode = new DirectoryEntry(metabasePath + "/" + appPoolName);
                    DirectoryEntry root = new DirectoryEntry(metabasePath);
                    root.Children.Remove(deleteNode);
                    root.CommitChanges();
                }
                else
                    Console.WriteLine(" Failed in CreateAppPool; application pools can only be created in the */W3SVC/AppPools node.");
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Failed in CreateAppPool with the following exception: \n{0}", ex.Message);
            }
        }

        /// <summary>
        /// Creates a child under a site or virtual-directory node and points it at physicalPath. It
        /// is marked as an isolated application with read-only access, then committed. A wrong node
        /// type or any error is printed, not thrown.
        /// </summary>
        public static void CreateVDir(string metabasePath, string vDirName, string physicalPath)
        {
            Console.WriteLine("\nCreating virtual directory {0}/{1}, mapping the Root application to {2}:", metabasePath, vDirName, physicalPath);
            try
            {
                DirectoryEntry root = new DirectoryEntry(metabasePath);

                string schemaName = root.SchemaClassName.ToString();
                if (schemaName.EndsWith("Server") || schemaName.EndsWith("VirtualDir"))
                {
                    DirectoryEntries vdirs = root.Children;
                    // Replace only changes class names containing "Service". A virtual-directory
                    // parent leaves the new child with the parent's own class.
                    DirectoryEntry newVDir = vdirs.Add(vDirName, schemaName.Replace("Service", "VirtualDir"));

                    //Set the physical path
                    newVDir.Properties["Path"][0] = physicalPath;

                    // Create as application. The AppCreate method creates the COM+ and WAM applications.
                    newVDir.Properties["AccessScript"][0] = true;
                    newVDir.Properties["AppFriendlyName"][0] = vDirName;
                    newVDir.Properties["AppIsolated"][0] = "1";
                    newVDir.Properties["AppRoot"][0] = "/LM" + metabasePath.Substring(metabasePath.IndexOf("/", ("IIS://").Length)) + "/" + vDirName;

                    //Set access parameters
                    newVDir.Properties["AccessRead"][0] = true;
                    newVDir.Properties["AccessExecute"][0] = false;
                    newVDir.Properties["AccessWrite"][0] = false;

                    newVDir.CommitChanges();

                    Console.WriteLine(" Done.");
                }
                else
                {
                    Console.WriteLine(" Failed. A virtual directory can only be created in a site or virtual directory node.");
                }
            }

            catch (System.Exception ex)
            {
                Console.WriteLine("Failed in CreateVDir with the following exception: \n{0}", ex.Message);
            }
        }


        /// <summary>
        /// Turns an existing virtual directory into an application bound to appPoolName by invoking
        /// the ADSI method AppCreate3. It first checks that the node's schema class ends in
        /// VirtualDir. Errors are printed, not thrown.
        /// </summary>
        public static void AssignVDirToAppPool(string metabasePath, string appPoolName)
        {
            Console.WriteLine("\nAssigning application {0} to the application pool named {1}:", metabasePath, appPoolName);
            try
            {
                DirectoryEntry vDir = new DirectoryEntry(metabasePath);
                string schemaName = vDir.SchemaClassName.ToString();
                //Verify that VDir is an application folder
                if (schemaName.EndsWith("VirtualDir"))
                {
                    // Passes AppCreate3 its three arguments in order: the number 0, the pool name
                    // and true.
                    object[] paramSetAppPoolSetting = new object[3] { 0, appPoolName, true };
                    vDir.Invoke("AppCreate3", paramSetAppPoolSetting);
                    vDir.Properties["AppIsolated"][0] = "2";
                    Console.WriteLine(" Done.");
                }
                else
                {
                    Console.WriteLine(" Failed in AssignVDirToAppPool; only virtual directories can be assigned to application pools");
                }
            }

            catch (System.Exception ex)
            {
                Console.WriteLine("Failed in AssignVDirToAppPool with the following exception: \n{0}", ex.Message);
            }
        }

    }
}
