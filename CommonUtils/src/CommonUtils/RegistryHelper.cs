/*
 * Wraps CxRegistryKey to read, write and delete registry values and keys, and to report installed
 * applications. Each method creates its own CxRegistryKey root, catches any exception, writes it
 * to the console and returns null or false instead of throwing. GetApplicationDetails builds on
 * IsAppInstalled and Read, which both use the subkey Belvelio\Installation\<appName>.
 */
using System;
using Belvelio.SolviNix;
using Belvelio.DataTypes;

namespace CommonUtils
{
    public static class RegistryHelper
    {
        /// <summary>
        /// get the value of a key in the registry
        /// </summary>
        /// <param name="subKey">the registry key that will be looked for</param>
        /// <param name="KeyName">the key name that will be looked for</param>
        public static string Read(string subKey, string KeyName)
        {
            // Value names are upper-cased before lookup, matching Write. The result is null when
            // the subkey is missing, when the read throws, or when the value is not a string,
            // since the cast then throws and is caught.
            CxRegistryKey cxRegRoot = new CxRegistryKey();
            CxRegistryKey cxRegKey = null;
            try
            {
                cxRegKey = cxRegRoot.OpenSubKey(subKey);

                if (null != cxRegKey)
                    return (string)cxRegKey.GetValue(KeyName.ToUpper());
                return null;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return null;
            }
            finally
            {
                // The opened subkey is closed on every path, including both early returns.
                if (null != cxRegKey)
                {
                    cxRegKey.Close();
                }
            }
        }

        /// <summary>
        /// write value to registry
        /// </summary>
        /// <param name="subKey">the registry key that will be written</param>
        /// <param name="KeyName">the key name that will be written</param>
        public static bool Write(string subKey, string KeyName, object Value)
        {
            bool res = true;
            try
            {
                // CreateSubKey creates or opens the subkey, and the value is stored under the
                // upper-cased name so Read finds it, e.g. "Version" is stored as "VERSION".
                CxRegistryKey cxRegRoot = new CxRegistryKey();
                CxRegistryKey rk = cxRegRoot.CreateSubKey(subKey);
                rk.SetValue(KeyName.ToUpper(), Value);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                res = false;
            }
            return res;
        }

        public static bool DeleteKey(string subKey, string KeyName)
        {
            bool res = true;
            try
            {
                CxRegistryKey cxRegRoot = new CxRegistryKey();
                // The subkey is reached through CreateSubKey, and the value name is passed
                // unchanged rather than upper-cased as in Read and Write.
                CxRegistryKey rk = cxRegRoot.CreateSubKey(subKey);
                if (rk != null)
                {
                    rk.DeleteValue(KeyName);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                res = false;
            }
            return res;
        }

        public static bool DeleteSubKey(string subKey)
        {
            bool res = true;
            try
            {
                CxRegistryKey cxRegRoot = new CxRegistryKey();
                if (cxRegRoot != null)
                    cxRegRoot.DeleteSubkey(subKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Checks if a certain app is instlled
        /// </summary>
        /// <param name="appName">the application name. e.g. "CxLiveWebUI"</param>
        /// <returns>if true - app is installed. if false - app is not installed</returns>
        public static bool IsAppInstalled(string appName)
        {
            bool res = false;
            // Installation is judged only by whether this subkey exists, e.g. appName "X" checks
            // Belvelio\Installation\X.
            string subKeyPath = "Belvelio\\Installation\\" + appName;
            try
            {
                CxRegistryKey cxRegRoot = new CxRegistryKey();

                if (null != cxRegRoot)
                {
                    res = cxRegRoot.IsSubkeyExist(subKeyPath);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Gets the Application details
        /// </summary>
        /// <param name="appName">the application name</param>
        public static ApplicationDetails GetApplicationDetails(string appName)
        {
            ApplicationDetails appDetails = new ApplicationDetails();
            string subKeyPath = "Belvelio\\Installation\\" + appName;
            try
            {

                // IsAppInstalled already returns false on error, so the other fields are filled
                // only when the subkey exists and otherwise keep their defaults. Each Read may
                // return null on its own, e.g. when Hotfix is absent.
                appDetails.IsInstalled = IsAppInstalled(appName);
                if (appDetails.IsInstalled)
                {
                    appDetails.Name = appName;
                    appDetails.ID = RegistryHelper.Read(subKeyPath, "ProductID");
                    appDetails.Version = RegistryHelper.Read(subKeyPath, "Version");
                    appDetails.Hotfix = RegistryHelper.Read(subKeyPath, "Hotfix");
                    appDetails.InstllationPath = (RegistryHelper.Read(subKeyPath, "Path"));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                appDetails.IsInstalled = false;
            }

            return appDetails;
        }

    }
}
