/*
 * Static helpers read, write and delete values under the software key that CxRegistryKey picks in
 * HKEY_LOCAL_MACHINE: SOFTWARE\Wow6432Node\ when PROCESSOR_ARCHITECTURE contains 64, else
 * SOFTWARE\. They also look up installed application details kept under Belvelio\Installation\
 * followed by the application name. Each call opens its own key from scratch. Errors are logged
 * and turned into sentinel results: empty string, int.MinValue, null or false.
 */
using System;
using Microsoft.Win32;

namespace Belvelio.Installer.ApplicationHelpers
{
    /// <summary>
    /// Registry access relative to the software key chosen by CxRegistryKey under HKLM. Value
    /// names are upper-cased, so each value is found again where names are case-sensitive.
    /// </summary>
    public static class RegistryHelper
    {
        public static string ReadString(string subKey, string KeyName)
        {
            // An empty string comes back for a missing value and for one that cannot be converted.
            // Callers cannot tell these apart from a stored empty string.
            string result = string.Empty;

            object resVal = Read(subKey, KeyName);
            if (resVal != null)
            {
                try
                {
                    result = Convert.ToString(resVal);
                }
                catch
                {
                    result = string.Empty;
                }
            }

            return result;
        }

        public static int ReadNumber(string subKey, string KeyName)
        {
            // int.MinValue marks a missing or non-numeric value. Example: a stored string 12 gives
            // 12, while abc makes Convert.ToInt32 throw FormatException and yields int.MinValue.
            int result = int.MinValue;

            object resVal = Read(subKey, KeyName);
            if (resVal != null)
            {
                try
                {
                    result = Convert.ToInt32(resVal);
                }
                catch
                {
                    result = int.MinValue;
                }
            }

            return result;
        }

        public static object Read(string subKey, string KeyName)
        {
            CxRegistryKey registry = new CxRegistryKey();

            CxRegistryKey regKey = null;

            try
            {
                // Opening the registry key
                regKey = registry.OpenSubKey(subKey);

                // If the RegKey actually exists
                if (regKey != null)
                {
                    // CxRegistryKey.OpenSubKey wraps even a missing key, because its implicit
                    // conversion builds a wrapper around null. So regKey is non-null here, and
                    // GetValue on such a wrapper returns null; the result is null either way. A
                    // null KeyName throws at ToUpper and ends in the catch, returning null.
                    return regKey.GetValue(KeyName.ToUpper());
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
                return null;
            }
            finally
            {
                // Closing in finally releases the handle on every path, including the early
                // returns.
                if (regKey != null)
                {
                    regKey.Close();
                }
            }
        }

        public static bool Write(string subKey, string KeyName, object Value)
        {
            bool result = true;

            try
            {
                CxRegistryKey registry = new CxRegistryKey();
                // CreateSubKey opens the key for writing and creates it if absent, so Write also
                // creates missing subkeys. Any exception, such as lacking write rights to
                // HKEY_LOCAL_MACHINE, is logged and returns false.
                CxRegistryKey regKey = registry.CreateSubKey(subKey);
                regKey.SetValue(KeyName.ToUpper(), Value);
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Deletes the value KeyName inside subKey, not a key. Opening through CreateSubKey creates
        /// subKey when it is missing. A value that does not exist makes DeleteValue throw, which is
        /// logged and returns false.
        /// </summary>
        public static bool DeleteKey(string subKey, string KeyName)
        {
            bool result = true;
            try
            {
                CxRegistryKey registry = new CxRegistryKey();
                CxRegistryKey regKey = registry.CreateSubKey(subKey);
                if (regKey != null)
                {
                    regKey.DeleteValue(KeyName.ToUpper());
                }
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
                result = false;
            }

            return result;
        }

        public static bool DeleteSubKey(string subKey)
        {
            bool result = true;
            try
            {
                CxRegistryKey registry = new CxRegistryKey();
                if (registry != null)
                {
                    // RegistryKey.DeleteSubKey throws when the subkey is missing or still has
                    // subkeys of its own, and the method then returns false.
                    registry.DeleteSubkey(subKey);
                }
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
                result = false;
            }

            return result;
        }

        public static bool IsAppInstalled(string appName)
        {
            bool result = false;
            string RegKeyPath = @"Belvelio\Installation\" + appName;

            try
            {
                CxRegistryKey registry = new CxRegistryKey();
                if (registry != null)
                {
                    // Only the key's existence counts, so an empty key still reports the
                    // application as installed.
                    result = registry.IsSubkeyExist(RegKeyPath);
                }
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
                result = false;
            }

            return result;
        }

        public static ApplicationDetails GetApplicationDetails(string appName)
        {
            ApplicationDetails appDetails = new ApplicationDetails();
            string RegKeyPath = @"Belvelio\Installation\" + appName;

            try
            {
                // For an application that is not installed, only IsInstalled is set. The four
                // reads look up PRODUCTID, VERSION, HOTFIX and PATH after upper-casing, and each
                // missing value becomes an empty string.
                appDetails.IsInstalled = IsAppInstalled(appName);
                if (appDetails.IsInstalled)
                {
                    appDetails.Name = appName;
                    appDetails.ID = ReadString(RegKeyPath, "ProductID");
                    appDetails.Version = ReadString(RegKeyPath, "Version");
                    appDetails.Hotfix = ReadString(RegKeyPath, "Hotfix");
                    appDetails.InstllationPath = ReadString(RegKeyPath, "Path");
                }
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
                appDetails.IsInstalled = false;
            }

            return appDetails;
        }
        
        public static bool UpdateHotfix(string appName, string hotfixVersion)
        {
            bool result = true;
            string RegKeyPath = @"Belvelio\Installation\" + appName;

            try
            {
                CxRegistryKey registry = new CxRegistryKey();
                if (registry != null)
                {
                    registry = registry.OpenSubKey(RegKeyPath, true);
                    // The key is opened, not created, so for an application without an
                    // installation key the wrapper holds null. SetValue then throws
                    // ApplicationException, which yields false. The name HOTFIX matches what
                    // ReadString(..., "Hotfix") looks up after upper-casing.
                    registry.SetValue("HOTFIX", hotfixVersion);
                }
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
                result = false;
            }

            return result;
        }
    }
}
